/*
 * Wraps a native GPIO driver library for eight ports, A to H, as a WinForms component. Properties
 * read and write whole ports or single bits and set pin directions, and DetectPort compares a port
 * byte with a stored per-port baseline to report rising, falling or changed pins. When
 * ExtractPowerDriver returned AUTO, each port can run a watcher thread. The thread either polls
 * the port or, if a capture handler is subscribed at start, waits on a Windows CE message queue
 * opened by name, then hands each value to the thread owning a per-port Control through Invoke.
 * Stop sets a static flag, pumps messages while joining, waits on a static AutoResetEvent the
 * watcher sets on exit, and then releases the driver watch and queue. Stop flags, last values,
 * detection baselines and stop events are static, so every instance in the process shares them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

#pragma warning disable 1591

namespace CalnoRix
{
    public partial class SmartGPIO : Component
    {
        /// <summary>
        /// Signature of the capture events. The handler receives the port byte as a plain int, with
        /// no sender and no EventArgs, unlike the EventHandler-based change events.
        /// </summary>
        public delegate void PortDataEventHandler(int iPortDatas);

        /// <summary>
        /// Private mirror of PortDataEventHandler's shape. Control.Invoke can then call either
        /// Raise method of a port with a single boxed int in its argument array; the watcher builds
        /// one of these before its loop starts.
        /// </summary>
        private delegate void PortDataNotifier(int iPortDatas);

        /// <summary>
        /// Replaced by ExtractPowerDriver's result in the constructor, or left at this initializer
        /// if that call throws. Only the AUTO value lets the watch Start and Stop methods act. Any
        /// other value makes every direction-bit setter also push the whole-port mask through
        /// PORTxDIRS.
        /// </summary>
        private Hardware.NativeDriverLoader.DriverStatus platform = Hardware.NativeDriverLoader.DriverStatus.PCM_3641_3643_3730;

        /// <summary>
        /// One AutoResetEvent per port, created unsignaled by the static constructor. The port A
        /// watcher sets it when its loop ends or when it catches an exception, and PortAWatchStop
        /// consumes it. Because it is static, two instances watching port A share it.
        /// </summary>
        private static AutoResetEvent portAStopEvent;
        
        /// <summary>
        /// Ports B to H each have their own event, following the same scheme as portAStopEvent and
        /// paired with that port's watcher and Stop method.
        /// </summary>
        private static AutoResetEvent portBStopEvent;
        
        private static AutoResetEvent portCStopEvent;
        
        private static AutoResetEvent portDStopEvent;
        
        private static AutoResetEvent portEStopEvent;
        
        private static AutoResetEvent portFStopEvent;
        
        private static AutoResetEvent portGStopEvent;
        
        private static AutoResetEvent portHStopEvent;
        
        /// <summary>
        /// Polling baseline for port A. PortAWatchStart seeds it with a fresh port read, and the
        /// polling loop overwrites it after every read. A change event is raised only when a new
        /// read differs from it. Because it is static, two instances watching port A share one
        /// baseline.
        /// </summary>
        private static int portALastData;
        
        /// <summary>
        /// Ports B to H keep their own polling baselines in the same way; queue mode seeds them at
        /// Start but never compares against them.
        /// </summary>
        private static int portBLastData;
        
        private static int portCLastData;
        
        private static int portDLastData;
        
        private static int portELastData;
        
        private static int portFLastData;
        
        private static int portGLastData;
        
        private static int portHLastData;
        
        /// <summary>
        /// Non-null from a PortAWatchStart that passed its guard until the finally block of
        /// PortAWatchStop. IsPortAWatchStart and Dispose test this reference, not whether the
        /// thread is still alive.
        /// </summary>
        private Thread portAWatchThread;
        
        private Thread portBWatchThread;
        
        private Thread portCWatchThread;
        
        private Thread portDWatchThread;
        
        private Thread portEWatchThread;
        
        private Thread portFWatchThread;
        
        private Thread portGWatchThread;
        
        private Thread portHWatchThread;
        
        /// <summary>
        /// Backing delegate for EvtPortADatasChange. A watcher in polling mode raises it with a new
        /// PORTDataEvtArgs that carries the changed byte.
        /// </summary>
        private EventHandler portADatasChange;
        
        private EventHandler portBDatasChange;
        
        private EventHandler portCDatasChange;
        
        private EventHandler portDDatasChange;
        
        private EventHandler portEDatasChange;
        
        private EventHandler portFDatasChange;
        
        private EventHandler portGDatasChange;
        
        private EventHandler portHDatasChange;
        
        /// <summary>
        /// Loop-exit flag for the port A watcher, checked once per loop pass. Stop sets it. It is
        /// cleared only when the watcher's exit signal arrives within Stop's wait, or when Stop
        /// catches an exception. A watcher started while it is still true leaves its loop after one
        /// pass.
        /// </summary>
        private static bool portAStopRequested;
        
        private static bool portBStopRequested;
        
        private static bool portCStopRequested;
        
        private static bool portDStopRequested;
        
        private static bool portEStopRequested;
        
        private static bool portFStopRequested;
        
        private static bool portGStopRequested;
        
        private static bool portHStopRequested;
        
        /// <summary>
        /// Created with the component, one per port. Invoke on it runs the notifier on the thread
        /// that owns this control. The watcher stays blocked until the handlers return, so port
        /// events are not raised on the watcher thread.
        /// </summary>
        private Control portAInvoker = new Control();
        
        private Control portBInvoker = new Control();
        
        private Control portCInvoker = new Control();
        
        private Control portDInvoker = new Control();
        
        private Control portEInvoker = new Control();
        
        private Control portFInvoker = new Control();
        
        private Control portGInvoker = new Control();
        
        private Control portHInvoker = new Control();
        
        /// <summary>
        /// Backing delegate for EvtPortADatasChangeCapture. If it is non-null when PortAWatchStart
        /// runs, queue mode is chosen, and the watcher thread reads it again when it starts to pick
        /// its notifier.
        /// </summary>
        private PortDataEventHandler portADatasChangeCapture;
        
        private PortDataEventHandler portBDatasChangeCapture;
        
        private PortDataEventHandler portCDatasChangeCapture;
        
        private PortDataEventHandler portDDatasChangeCapture;
        
        private PortDataEventHandler portEDatasChangeCapture;
        
        private PortDataEventHandler portFDatasChangeCapture;
        
        private PortDataEventHandler portGDatasChangeCapture;
        
        private PortDataEventHandler portHDatasChangeCapture;
        
        /// <summary>
        /// Baseline for DetectPort on port A. DetectPort compares nowData against it and usually
        /// overwrites it. PortDetection_Initialize sets it from a fresh read, and PortAWatchStart
        /// copies the watcher's starting value into it.
        /// </summary>
        private static int portADetectData;
        
        /// <summary>
        /// Ports B to H hold their detection baselines the same way; GetDetectData and
        /// SetDetectData are the only code that selects among them by PORTID.
        /// </summary>
        private static int portBDetectData;
        
        private static int portCDetectData;
        
        private static int portDDetectData;
        
        private static int portEDetectData;
        
        private static int portFDetectData;
        
        private static int portGDetectData;
        
        private static int portHDetectData;
        
        /// <summary>
        /// Message queue handle for port A, where IntPtr.Zero means no queue. Only a capture-mode
        /// PortAWatchStart sets it, and PortAWatchStop closes it and puts it back to zero. The
        /// Start guard refuses to run while it is non-zero.
        /// </summary>
        private IntPtr portAQueue = IntPtr.Zero;

        /// <summary>
        /// The queue handles of ports B to H follow the same lifetime: non-zero only between a
        /// capture-mode Start and the matching Stop.
        /// </summary>
        private IntPtr portBQueue = IntPtr.Zero;

        private IntPtr portCQueue = IntPtr.Zero;

        private IntPtr portDQueue = IntPtr.Zero;

        private IntPtr portEQueue = IntPtr.Zero;

        private IntPtr portFQueue = IntPtr.Zero;

        private IntPtr portGQueue = IntPtr.Zero;

        private IntPtr portHQueue = IntPtr.Zero;

        /// <summary>
        /// Last whole-port direction mask written through PORTADIRS. It is assigned before the
        /// driver call, so the getter returns it even when the call threw.
        /// </summary>
        private int portADirs;

        /// <summary>
        /// Direction of port A bit 0, last set through PORTADIR0. In the packed mask, bit n is 1
        /// when the matching field is non-zero, which for the defined values means OUTPUT.
        /// </summary>
        private PORTDIRS portADir0;

        private PORTDIRS portADir1;

        private PORTDIRS portADir2;

        private PORTDIRS portADir3;

        private PORTDIRS portADir4;

        private PORTDIRS portADir5;

        private PORTDIRS portADir6;

        private PORTDIRS portADir7;

        /// <summary>
        /// Port B's mask field and per-bit fields mirror port A's: eight directions packed as bits
        /// 0 to 7 of PORTBDIRS.
        /// </summary>
        private int portBDirs;

        private PORTDIRS portBDir0;

        private PORTDIRS portBDir1;

        private PORTDIRS portBDir2;

        private PORTDIRS portBDir3;

        private PORTDIRS portBDir4;

        private PORTDIRS portBDir5;

        private PORTDIRS portBDir6;

        private PORTDIRS portBDir7;

        /// <summary>
        /// Port C's direction state, same layout as port A's.
        /// </summary>
        private int portCDirs;

        private PORTDIRS portCDir0;

        private PORTDIRS portCDir1;

        private PORTDIRS portCDir2;

        private PORTDIRS portCDir3;

        private PORTDIRS portCDir4;

        private PORTDIRS portCDir5;

        private PORTDIRS portCDir6;

        private PORTDIRS portCDir7;

        /// <summary>
        /// Port D's direction state, same layout as port A's.
        /// </summary>
        private int portDDirs;

        private PORTDIRS portDDir0;

        private PORTDIRS portDDir1;

        private PORTDIRS portDDir2;

        private PORTDIRS portDDir3;

        private PORTDIRS portDDir4;

        private PORTDIRS portDDir5;

        private PORTDIRS portDDir6;

        private PORTDIRS portDDir7;

        /// <summary>
        /// Port E's direction state, same layout as port A's.
        /// </summary>
        private int portEDirs;

        private PORTDIRS portEDir0;

        private PORTDIRS portEDir1;

        private PORTDIRS portEDir2;

        private PORTDIRS portEDir3;

        private PORTDIRS portEDir4;

        private PORTDIRS portEDir5;

        private PORTDIRS portEDir6;

        private PORTDIRS portEDir7;

        /// <summary>
        /// Port F's direction state, same layout as port A's.
        /// </summary>
        private int portFDirs;

        private PORTDIRS portFDir0;

        private PORTDIRS portFDir1;

        private PORTDIRS portFDir2;

        private PORTDIRS portFDir3;

        private PORTDIRS portFDir4;

        private PORTDIRS portFDir5;

        private PORTDIRS portFDir6;

        private PORTDIRS portFDir7;

        /// <summary>
        /// Port G's direction state, same layout as port A's.
        /// </summary>
        private int portGDirs;

        private PORTDIRS portGDir0;

        private PORTDIRS portGDir1;

        private PORTDIRS portGDir2;

        private PORTDIRS portGDir3;

        private PORTDIRS portGDir4;

        private PORTDIRS portGDir5;

        private PORTDIRS portGDir6;

        private PORTDIRS portGDir7;

        /// <summary>
        /// Port H has direction fields for bits 0 to 3 only. Its packed mask therefore uses four
        /// bits and is at most 15 when built from them.
        /// </summary>
        private int portHDirs;

        private PORTDIRS portHDir0;

        private PORTDIRS portHDir1;

        private PORTDIRS portHDir2;

        private PORTDIRS portHDir3;

        /// <summary>
        /// Designer container. Dispose disposes it when disposing is true and it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Every driver entry point is bound to one library by absolute device path. If the library
        /// or an entry point cannot be loaded, the first call throws; most property accessors here
        /// catch and discard that exception. This function takes a queue handle and is called only
        /// for non-zero handles.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern uint GetPortQueueCount(IntPtr hIntPtr);

        /// <summary>
        /// Port A driver set: per-bit direction, whole-port direction mask, per-bit and whole-port
        /// writes, per-bit and whole-port reads returning a byte, and start, stop, priority and
        /// idle-interval controls for the driver-side watch. Ports B to H repeat the same shape.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortABitCfg(int iBit, int iBitCfg);

        /// <summary>
        /// The returned bool is not consulted by PORTADIRS, so the stored mask and the driver's
        /// state can differ without notice.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortACfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortABit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortAData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortABit(int iBit);

        /// <summary>
        /// Returns a byte, so every whole-port value that reaches events, baselines and DetectPort
        /// through a driver read lies between 0 and 255.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortAData();

        /// <summary>
        /// Called only by PortAWatchStart in capture mode. PortAWatchStopEx is called by
        /// PortAWatchStop whenever a capture handler is subscribed or a queue is open.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortAWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortAWatchStopEx();

        /// <summary>
        /// Reached only through SetPortAWatchPriority, which forwards values from 1 to 255 and
        /// drops all others.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortAWatchPriority(int iPriority);

        /// <summary>
        /// Reached through SetPortAWatchIdleInterval, which forwards any int unchanged.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortAWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port B entry points, matching port A's one for one.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortBBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortBCfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortBBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortBData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortBBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortBData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortBWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortBWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortBWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortBWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port C entry points, matching port A's one for one.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortCBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortCCfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortCBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortCData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortCBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortCData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortCWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortCWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortCWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortCWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port D entry points, matching port A's one for one.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortDBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortDCfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortDBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortDData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortDBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortDData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortDWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortDWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortDWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortDWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port E entry points, matching port A's one for one.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortEBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortECfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortEBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortEData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortEBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortEData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortEWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortEWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortEWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortEWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port F entry points, matching port A's one for one.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortFBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortFCfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortFBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortFData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortFBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortFData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortFWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortFWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortFWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortFWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port G entry points, matching port A's one for one.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortGBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortGCfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortGBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortGData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortGBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortGData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortGWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortGWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortGWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortGWatchIdleInterval(int iInterval);

        /// <summary>
        /// Port H entry points. The shape is the same as port A's, although the properties here
        /// address only bits 0 to 3 of port H.
        /// </summary>
        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void SetPortHBitCfg(int iBit, int iBitCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortHCfg(int iPortCfg);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortHBit(int iBit, int iBitData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern bool SetPortHData(int iPortData);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortHBit(int iBit);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern byte GetPortHData();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortHWatchStartEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortHWatchStopEx();

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortHWatchPriority(int iPriority);

        [DllImport("\\Windows\\IEC667HWCON.dll")]
        private static extern void PortHWatchIdleInterval(int iInterval);

        /// <summary>
        /// Windows CE core functions. WaitForSingleObject blocks on a queue handle with a
        /// millisecond timeout, and the message-queue calls create, query, read and close a named
        /// point-to-point queue.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        /// <summary>
        /// The options struct is passed by reference, and the name string is marshaled by the
        /// runtime for the call.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern IntPtr CreateMsgQueue(string lpName, ref MessageQueueOptions lpOptions);

        [DllImport("coredll.dll")]
        private static extern bool GetMsgQueueInfo(IntPtr hMsgQ, ref MessageQueueInfo lpInfo);

        /// <summary>
        /// Declared with a raw byte pointer, so a managed buffer must be pinned with fixed for the
        /// whole call, as the watcher procs do.
        /// </summary>
        [DllImport("coredll.dll")]
        private unsafe static extern bool ReadMsgQueue(
            IntPtr hMsgQ,
            byte* lpBuffer,
            uint cbBufSize,
            ref uint lpNumberOfBytesRead,
            uint dwTimeout,
            ref uint pdwFlags);

        [DllImport("coredll.dll")]
        private static extern bool CloseMsgQueue(IntPtr hMsgQ);

        /// <summary>
        /// Builds the component and asks the driver loader for the platform. Instance field
        /// initializers have already created the eight invoker controls by the time this body runs.
        /// </summary>
        public SmartGPIO()
        {
            // InitializeComponent has an empty body here, so this call only keeps the designer
            // pattern.
            InitializeComponent();
            // The queue handles and thread references already start at zero and null. Setting them
            // again leaves every port idle, so each Start guard can pass.
            this.portAQueue = IntPtr.Zero;
            this.portBQueue = IntPtr.Zero;
            this.portCQueue = IntPtr.Zero;
            this.portDQueue = IntPtr.Zero;
            this.portEQueue = IntPtr.Zero;
            this.portFQueue = IntPtr.Zero;
            this.portGQueue = IntPtr.Zero;
            this.portHQueue = IntPtr.Zero;
            this.portAWatchThread = null;
            this.portBWatchThread = null;
            this.portCWatchThread = null;
            this.portDWatchThread = null;
            this.portEWatchThread = null;
            this.portFWatchThread = null;
            this.portGWatchThread = null;
            this.portHWatchThread = null;
            // If ExtractPowerDriver throws, the exception is discarded and platform keeps its
            // PCM_3641_3643_3730 initializer. No watcher can then start on this instance, while
            // the I/O properties still call the driver.
            try
            {
                this.platform = Hardware.NativeDriverLoader.ExtractPowerDriver();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Runs on the finalizer thread and calls every Stop method, whether or not a watcher was
        /// started. Each Stop acts only on the AUTO platform. With no thread it skips the join but
        /// still runs its cleanup, which calls the driver's watch stop whenever a capture handler
        /// is still subscribed.
        /// </summary>
        ~SmartGPIO()
        {
            PortAWatchStop();
            PortBWatchStop();
            PortCWatchStop();
            PortDWatchStop();
            PortEWatchStop();
            PortFWatchStop();
            PortGWatchStop();
            PortHWatchStop();
        }

        /// <summary>
        /// Add and remove are marked Synchronized, so they lock on this instance and concurrent
        /// subscriptions to any of these events on one component are serialized.
        /// </summary>
        public event EventHandler EvtPortADatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portADatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portADatasChange -= value; } }
        public event EventHandler EvtPortBDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portBDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portBDatasChange -= value; } }
        public event EventHandler EvtPortCDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portCDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portCDatasChange -= value; } }
        public event EventHandler EvtPortDDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portDDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portDDatasChange -= value; } }
        public event EventHandler EvtPortEDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portEDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portEDatasChange -= value; } }
        public event EventHandler EvtPortFDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portFDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portFDatasChange -= value; } }
        public event EventHandler EvtPortGDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portGDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portGDatasChange -= value; } }
        public event EventHandler EvtPortHDatasChange { [MethodImpl(MethodImplOptions.Synchronized)] add { portHDatasChange += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portHDatasChange -= value; } }

        /// <summary>
        /// Subscribing before PortAWatchStart selects queue mode for port A. A handler added later
        /// to a watcher already in capture mode receives values through the existing notifier. A
        /// handler added to a polling watcher is never called, because that watcher's notifier
        /// raises only the plain change event.
        /// </summary>
        public event PortDataEventHandler EvtPortADatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portADatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portADatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortBDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portBDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portBDatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortCDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portCDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portCDatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortDDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portDDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portDDatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortEDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portEDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portEDatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortFDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portFDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portFDatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortGDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portGDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portGDatasChangeCapture -= value; } }
        public event PortDataEventHandler EvtPortHDatasChangeCapture { [MethodImpl(MethodImplOptions.Synchronized)] add { portHDatasChangeCapture += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { portHDatasChangeCapture -= value; } }

        /// <summary>
        /// Runs on the invoker's thread. Wraps the value in a new PORTDataEvtArgs and calls the
        /// handlers with a null sender, so a handler must cast e to PORTDataEvtArgs to read
        /// iPortDatas and cannot use sender to learn the port.
        /// </summary>
        private void RaisePortADatasChange(int portDatas)
        {
            if (portADatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portADatasChange(null, args);
            }
        }
        /// <summary>
        /// Only a notifier built when a capture handler existed at thread start calls this; if that
        /// handler is removed later, the call raises nothing and the watcher goes on.
        /// </summary>
        private void RaisePortADatasChangeCapture(int portDatas) { if (portADatasChangeCapture != null) portADatasChangeCapture(portDatas); }
        /// <summary>
        /// Port B counterpart of RaisePortADatasChange, reached only from a polling watcher through
        /// portBInvoker.
        /// </summary>
        private void RaisePortBDatasChange(int portDatas)
        {
            if (portBDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portBDatasChange(null, args);
            }
        }
        /// <summary>
        /// Passes the byte straight to port B's capture handlers. If they were all removed after
        /// the watcher started, nothing is raised and the watcher keeps running.
        /// </summary>
        private void RaisePortBDatasChangeCapture(int portDatas) { if (portBDatasChangeCapture != null) portBDatasChangeCapture(portDatas); }
        /// <summary>
        /// Port C change event, built the same way with a null sender.
        /// </summary>
        private void RaisePortCDatasChange(int portDatas)
        {
            if (portCDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portCDatasChange(null, args);
            }
        }
        /// <summary>
        /// Port C capture raise; it does nothing once no handler remains.
        /// </summary>
        private void RaisePortCDatasChangeCapture(int portDatas) { if (portCDatasChangeCapture != null) portCDatasChangeCapture(portDatas); }
        /// <summary>
        /// Port D change event, built the same way with a null sender.
        /// </summary>
        private void RaisePortDDatasChange(int portDatas)
        {
            if (portDDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portDDatasChange(null, args);
            }
        }
        /// <summary>
        /// Port D capture raise; it does nothing once no handler remains.
        /// </summary>
        private void RaisePortDDatasChangeCapture(int portDatas) { if (portDDatasChangeCapture != null) portDDatasChangeCapture(portDatas); }
        /// <summary>
        /// Port E change event, built the same way with a null sender.
        /// </summary>
        private void RaisePortEDatasChange(int portDatas)
        {
            if (portEDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portEDatasChange(null, args);
            }
        }
        /// <summary>
        /// Port E capture raise; it does nothing once no handler remains.
        /// </summary>
        private void RaisePortEDatasChangeCapture(int portDatas) { if (portEDatasChangeCapture != null) portEDatasChangeCapture(portDatas); }
        /// <summary>
        /// Port F change event, built the same way with a null sender.
        /// </summary>
        private void RaisePortFDatasChange(int portDatas)
        {
            if (portFDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portFDatasChange(null, args);
            }
        }
        /// <summary>
        /// Port F capture raise; it does nothing once no handler remains.
        /// </summary>
        private void RaisePortFDatasChangeCapture(int portDatas) { if (portFDatasChangeCapture != null) portFDatasChangeCapture(portDatas); }
        /// <summary>
        /// Port G change event, built the same way with a null sender.
        /// </summary>
        private void RaisePortGDatasChange(int portDatas)
        {
            if (portGDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portGDatasChange(null, args);
            }
        }
        /// <summary>
        /// Port G capture raise; it does nothing once no handler remains.
        /// </summary>
        private void RaisePortGDatasChangeCapture(int portDatas) { if (portGDatasChangeCapture != null) portGDatasChangeCapture(portDatas); }
        /// <summary>
        /// Port H change event, built the same way with a null sender.
        /// </summary>
        private void RaisePortHDatasChange(int portDatas)
        {
            if (portHDatasChange != null)
            {
                PORTDataEvtArgs args = new PORTDataEvtArgs();
                args.iPortDatas = portDatas;
                portHDatasChange(null, args);
            }
        }
        /// <summary>
        /// Port H capture raise; it does nothing once no handler remains.
        /// </summary>
        private void RaisePortHDatasChangeCapture(int portDatas) { if (portHDatasChangeCapture != null) portHDatasChangeCapture(portDatas); }

        /// <summary>
        /// Starts the port A watcher. It acts only when the detected platform is AUTO and no port A
        /// queue or watcher thread is open. Whether a capture handler is subscribed at this moment decides queue mode
        /// or polling for the whole life of this watcher.
        /// </summary>
        public void PortAWatchStart()
        {
            // The queue and thread checks make a second Start while a watcher exists do nothing.
            // On any platform but AUTO the method returns without touching the driver.
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portAQueue == IntPtr.Zero && this.portAWatchThread == null)
            {
                if (this.portADatasChangeCapture != null)
                {
                    // Starts the driver-side watch before the queue exists. Polling mode never
                    // calls it.
                    PortAWatchStartEx();
                }
                // The Thread object is created now but started last, so the baseline and the queue
                // handle set below are in place before the proc first reads them.
                this.portAWatchThread = new Thread(new ThreadStart(this.PortAWatchProc));
                // Seeds the polling baseline with the current port byte, so only changes after
                // Start raise events. The same value becomes DetectPort's baseline for port A.
                portALastData = GetPortAData();
                portADetectData = portALastData;
                if (this.portADatasChangeCapture != null)
                {
                    // Built on the stack and passed by reference in declared field order. Size
                    // comes from Marshal.SizeOf, which gives 20 bytes for these five uint fields.
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // The queue is opened under a name returned by ReadEncryptedString for a
                    // per-port index. The resulting handle is the one the watcher waits on and
                    // reads from.
                    this.portAQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(368), ref lpOptions);
                }
                // From here the watcher owns the port's loop. PortAWatchStop, called directly or
                // from Dispose or the finalizer, ends it.
                this.portAWatchThread.Start();
            }
        }

        /// <summary>
        /// Same sequence as PortAWatchStart, applied to port B. The guard comes first, then the
        /// driver watch start and the queue when a capture handler is subscribed, then the baseline
        /// read, and the thread start last.
        /// </summary>
        public void PortBWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portBQueue == IntPtr.Zero && this.portBWatchThread == null)
            {
                if (this.portBDatasChangeCapture != null)
                {
                    PortBWatchStartEx();
                }
                this.portBWatchThread = new Thread(new ThreadStart(this.PortBWatchProc));
                // This read also resets portBDetectData, so a DetectPort call for port B right
                // after Start compares against the same value the watcher begins with.
                portBLastData = GetPortBData();
                portBDetectData = portBLastData;
                if (this.portBDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // Port B's queue name comes from a different index than port A's, so each port
                    // has its own queue.
                    this.portBQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(414), ref lpOptions);
                }
                this.portBWatchThread.Start();
            }
        }

        /// <summary>
        /// Starts the port C watcher under the same rules as port A: AUTO platform only, and only
        /// when no port C queue or thread exists.
        /// </summary>
        public void PortCWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portCQueue == IntPtr.Zero && this.portCWatchThread == null)
            {
                if (this.portCDatasChangeCapture != null)
                {
                    PortCWatchStartEx();
                }
                this.portCWatchThread = new Thread(new ThreadStart(this.PortCWatchProc));
                // The baseline read happens after the Thread object exists but before it starts,
                // so the watcher never sees an unseeded value.
                portCLastData = GetPortCData();
                portCDetectData = portCLastData;
                if (this.portCDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // Created only in capture mode. A polling watcher leaves portCQueue at zero,
                    // so GetPortCQueueWaitingCount reports 0.
                    this.portCQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(460), ref lpOptions);
                }
                this.portCWatchThread.Start();
            }
        }

        /// <summary>
        /// Starts the port D watcher. Whether a port D capture handler is subscribed now decides
        /// between the driver watch with its queue and plain polling.
        /// </summary>
        public void PortDWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portDQueue == IntPtr.Zero && this.portDWatchThread == null)
            {
                if (this.portDDatasChangeCapture != null)
                {
                    PortDWatchStartEx();
                }
                this.portDWatchThread = new Thread(new ThreadStart(this.PortDWatchProc));
                // A port D value that changes between this read and the thread's first poll is
                // reported as a change on the first pass.
                portDLastData = GetPortDData();
                portDDetectData = portDLastData;
                if (this.portDDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // The queue handle is stored before the thread starts, which the queue-mode
                    // loop depends on because it reads portDQueue on every pass.
                    this.portDQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(506), ref lpOptions);
                }
                this.portDWatchThread.Start();
            }
        }

        /// <summary>
        /// Starts the port E watcher, with the same guard and ordering as the other ports.
        /// </summary>
        public void PortEWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portEQueue == IntPtr.Zero && this.portEWatchThread == null)
            {
                if (this.portEDatasChangeCapture != null)
                {
                    PortEWatchStartEx();
                }
                this.portEWatchThread = new Thread(new ThreadStart(this.PortEWatchProc));
                // Both the watcher baseline and the detection baseline for port E take this single
                // read.
                portELastData = GetPortEData();
                portEDetectData = portELastData;
                if (this.portEDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // Port E's queue; PortEWatchStop closes it and resets the field so the guard
                    // passes again.
                    this.portEQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(552), ref lpOptions);
                }
                this.portEWatchThread.Start();
            }
        }

        /// <summary>
        /// Starts the port F watcher, with the same guard and ordering as the other ports.
        /// </summary>
        public void PortFWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portFQueue == IntPtr.Zero && this.portFWatchThread == null)
            {
                if (this.portFDatasChangeCapture != null)
                {
                    PortFWatchStartEx();
                }
                this.portFWatchThread = new Thread(new ThreadStart(this.PortFWatchProc));
                // Seeds both port F baselines from one driver read.
                portFLastData = GetPortFData();
                portFDetectData = portFLastData;
                if (this.portFDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // Port F's queue, used only when a capture handler was subscribed above.
                    this.portFQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(598), ref lpOptions);
                }
                this.portFWatchThread.Start();
            }
        }

        /// <summary>
        /// Starts the port G watcher, with the same guard and ordering as the other ports.
        /// </summary>
        public void PortGWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portGQueue == IntPtr.Zero && this.portGWatchThread == null)
            {
                if (this.portGDatasChangeCapture != null)
                {
                    PortGWatchStartEx();
                }
                this.portGWatchThread = new Thread(new ThreadStart(this.PortGWatchProc));
                // Seeds both port G baselines from one driver read.
                portGLastData = GetPortGData();
                portGDetectData = portGLastData;
                if (this.portGDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // Port G's queue, used only when a capture handler was subscribed above.
                    this.portGQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(644), ref lpOptions);
                }
                this.portGWatchThread.Start();
            }
        }

        /// <summary>
        /// Starts the port H watcher, with the same guard and ordering as the other ports.
        /// </summary>
        public void PortHWatchStart()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO && this.portHQueue == IntPtr.Zero && this.portHWatchThread == null)
            {
                if (this.portHDatasChangeCapture != null)
                {
                    PortHWatchStartEx();
                }
                this.portHWatchThread = new Thread(new ThreadStart(this.PortHWatchProc));
                // Seeds both port H baselines from one whole-byte read, although only bits 0 to 3
                // of port H have properties here.
                portHLastData = GetPortHData();
                portHDetectData = portHLastData;
                if (this.portHDatasChangeCapture != null)
                {
                    MessageQueueOptions lpOptions = default(MessageQueueOptions);
                    lpOptions.Size = (uint)Marshal.SizeOf(lpOptions);
                    lpOptions.Flags = 1u;
                    lpOptions.Timeout = 1000000u;
                    lpOptions.MaxMessages = 1u;
                    lpOptions.ReadAccess = 1u;
                    // Port H's queue, used only when a capture handler was subscribed above.
                    this.portHQueue = CreateMsgQueue(Licensing.MemoryPatcher.ReadEncryptedString(690), ref lpOptions);
                }
                this.portHWatchThread.Start();
            }
        }

        /// <summary>
        /// Stops the port A watcher and releases its driver watch and queue. It can be called when
        /// no watcher runs: the join is then skipped, but the cleanup in finally still runs.
        /// </summary>
        public void PortAWatchStop()
        {
            // On any platform but AUTO the method does nothing, matching Start, which never starts
            // a watcher there.
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portAStopRequested = true;
                // The watcher may be blocked inside Invoke, waiting for the thread that owns
                // portAInvoker. When this method runs on that thread, DoEvents handles the
                // messages already posted, here and while joining, so that call can return.
                Application.DoEvents();
                try
                {
                    if (this.portAWatchThread != null)
                    {
                        // The join ends once the watcher loop sees the flag. In queue mode that
                        // takes up to about 1000 ms plus the time of any handler still running.
                        while (!this.portAWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // The watcher sets this event when its loop ends and from its catch
                        // blocks. The flag is cleared only when that signal arrives within 5000 ms.
                        // The event is an AutoResetEvent, so a signal left over from an earlier
                        // failure is consumed here.
                        if (portAStopEvent.WaitOne(5000, true))
                        {
                            portAStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception while joining or waiting clears the flag so that a later
                    // Start's watcher does not exit at once. The finally block still releases the
                    // driver watch and queue.
                    portAStopRequested = false;
                }
                finally
                {
                    // The driver watch is stopped and the queue closed if a capture handler is
                    // subscribed at this moment or Start opened a queue in capture mode.
                    if (this.portADatasChangeCapture != null || this.portAQueue != IntPtr.Zero)
                    {
                        PortAWatchStopEx();
                        if (this.portAQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portAQueue);
                        }
                    }
                    // Resetting both fields lets the next PortAWatchStart pass its guard, and
                    // IsPortAWatchStart turns false here.
                    this.portAQueue = IntPtr.Zero;
                    this.portAWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Blocks the caller until the port B watcher ends. In queue mode that takes up to about a
        /// second, and then up to 5000 ms more if the exit signal is late.
        /// </summary>
        public void PortBWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                // Set before the first DoEvents, so a watcher whose handler is running now sees
                // the flag as soon as that Invoke returns.
                portBStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portBWatchThread != null)
                    {
                        while (!this.portBWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // Consumes the signal the port B watcher set on exit. If none arrives
                        // within 5000 ms, portBStopRequested stays true.
                        if (portBStopEvent.WaitOne(5000, true))
                        {
                            portBStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portBStopRequested = false;
                }
                finally
                {
                    // The driver watch stop also runs when a capture handler is subscribed but no
                    // queue was opened, for example after a polling-mode Start.
                    if (this.portBDatasChangeCapture != null || this.portBQueue != IntPtr.Zero)
                    {
                        PortBWatchStopEx();
                        if (this.portBQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portBQueue);
                        }
                    }
                    // Clearing both fields lets PortBWatchStart run again.
                    this.portBQueue = IntPtr.Zero;
                    this.portBWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Stops the port C watcher with the same flag, join and signal sequence as port A.
        /// </summary>
        public void PortCWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portCStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portCWatchThread != null)
                    {
                        // Joining in 10 ms slices with DoEvents between them keeps this thread
                        // pumping messages, so a watcher blocked in Invoke on this thread can
                        // finish and exit.
                        while (!this.portCWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // Reached only after the thread has ended, so the signal is normally
                        // already set and the wait returns at once.
                        if (portCStopEvent.WaitOne(5000, true))
                        {
                            portCStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portCStopRequested = false;
                }
                finally
                {
                    // Releases the port C driver watch and queue whether the join succeeded or
                    // threw.
                    if (this.portCDatasChangeCapture != null || this.portCQueue != IntPtr.Zero)
                    {
                        PortCWatchStopEx();
                        if (this.portCQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portCQueue);
                        }
                    }
                    this.portCQueue = IntPtr.Zero;
                    this.portCWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Stops the port D watcher with the same sequence as port A.
        /// </summary>
        public void PortDWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portDStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portDWatchThread != null)
                    {
                        while (!this.portDWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // A timeout here leaves portDStopRequested true, because the flag is
                        // static and cleared only on success or in the catch.
                        if (portDStopEvent.WaitOne(5000, true))
                        {
                            portDStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portDStopRequested = false;
                }
                finally
                {
                    // Port D cleanup, the same as port A's.
                    if (this.portDDatasChangeCapture != null || this.portDQueue != IntPtr.Zero)
                    {
                        PortDWatchStopEx();
                        if (this.portDQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portDQueue);
                        }
                    }
                    this.portDQueue = IntPtr.Zero;
                    this.portDWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Stops the port E watcher with the same sequence as port A.
        /// </summary>
        public void PortEWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portEStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portEWatchThread != null)
                    {
                        while (!this.portEWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // Clears the port E flag only once the exit signal arrives.
                        if (portEStopEvent.WaitOne(5000, true))
                        {
                            portEStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portEStopRequested = false;
                }
                finally
                {
                    // Port E cleanup, the same as port A's.
                    if (this.portEDatasChangeCapture != null || this.portEQueue != IntPtr.Zero)
                    {
                        PortEWatchStopEx();
                        if (this.portEQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portEQueue);
                        }
                    }
                    this.portEQueue = IntPtr.Zero;
                    this.portEWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Stops the port F watcher with the same sequence as port A.
        /// </summary>
        public void PortFWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portFStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portFWatchThread != null)
                    {
                        while (!this.portFWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // Clears the port F flag only once the exit signal arrives.
                        if (portFStopEvent.WaitOne(5000, true))
                        {
                            portFStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portFStopRequested = false;
                }
                finally
                {
                    // Port F cleanup, the same as port A's.
                    if (this.portFDatasChangeCapture != null || this.portFQueue != IntPtr.Zero)
                    {
                        PortFWatchStopEx();
                        if (this.portFQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portFQueue);
                        }
                    }
                    this.portFQueue = IntPtr.Zero;
                    this.portFWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Stops the port G watcher with the same sequence as port A.
        /// </summary>
        public void PortGWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portGStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portGWatchThread != null)
                    {
                        while (!this.portGWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // Clears the port G flag only once the exit signal arrives.
                        if (portGStopEvent.WaitOne(5000, true))
                        {
                            portGStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portGStopRequested = false;
                }
                finally
                {
                    // Port G cleanup, the same as port A's.
                    if (this.portGDatasChangeCapture != null || this.portGQueue != IntPtr.Zero)
                    {
                        PortGWatchStopEx();
                        if (this.portGQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portGQueue);
                        }
                    }
                    this.portGQueue = IntPtr.Zero;
                    this.portGWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Stops the port H watcher with the same sequence as port A.
        /// </summary>
        public void PortHWatchStop()
        {
            if (this.platform == Hardware.NativeDriverLoader.DriverStatus.AUTO)
            {
                portHStopRequested = true;
                Application.DoEvents();
                try
                {
                    if (this.portHWatchThread != null)
                    {
                        while (!this.portHWatchThread.Join(10))
                        {
                            Application.DoEvents();
                        }
                        // Clears the port H flag only once the exit signal arrives.
                        if (portHStopEvent.WaitOne(5000, true))
                        {
                            portHStopRequested = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    portHStopRequested = false;
                }
                finally
                {
                    // Port H cleanup, the same as port A's.
                    if (this.portHDatasChangeCapture != null || this.portHQueue != IntPtr.Zero)
                    {
                        PortHWatchStopEx();
                        if (this.portHQueue != IntPtr.Zero)
                        {
                            CloseMsgQueue(this.portHQueue);
                        }
                    }
                    this.portHQueue = IntPtr.Zero;
                    this.portHWatchThread = null;
                }
            }
        }

        /// <summary>
        /// Reads the chosen port now and stores the value as that port's detection baseline, so the
        /// next PortDetection reports only changes after this call. An id outside PORTA to PORTH is
        /// ignored.
        /// </summary>
        public void PortDetection_Initialize(PORTID ePortID)
        {
            PORTID portId = ePortID;
            switch (portId)
            {
                case PORTID.PORTA:
                    portADetectData = GetPortAData();
                    return;
                case PORTID.PORTB:
                    portBDetectData = GetPortBData();
                    return;
                case PORTID.PORTC:
                    portCDetectData = GetPortCData();
                    return;
                case PORTID.PORTD:
                    portDDetectData = GetPortDData();
                    return;
                case PORTID.PORTE:
                    portEDetectData = GetPortEData();
                    return;
                case PORTID.PORTF:
                    portFDetectData = GetPortFData();
                    return;
                case PORTID.PORTG:
                    portGDetectData = GetPortGData();
                    return;
                case PORTID.PORTH:
                    portHDetectData = GetPortHData();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Maps a PORTID to its static baseline. Any other value, including 0, which is
        /// default(PORTID), gives 0.
        /// </summary>
        private int GetDetectData(PORTID portId)
        {
            int data = 0;
            PORTID id = portId;
            switch (id)
            {
                case PORTID.PORTA:
                    data = portADetectData;
                    break;
                case PORTID.PORTB:
                    data = portBDetectData;
                    break;
                case PORTID.PORTC:
                    data = portCDetectData;
                    break;
                case PORTID.PORTD:
                    data = portDDetectData;
                    break;
                case PORTID.PORTE:
                    data = portEDetectData;
                    break;
                case PORTID.PORTF:
                    data = portFDetectData;
                    break;
                case PORTID.PORTG:
                    data = portGDetectData;
                    break;
                case PORTID.PORTH:
                    data = portHDetectData;
                    break;
            }
            return data;
        }

        /// <summary>
        /// Writes a baseline for the given port. An id outside the eight defined values is ignored,
        /// so no baseline changes.
        /// </summary>
        private void SetDetectData(PORTID portId, int data)
        {
            PORTID id = portId;
            switch (id)
            {
                case PORTID.PORTA:
                    portADetectData = data;
                    return;
                case PORTID.PORTB:
                    portBDetectData = data;
                    return;
                case PORTID.PORTC:
                    portCDetectData = data;
                    return;
                case PORTID.PORTD:
                    portDDetectData = data;
                    return;
                case PORTID.PORTE:
                    portEDetectData = data;
                    return;
                case PORTID.PORTF:
                    portFDetectData = data;
                    return;
                case PORTID.PORTG:
                    portGDetectData = data;
                    return;
                case PORTID.PORTH:
                    portHDetectData = data;
                    return;
                default:
                    return;
            }
        }


        /// <summary>
        /// Reads the port from the driver, signalled by nowData -1, and checks every pin, because
        /// PORTPIN.ZERO means no pin filter.
        /// </summary>
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode)
        {
            return DetectPort(ePortID, eTriggerMode, -1, PORTPIN.ZERO);
        }

        /// <summary>
        /// Uses the caller's value instead of a driver read. The value -1 cannot serve as real
        /// data, because DetectPort treats it as a request to read the port; port bytes are 0 to
        /// 255.
        /// </summary>
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData)
        {
            return DetectPort(ePortID, eTriggerMode, iNowPortData, PORTPIN.ZERO);
        }

        /// <summary>
        /// Reads the port from the driver and tests only the given pins, as one group.
        /// </summary>
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, PORTPIN eTriggerPins)
        {
            return DetectPort(ePortID, eTriggerMode, -1, eTriggerPins);
        }

        /// <summary>
        /// Takes both the caller's value and a pin filter. Each overload passes straight through to
        /// DetectPort.
        /// </summary>
        public PORTPIN PortDetection(PORTID ePortID, TRIGGERMODE eTriggerMode, int iNowPortData, PORTPIN eTriggerPins)
        {
            return DetectPort(ePortID, eTriggerMode, iNowPortData, eTriggerPins);
        }

        /// <summary>
        /// Compares nowData with the port's stored baseline according to triggerMode, returns the
        /// matching pins as a PORTPIN mask, and mostly replaces the baseline with nowData so each
        /// edge is reported once. A triggerMode outside the three defined values returns ZERO and
        /// leaves the baseline alone.
        /// </summary>
        private PORTPIN DetectPort(PORTID portId, TRIGGERMODE triggerMode, int nowData, PORTPIN triggerPins)
        {
#pragma warning disable IDE0059
            int lastData;
            PORTPIN nowPins = PORTPIN.ZERO;
            PORTPIN result = PORTPIN.ZERO;
            // -1 means the caller supplied no value, so the port is read now. For an unknown port
            // id nothing is read and nowData stays -1.
            if (nowData == -1)
            {
                switch (portId)
                {
                    case PORTID.PORTA:
                        nowData = GetPortAData();
                        break;
                    case PORTID.PORTB:
                        nowData = GetPortBData();
                        break;
                    case PORTID.PORTC:
                        nowData = GetPortCData();
                        break;
                    case PORTID.PORTD:
                        nowData = GetPortDData();
                        break;
                    case PORTID.PORTE:
                        nowData = GetPortEData();
                        break;
                    case PORTID.PORTF:
                        nowData = GetPortFData();
                        break;
                    case PORTID.PORTG:
                        nowData = GetPortGData();
                        break;
                    case PORTID.PORTH:
                        nowData = GetPortHData();
                        break;
                }
            }
            // For an unknown port id this is 0, and the SetDetectData calls below then store
            // nothing.
            lastData = GetDetectData(portId);
            switch (triggerMode)
            {
                case TRIGGERMODE.HighActive:
                    // With a pin filter, the filtered pins act as one group: the result is either
                    // the whole filter or ZERO.
                    if (triggerPins != PORTPIN.ZERO)
                    {
                        nowPins = (PORTPIN)nowData;
                        // Fires when every filtered pin is now high and they were not all high
                        // before. Example: filter PIN0|PIN2 = 5, baseline 0x01, now 0x05. Then 5 &
                        // 5 equals 5 and differs from 1 & 5, so the result is 5.
                        if ((nowPins & triggerPins) == triggerPins && (nowPins & triggerPins) != ((PORTPIN)lastData & triggerPins))
                        {
                            result = triggerPins;
                        }
                        // The baseline is updated whether or not the check fired, so holding the
                        // pins high gives ZERO on the next call.
                        SetDetectData(portId, nowData);
                    }
                    else
                    {
                        // Rising edges on any pin are the bits that changed and are now 1.
                        // Example: baseline 0x0C, now 0x0A. XOR gives 0x06, AND 0x0A gives 0x02,
                        // which is PIN1.
                        result = (PORTPIN)((lastData ^ nowData) & nowData);
                        SetDetectData(portId, nowData);
                    }
                    break;
                case TRIGGERMODE.LowActive:
                    if (triggerPins != PORTPIN.ZERO)
                    {
                        nowPins = (PORTPIN)nowData;
                        // Fires when every filtered pin is now low and at least one was high
                        // before. Example: filter PIN3 = 8, baseline 0x08, now 0x00. Then now & 8
                        // is 0 and differs from 8, so the result is 8.
                        if ((nowPins & triggerPins) == 0 && (nowPins & triggerPins) != ((PORTPIN)lastData & triggerPins))
                        {
                            result = triggerPins;
                        }
                        // Updated whether or not the check fired, so a later call fires only after
                        // a filtered pin goes high and then low again.
                        SetDetectData(portId, nowData);
                    }
                    else
                    {
                        // Falling edges on any pin are the bits that changed and were 1. Example:
                        // baseline 0x0C, now 0x0A. XOR gives 0x06, AND 0x0C gives 0x04, which is
                        // PIN2.
                        result = (PORTPIN)((lastData ^ nowData) & lastData);
                        SetDetectData(portId, nowData);
                    }
                    break;
                case TRIGGERMODE.LevelChange:
                    if (triggerPins != PORTPIN.ZERO)
                    {
                        // Starts from every pin that differs from the baseline.
                        result = (PORTPIN)(lastData ^ nowData);
                        // Only when each filtered pin changed is the result narrowed to the filter
                        // and the baseline updated. Otherwise the result keeps the full XOR and
                        // the baseline stays. Example: filter 3, baseline 0, now 1. XOR is 1 and 1
                        // & 3 is not 3, so 1 is returned and the baseline stays 0; a later read of
                        // 3 then matches the whole filter.
                        if ((result & triggerPins) == triggerPins)
                        {
                            result = triggerPins;
                            SetDetectData(portId, nowData);
                        }
                    }
                    else
                    {
                        // Without a filter, every differing bit is returned and the baseline
                        // always moves. Example: baseline 0x0F, now 0x3C gives 0x33.
                        result = (PORTPIN)(lastData ^ nowData);
                        SetDetectData(portId, nowData);
                    }
                    break;
            }
            return result;
#pragma warning restore IDE0059
        }

        /// <summary>
        /// Forwards only priorities 1 to 255 to the driver; 0, negative and larger values are
        /// dropped with no error. The idle-interval setter next to it passes its value unchecked.
        /// </summary>
        public void SetPortAWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortAWatchPriority(iPriority); }
        public void SetPortAWatchIdleInterval(int iInterval) { PortAWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port B priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortBWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortBWatchPriority(iPriority); }
        public void SetPortBWatchIdleInterval(int iInterval) { PortBWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port C priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortCWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortCWatchPriority(iPriority); }
        public void SetPortCWatchIdleInterval(int iInterval) { PortCWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port D priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortDWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortDWatchPriority(iPriority); }
        public void SetPortDWatchIdleInterval(int iInterval) { PortDWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port E priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortEWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortEWatchPriority(iPriority); }
        public void SetPortEWatchIdleInterval(int iInterval) { PortEWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port F priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortFWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortFWatchPriority(iPriority); }
        public void SetPortFWatchIdleInterval(int iInterval) { PortFWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port G priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortGWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortGWatchPriority(iPriority); }
        public void SetPortGWatchIdleInterval(int iInterval) { PortGWatchIdleInterval(iInterval); }
        /// <summary>
        /// Port H priority, with the same 1 to 255 filter.
        /// </summary>
        public void SetPortHWatchPriority(int iPriority) { if (iPriority > 0 && iPriority < 256) PortHWatchPriority(iPriority); }
        public void SetPortHWatchIdleInterval(int iInterval) { PortHWatchIdleInterval(iInterval); }

        /// <summary>
        /// Returns 0 whenever no queue is open, which covers polling mode and a stopped port, so a
        /// result of 0 does not by itself show that a queue exists and is empty.
        /// </summary>
        public uint GetPortAQueueWaitingCount() { return this.portAQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portAQueue); }
        public uint GetPortBQueueWaitingCount() { return this.portBQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portBQueue); }
        public uint GetPortCQueueWaitingCount() { return this.portCQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portCQueue); }
        public uint GetPortDQueueWaitingCount() { return this.portDQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portDQueue); }
        public uint GetPortEQueueWaitingCount() { return this.portEQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portEQueue); }
        public uint GetPortFQueueWaitingCount() { return this.portFQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portFQueue); }
        public uint GetPortGQueueWaitingCount() { return this.portGQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portGQueue); }
        public uint GetPortHQueueWaitingCount() { return this.portHQueue == IntPtr.Zero ? 0u : GetPortQueueCount(this.portHQueue); }

        /// <summary>
        /// True from Start until Stop clears the thread field, even after the thread has left its
        /// loop because of an exception.
        /// </summary>
        public bool IsPortAWatchStart { get { return this.portAWatchThread != null; } }
        public bool IsPortBWatchStart { get { return this.portBWatchThread != null; } }
        public bool IsPortCWatchStart { get { return this.portCWatchThread != null; } }
        public bool IsPortDWatchStart { get { return this.portDWatchThread != null; } }
        public bool IsPortEWatchStart { get { return this.portEWatchThread != null; } }
        public bool IsPortFWatchStart { get { return this.portFWatchThread != null; } }
        public bool IsPortGWatchStart { get { return this.portGWatchThread != null; } }
        public bool IsPortHWatchStart { get { return this.portHWatchThread != null; } }

        /// <summary>
        /// Body of the port A watcher thread. It chooses its notifier from the capture field, then
        /// either polls the port or waits on the queue until portAStopRequested is set, and it sets
        /// portAStopEvent when it leaves.
        /// </summary>
        private unsafe void PortAWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            // Checked here rather than taken from Start. The notifier, the loop below and the
            // queue Start created therefore agree only if capture subscriptions do not change
            // between Start and this point.
            if (this.portADatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortADatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortADatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                // Polling branch; it never touches portAQueue.
                if (this.portADatasChangeCapture == null)
                {
                    do
                    {
                        // One driver read per pass. The loop has no fixed delay, so the time
                        // between passes is set by the driver call and the Sleep(0) yield.
                        data = GetPortAData();
                        // A value that changes and changes back between two reads is never
                        // reported.
                        if (portALastData != data)
                        {
                            // Invoke blocks until the handlers have run on the invoker's thread,
                            // so polling pauses while handlers run and events arrive in read
                            // order.
                            this.portAInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            // Sleep(0) gives the rest of the time slice to other ready threads,
                            // and polling then resumes.
                            Thread.Sleep(0);
                        }
                        // Stored after the handlers return, so the next comparison uses this read.
                        portALastData = data;
                    }
                    while (!portAStopRequested);
                    // PortAWatchStop waits on this signal. Without it, Stop waits the full 5000 ms
                    // and leaves the flag set.
                    portAStopEvent.Set();
                    return;
                }
                do
                {
                    // The 1000 ms timeout bounds how long the loop goes without rechecking the
                    // stop flag when no message arrives.
                    waitResult = (WaitResult)WaitForSingleObject(this.portAQueue, 1000);
                    // Results other than the two handled cases, such as a plain timeout, go round
                    // the loop to recheck the flag.
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            // One-byte buffer, because each message here carries one port byte.
                            // The read gets size 1 and a zero timeout, since the wait has already
                            // reported data.
                            buffer = new byte[1];
                            // fixed pins the array so its address stays valid during the native
                            // read.
                            fixed (byte* bufferPtr = buffer)
                            {
                                // The read's byte count and flags are set by the call but not
                                // examined; only its bool result decides whether an event is
                                // raised.
                                if (ReadMsgQueue(this.portAQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    // The byte widens to an int from 0 to 255 before it is boxed
                                    // into the argument array.
                                    data = *bufferPtr;
                                    this.portAInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        // On this result the loop backs off 500 ms before waiting again instead of
                        // retrying at once.
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portAStopRequested);
                // Reached once the flag is seen at the bottom of the loop. A message still queued
                // at that moment is left unread, and Stop then closes the queue.
                portAStopEvent.Set();
            }
            catch (TimeoutException)
            {
                // The exit signal is set here only when a stop was requested; otherwise the thread
                // ends without it.
                if (portAStopRequested)
                {
                    portAStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                // Any other exception, including one a handler throws through Invoke, ends the
                // watcher and signals Stop.
                portAStopEvent.Set();
            }
        }

        /// <summary>
        /// Port B watcher thread, with the same two modes as port A's: polling against
        /// portBLastData, or waiting on portBQueue. It exits when portBStopRequested is set and
        /// then signals portBStopEvent.
        /// </summary>
        private unsafe void PortBWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portBDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortBDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortBDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portBDatasChangeCapture == null)
                {
                    do
                    {
                        // Each polling pass reads port B once and compares the read with the
                        // static baseline.
                        data = GetPortBData();
                        if (portBLastData != data)
                        {
                            this.portBInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portBLastData = data;
                    }
                    while (!portBStopRequested);
                    portBStopEvent.Set();
                    return;
                }
                do
                {
                    // In queue mode the thread blocks here for at most 1000 ms per pass.
                    waitResult = (WaitResult)WaitForSingleObject(this.portBQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                if (ReadMsgQueue(this.portBQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    // One byte per message becomes the int passed to port B's
                                    // notifier.
                                    data = *bufferPtr;
                                    this.portBInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portBStopRequested);
                portBStopEvent.Set();
            }
            catch (TimeoutException)
            {
                if (portBStopRequested)
                {
                    portBStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portBStopEvent.Set();
            }
        }

        /// <summary>
        /// Port C watcher thread. It chooses its notifier once, then loops until
        /// portCStopRequested, signalling portCStopEvent on the normal and exception exits.
        /// </summary>
        private unsafe void PortCWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portCDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortCDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortCDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portCDatasChangeCapture == null)
                {
                    do
                    {
                        data = GetPortCData();
                        if (portCLastData != data)
                        {
                            // Handlers for port C run on the thread owning portCInvoker while this
                            // thread waits.
                            this.portCInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portCLastData = data;
                    }
                    while (!portCStopRequested);
                    portCStopEvent.Set();
                    return;
                }
                do
                {
                    // Waits on port C's own queue. A handle left at zero goes to whichever case
                    // the wait result maps to.
                    waitResult = (WaitResult)WaitForSingleObject(this.portCQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                if (ReadMsgQueue(this.portCQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    data = *bufferPtr;
                                    this.portCInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portCStopRequested);
                portCStopEvent.Set();
            }
            catch (TimeoutException)
            {
                if (portCStopRequested)
                {
                    portCStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portCStopEvent.Set();
            }
        }

        /// <summary>
        /// Port D watcher thread, with the same structure as port A's.
        /// </summary>
        private unsafe void PortDWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portDDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortDDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortDDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portDDatasChangeCapture == null)
                {
                    do
                    {
                        data = GetPortDData();
                        if (portDLastData != data)
                        {
                            // Port D handlers run through portDInvoker; the baseline is updated
                            // only after they return.
                            this.portDInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portDLastData = data;
                    }
                    while (!portDStopRequested);
                    portDStopEvent.Set();
                    return;
                }
                do
                {
                    // The queue wait for port D, bounded at 1000 ms so the stop flag is rechecked.
                    waitResult = (WaitResult)WaitForSingleObject(this.portDQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                if (ReadMsgQueue(this.portDQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    data = *bufferPtr;
                                    this.portDInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portDStopRequested);
                portDStopEvent.Set();
            }
            catch (TimeoutException)
            {
                if (portDStopRequested)
                {
                    portDStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portDStopEvent.Set();
            }
        }

        /// <summary>
        /// Port E watcher thread, with the same structure as port A's.
        /// </summary>
        private unsafe void PortEWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portEDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortEDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortEDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portEDatasChangeCapture == null)
                {
                    do
                    {
                        data = GetPortEData();
                        if (portELastData != data)
                        {
                            // Port E handlers run through portEInvoker; an exception from them
                            // ends this thread through the general catch.
                            this.portEInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portELastData = data;
                    }
                    while (!portEStopRequested);
                    portEStopEvent.Set();
                    return;
                }
                do
                {
                    waitResult = (WaitResult)WaitForSingleObject(this.portEQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                // A failed read raises nothing, and the loop waits again.
                                if (ReadMsgQueue(this.portEQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    data = *bufferPtr;
                                    this.portEInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portEStopRequested);
                portEStopEvent.Set();
            }
            catch (TimeoutException)
            {
                if (portEStopRequested)
                {
                    portEStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portEStopEvent.Set();
            }
        }

        /// <summary>
        /// Port F watcher thread, with the same structure as port A's.
        /// </summary>
        private unsafe void PortFWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portFDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortFDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortFDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portFDatasChangeCapture == null)
                {
                    do
                    {
                        data = GetPortFData();
                        if (portFLastData != data)
                        {
                            // Port F handlers run through portFInvoker, one call per detected
                            // change.
                            this.portFInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portFLastData = data;
                    }
                    while (!portFStopRequested);
                    portFStopEvent.Set();
                    return;
                }
                do
                {
                    waitResult = (WaitResult)WaitForSingleObject(this.portFQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                if (ReadMsgQueue(this.portFQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    data = *bufferPtr;
                                    this.portFInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        // Port F backs off 500 ms on this result, the same as the other ports.
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portFStopRequested);
                portFStopEvent.Set();
            }
            catch (TimeoutException)
            {
                if (portFStopRequested)
                {
                    portFStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portFStopEvent.Set();
            }
        }

        /// <summary>
        /// Port G watcher thread, with the same structure as port A's.
        /// </summary>
        private unsafe void PortGWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portGDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortGDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortGDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portGDatasChangeCapture == null)
                {
                    do
                    {
                        data = GetPortGData();
                        if (portGLastData != data)
                        {
                            // Port G handlers run through portGInvoker, one call per detected
                            // change.
                            this.portGInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portGLastData = data;
                    }
                    while (!portGStopRequested);
                    portGStopEvent.Set();
                    return;
                }
                do
                {
                    waitResult = (WaitResult)WaitForSingleObject(this.portGQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                // Reads exactly one byte from port G's queue without waiting
                                // further.
                                if (ReadMsgQueue(this.portGQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    data = *bufferPtr;
                                    this.portGInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portGStopRequested);
                portGStopEvent.Set();
            }
            catch (TimeoutException)
            {
                if (portGStopRequested)
                {
                    portGStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portGStopEvent.Set();
            }
        }

        /// <summary>
        /// Port H watcher thread, with the same structure as port A's. It passes the whole byte,
        /// although properties here expose only bits 0 to 3 of port H.
        /// </summary>
        private unsafe void PortHWatchProc()
        {
            int data;
            PortDataNotifier notifier;
            if (this.portHDatasChangeCapture == null)
            {
                notifier = new PortDataNotifier(this.RaisePortHDatasChange);
            }
            else
            {
                notifier = new PortDataNotifier(this.RaisePortHDatasChangeCapture);
            }
            try
            {
                WaitResult waitResult;
                uint bytesRead;
                uint flags;
                byte[] buffer;
                if (this.portHDatasChangeCapture == null)
                {
                    do
                    {
                        data = GetPortHData();
                        if (portHLastData != data)
                        {
                            // Port H handlers run through portHInvoker, one call per detected
                            // change.
                            this.portHInvoker.Invoke(notifier, new object[1] { data });
                        }
                        else
                        {
                            Thread.Sleep(0);
                        }
                        portHLastData = data;
                    }
                    while (!portHStopRequested);
                    portHStopEvent.Set();
                    return;
                }
                do
                {
                    waitResult = (WaitResult)WaitForSingleObject(this.portHQueue, 1000);
                    switch (waitResult)
                    {
                        case WaitResult.FILE_IO_WAIT_COMPLETE:
                            bytesRead = 0u;
                            flags = 0u;
                            buffer = new byte[1];
                            fixed (byte* bufferPtr = buffer)
                            {
                                if (ReadMsgQueue(this.portHQueue, bufferPtr, 1u, ref bytesRead, 0u, ref flags))
                                {
                                    data = *bufferPtr;
                                    this.portHInvoker.Invoke(notifier, new object[1] { data });
                                }
                            }
                            buffer = null;
                            break;
                        case WaitResult.FILE_IO_WAIT_OVER_OR_INVALID_HANDLE:
                            Thread.Sleep(500);
                            break;
                    }
                } while (!portHStopRequested);
                portHStopEvent.Set();
            }
            catch (TimeoutException)
            {
                // Port H sets its exit signal on this exception only when a stop was requested.
                if (portHStopRequested)
                {
                    portHStopEvent.Set();
                }
            }
            catch (Exception ex)
            {
                portHStopEvent.Set();
            }
        }

        /// <summary>
        /// Packs the eight direction fields into one mask, with bit n set when portADirn is
        /// non-zero, and writes it through PORTADIRS; on AUTO it does nothing. Example: DIR0 and
        /// DIR3 OUTPUT with the rest INPUT gives 1 + 8 = 9. The per-bit setters inline the same
        /// expression.
        /// </summary>
        private void UpdatePortADirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port B packing, the same as port A's.
        /// </summary>
        private void UpdatePortBDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port C packing, the same as port A's.
        /// </summary>
        private void UpdatePortCDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port D packing, the same as port A's.
        /// </summary>
        private void UpdatePortDDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port E packing, the same as port A's.
        /// </summary>
        private void UpdatePortEDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port F packing, the same as port A's.
        /// </summary>
        private void UpdatePortFDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port G packing, the same as port A's.
        /// </summary>
        private void UpdatePortGDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); }
        /// <summary>
        /// Port H packs four bits. Example: DIR0 to DIR3 all OUTPUT gives 15.
        /// </summary>
        private void UpdatePortHDirs() { if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) PORTHDIRS = ((portHDir3 == 0 ? 0 : 1) << 3) | ((portHDir2 == 0 ? 0 : 1) << 2) | ((portHDir1 == 0 ? 0 : 1) << 1) | ((portHDir0 == 0 ? 0 : 1) << 0); }

        /// <summary>
        /// Whole-port direction mask. The getter returns the stored value, not a read-back from the
        /// driver.
        /// </summary>
        public int PORTADIRS
        {
            get { return this.portADirs; }
            set
            {
                try
                {
                    this.portADirs = value;
                    // Any exception from the driver call is discarded by the catch, and the stored
                    // mask keeps the new value.
                    SetPortACfg(this.portADirs);
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Sets the direction of bit 0. On a non-AUTO platform, the full mask is first recomputed
        /// and written through PORTADIRS. On every platform, SetPortABitCfg then sends this bit's
        /// direction. Both writes share one try, so a failure in either leaves the field already
        /// changed.
        /// </summary>
        public PORTDIRS PORTADIR0
        {
            get { return this.portADir0; }
            set
            {
                try
                {
                    this.portADir0 = value;
                    // Built from all eight cached fields, so one setter call rewrites the whole
                    // port's directions, not only bit 0. Example: with only DIR1 already OUTPUT,
                    // setting DIR0 to OUTPUT writes 3.
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    // Convert.ToInt32 of the byte-backed enum gives 0 for INPUT and 1 for OUTPUT.
                    SetPortABitCfg(0, Convert.ToInt32(this.portADir0));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 1 setter. It follows the same two-step write, with this bit contributing 2 to the
        /// mask.
        /// </summary>
        public PORTDIRS PORTADIR1
        {
            get { return this.portADir1; }
            set
            {
                try
                {
                    this.portADir1 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(1, Convert.ToInt32(this.portADir1));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 2 setter, contributing 4 to the mask.
        /// </summary>
        public PORTDIRS PORTADIR2
        {
            get { return this.portADir2; }
            set
            {
                try
                {
                    this.portADir2 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(2, Convert.ToInt32(this.portADir2));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 3 setter, contributing 8 to the mask.
        /// </summary>
        public PORTDIRS PORTADIR3
        {
            get { return this.portADir3; }
            set
            {
                try
                {
                    this.portADir3 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(3, Convert.ToInt32(this.portADir3));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 4 setter, contributing 16 to the mask.
        /// </summary>
        public PORTDIRS PORTADIR4
        {
            get { return this.portADir4; }
            set
            {
                try
                {
                    this.portADir4 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(4, Convert.ToInt32(this.portADir4));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 5 setter, contributing 32 to the mask.
        /// </summary>
        public PORTDIRS PORTADIR5
        {
            get { return this.portADir5; }
            set
            {
                try
                {
                    this.portADir5 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(5, Convert.ToInt32(this.portADir5));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 6 setter, contributing 64 to the mask.
        /// </summary>
        public PORTDIRS PORTADIR6
        {
            get { return this.portADir6; }
            set
            {
                try
                {
                    this.portADir6 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(6, Convert.ToInt32(this.portADir6));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Bit 7 setter. It contributes 128, the top bit, so all eight OUTPUT gives 255.
        /// </summary>
        public PORTDIRS PORTADIR7
        {
            get { return this.portADir7; }
            set
            {
                try
                {
                    this.portADir7 = value;
                    if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTADIRS = ((portADir7 == 0 ? 0 : 1) << 7) | ((portADir6 == 0 ? 0 : 1) << 6) | ((portADir5 == 0 ? 0 : 1) << 5) | ((portADir4 == 0 ? 0 : 1) << 4) | ((portADir3 == 0 ? 0 : 1) << 3) | ((portADir2 == 0 ? 0 : 1) << 2) | ((portADir1 == 0 ? 0 : 1) << 1) | ((portADir0 == 0 ? 0 : 1) << 0);
                    SetPortABitCfg(7, Convert.ToInt32(this.portADir7));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }
        /// <summary>
        /// Whole-port read and write. A failed read returns 0, which looks the same as all pins
        /// low. The write passes the int unchanged to SetPortAData.
        /// </summary>
        public int PORTADATAS
        {
            get { int data = 0; try { data = GetPortAData(); } catch (Exception ex) { ex.ToString(); } return data; }
            set { try { SetPortAData(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 reads as true for any non-zero byte from GetPortABit and writes 1 or 0. A failed
        /// read returns false.
        /// </summary>
        public bool PORTADATA0
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(0)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 1, read and written the same way as bit 0.
        /// </summary>
        public bool PORTADATA1
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(1)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        public bool PORTADATA2
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(2)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        public bool PORTADATA3
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(3)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        public bool PORTADATA4
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(4)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        public bool PORTADATA5
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(5)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        public bool PORTADATA6
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(6)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 7, read and written the same way as bit 0.
        /// </summary>
        public bool PORTADATA7
        {
            get { bool bit = false; try { bit = Convert.ToBoolean(GetPortABit(7)); } catch (Exception ex) { ex.ToString(); } return bit; }
            set { try { SetPortABit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Same contract as PORTADIRS, for port B.
        /// </summary>
        public int PORTBDIRS
        {
            get { return this.portBDirs; }
            set { try { this.portBDirs = value; SetPortBCfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 direction of port B. On a non-AUTO platform it rewrites all eight bits through
        /// PORTBDIRS, then sends the bit setting on every platform.
        /// </summary>
        public PORTDIRS PORTBDIR0 { get { return this.portBDir0; } set { try { this.portBDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(0, Convert.ToInt32(this.portBDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTBDIR1 { get { return this.portBDir1; } set { try { this.portBDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(1, Convert.ToInt32(this.portBDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTBDIR2 { get { return this.portBDir2; } set { try { this.portBDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(2, Convert.ToInt32(this.portBDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTBDIR3 { get { return this.portBDir3; } set { try { this.portBDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(3, Convert.ToInt32(this.portBDir3)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTBDIR4 { get { return this.portBDir4; } set { try { this.portBDir4 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(4, Convert.ToInt32(this.portBDir4)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTBDIR5 { get { return this.portBDir5; } set { try { this.portBDir5 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(5, Convert.ToInt32(this.portBDir5)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTBDIR6 { get { return this.portBDir6; } set { try { this.portBDir6 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(6, Convert.ToInt32(this.portBDir6)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 7 direction of port B, contributing 128 to the mask.
        /// </summary>
        public PORTDIRS PORTBDIR7 { get { return this.portBDir7; } set { try { this.portBDir7 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTBDIRS = ((portBDir7 == 0 ? 0 : 1) << 7) | ((portBDir6 == 0 ? 0 : 1) << 6) | ((portBDir5 == 0 ? 0 : 1) << 5) | ((portBDir4 == 0 ? 0 : 1) << 4) | ((portBDir3 == 0 ? 0 : 1) << 3) | ((portBDir2 == 0 ? 0 : 1) << 2) | ((portBDir1 == 0 ? 0 : 1) << 1) | ((portBDir0 == 0 ? 0 : 1) << 0); SetPortBBitCfg(7, Convert.ToInt32(this.portBDir7)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Whole-port I/O for port B. A failed read returns 0.
        /// </summary>
        public int PORTBDATAS { get { int data = 0; try { data = GetPortBData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortBData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port B, where any non-zero driver byte reads as true.
        /// </summary>
        public bool PORTBDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA4 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(4)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA5 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(5)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA6 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(6)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTBDATA7 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortBBit(7)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortBBit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Same contract as PORTADIRS, for port C.
        /// </summary>
        public int PORTCDIRS
        {
            get { return this.portCDirs; }
            set { try { this.portCDirs = value; SetPortCCfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 direction of port C. The full mask goes out first on non-AUTO platforms, then the
        /// bit setting.
        /// </summary>
        public PORTDIRS PORTCDIR0 { get { return this.portCDir0; } set { try { this.portCDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(0, Convert.ToInt32(this.portCDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR1 { get { return this.portCDir1; } set { try { this.portCDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(1, Convert.ToInt32(this.portCDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR2 { get { return this.portCDir2; } set { try { this.portCDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(2, Convert.ToInt32(this.portCDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR3 { get { return this.portCDir3; } set { try { this.portCDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(3, Convert.ToInt32(this.portCDir3)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR4 { get { return this.portCDir4; } set { try { this.portCDir4 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(4, Convert.ToInt32(this.portCDir4)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR5 { get { return this.portCDir5; } set { try { this.portCDir5 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(5, Convert.ToInt32(this.portCDir5)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR6 { get { return this.portCDir6; } set { try { this.portCDir6 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(6, Convert.ToInt32(this.portCDir6)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTCDIR7 { get { return this.portCDir7; } set { try { this.portCDir7 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTCDIRS = ((portCDir7 == 0 ? 0 : 1) << 7) | ((portCDir6 == 0 ? 0 : 1) << 6) | ((portCDir5 == 0 ? 0 : 1) << 5) | ((portCDir4 == 0 ? 0 : 1) << 4) | ((portCDir3 == 0 ? 0 : 1) << 3) | ((portCDir2 == 0 ? 0 : 1) << 2) | ((portCDir1 == 0 ? 0 : 1) << 1) | ((portCDir0 == 0 ? 0 : 1) << 0); SetPortCBitCfg(7, Convert.ToInt32(this.portCDir7)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Whole-port I/O for port C. A failed read returns 0.
        /// </summary>
        public int PORTCDATAS { get { int data = 0; try { data = GetPortCData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortCData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port C; a failed read returns false.
        /// </summary>
        public bool PORTCDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA4 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(4)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA5 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(5)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA6 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(6)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTCDATA7 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortCBit(7)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortCBit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Same contract as PORTADIRS, for port D.
        /// </summary>
        public int PORTDDIRS
        {
            get { return this.portDDirs; }
            set { try { this.portDDirs = value; SetPortDCfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 direction of port D, with the same two-step write as port A.
        /// </summary>
        public PORTDIRS PORTDDIR0 { get { return this.portDDir0; } set { try { this.portDDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(0, Convert.ToInt32(this.portDDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR1 { get { return this.portDDir1; } set { try { this.portDDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(1, Convert.ToInt32(this.portDDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR2 { get { return this.portDDir2; } set { try { this.portDDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(2, Convert.ToInt32(this.portDDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR3 { get { return this.portDDir3; } set { try { this.portDDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(3, Convert.ToInt32(this.portDDir3)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR4 { get { return this.portDDir4; } set { try { this.portDDir4 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(4, Convert.ToInt32(this.portDDir4)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR5 { get { return this.portDDir5; } set { try { this.portDDir5 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(5, Convert.ToInt32(this.portDDir5)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR6 { get { return this.portDDir6; } set { try { this.portDDir6 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(6, Convert.ToInt32(this.portDDir6)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTDDIR7 { get { return this.portDDir7; } set { try { this.portDDir7 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTDDIRS = ((portDDir7 == 0 ? 0 : 1) << 7) | ((portDDir6 == 0 ? 0 : 1) << 6) | ((portDDir5 == 0 ? 0 : 1) << 5) | ((portDDir4 == 0 ? 0 : 1) << 4) | ((portDDir3 == 0 ? 0 : 1) << 3) | ((portDDir2 == 0 ? 0 : 1) << 2) | ((portDDir1 == 0 ? 0 : 1) << 1) | ((portDDir0 == 0 ? 0 : 1) << 0); SetPortDBitCfg(7, Convert.ToInt32(this.portDDir7)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Whole-port I/O for port D. A failed read returns 0.
        /// </summary>
        public int PORTDDATAS { get { int data = 0; try { data = GetPortDData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortDData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port D; a failed read returns false.
        /// </summary>
        public bool PORTDDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA4 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(4)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA5 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(5)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA6 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(6)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTDDATA7 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortDBit(7)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortDBit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Same contract as PORTADIRS, for port E.
        /// </summary>
        public int PORTEDIRS
        {
            get { return this.portEDirs; }
            set { try { this.portEDirs = value; SetPortECfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 direction of port E, with the same two-step write as port A.
        /// </summary>
        public PORTDIRS PORTEDIR0 { get { return this.portEDir0; } set { try { this.portEDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(0, Convert.ToInt32(this.portEDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR1 { get { return this.portEDir1; } set { try { this.portEDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(1, Convert.ToInt32(this.portEDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR2 { get { return this.portEDir2; } set { try { this.portEDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(2, Convert.ToInt32(this.portEDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR3 { get { return this.portEDir3; } set { try { this.portEDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(3, Convert.ToInt32(this.portEDir3)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR4 { get { return this.portEDir4; } set { try { this.portEDir4 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(4, Convert.ToInt32(this.portEDir4)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR5 { get { return this.portEDir5; } set { try { this.portEDir5 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(5, Convert.ToInt32(this.portEDir5)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR6 { get { return this.portEDir6; } set { try { this.portEDir6 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(6, Convert.ToInt32(this.portEDir6)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTEDIR7 { get { return this.portEDir7; } set { try { this.portEDir7 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTEDIRS = ((portEDir7 == 0 ? 0 : 1) << 7) | ((portEDir6 == 0 ? 0 : 1) << 6) | ((portEDir5 == 0 ? 0 : 1) << 5) | ((portEDir4 == 0 ? 0 : 1) << 4) | ((portEDir3 == 0 ? 0 : 1) << 3) | ((portEDir2 == 0 ? 0 : 1) << 2) | ((portEDir1 == 0 ? 0 : 1) << 1) | ((portEDir0 == 0 ? 0 : 1) << 0); SetPortEBitCfg(7, Convert.ToInt32(this.portEDir7)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Whole-port I/O for port E. A failed read returns 0.
        /// </summary>
        public int PORTEDATAS { get { int data = 0; try { data = GetPortEData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortEData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port E; a failed read returns false.
        /// </summary>
        public bool PORTEDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA4 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(4)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA5 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(5)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA6 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(6)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTEDATA7 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortEBit(7)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortEBit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Same contract as PORTADIRS, for port F.
        /// </summary>
        public int PORTFDIRS
        {
            get { return this.portFDirs; }
            set { try { this.portFDirs = value; SetPortFCfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 direction of port F, with the same two-step write as port A.
        /// </summary>
        public PORTDIRS PORTFDIR0 { get { return this.portFDir0; } set { try { this.portFDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(0, Convert.ToInt32(this.portFDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR1 { get { return this.portFDir1; } set { try { this.portFDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(1, Convert.ToInt32(this.portFDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR2 { get { return this.portFDir2; } set { try { this.portFDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(2, Convert.ToInt32(this.portFDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR3 { get { return this.portFDir3; } set { try { this.portFDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(3, Convert.ToInt32(this.portFDir3)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR4 { get { return this.portFDir4; } set { try { this.portFDir4 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(4, Convert.ToInt32(this.portFDir4)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR5 { get { return this.portFDir5; } set { try { this.portFDir5 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(5, Convert.ToInt32(this.portFDir5)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR6 { get { return this.portFDir6; } set { try { this.portFDir6 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(6, Convert.ToInt32(this.portFDir6)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTFDIR7 { get { return this.portFDir7; } set { try { this.portFDir7 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTFDIRS = ((portFDir7 == 0 ? 0 : 1) << 7) | ((portFDir6 == 0 ? 0 : 1) << 6) | ((portFDir5 == 0 ? 0 : 1) << 5) | ((portFDir4 == 0 ? 0 : 1) << 4) | ((portFDir3 == 0 ? 0 : 1) << 3) | ((portFDir2 == 0 ? 0 : 1) << 2) | ((portFDir1 == 0 ? 0 : 1) << 1) | ((portFDir0 == 0 ? 0 : 1) << 0); SetPortFBitCfg(7, Convert.ToInt32(this.portFDir7)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Whole-port I/O for port F. A failed read returns 0.
        /// </summary>
        public int PORTFDATAS { get { int data = 0; try { data = GetPortFData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortFData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port F; a failed read returns false.
        /// </summary>
        public bool PORTFDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA4 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(4)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA5 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(5)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA6 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(6)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTFDATA7 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortFBit(7)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortFBit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Same contract as PORTADIRS, for port G.
        /// </summary>
        public int PORTGDIRS
        {
            get { return this.portGDirs; }
            set { try { this.portGDirs = value; SetPortGCfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Bit 0 direction of port G, with the same two-step write as port A.
        /// </summary>
        public PORTDIRS PORTGDIR0 { get { return this.portGDir0; } set { try { this.portGDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(0, Convert.ToInt32(this.portGDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR1 { get { return this.portGDir1; } set { try { this.portGDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(1, Convert.ToInt32(this.portGDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR2 { get { return this.portGDir2; } set { try { this.portGDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(2, Convert.ToInt32(this.portGDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR3 { get { return this.portGDir3; } set { try { this.portGDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(3, Convert.ToInt32(this.portGDir3)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR4 { get { return this.portGDir4; } set { try { this.portGDir4 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(4, Convert.ToInt32(this.portGDir4)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR5 { get { return this.portGDir5; } set { try { this.portGDir5 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(5, Convert.ToInt32(this.portGDir5)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR6 { get { return this.portGDir6; } set { try { this.portGDir6 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(6, Convert.ToInt32(this.portGDir6)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTGDIR7 { get { return this.portGDir7; } set { try { this.portGDir7 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTGDIRS = ((portGDir7 == 0 ? 0 : 1) << 7) | ((portGDir6 == 0 ? 0 : 1) << 6) | ((portGDir5 == 0 ? 0 : 1) << 5) | ((portGDir4 == 0 ? 0 : 1) << 4) | ((portGDir3 == 0 ? 0 : 1) << 3) | ((portGDir2 == 0 ? 0 : 1) << 2) | ((portGDir1 == 0 ? 0 : 1) << 1) | ((portGDir0 == 0 ? 0 : 1) << 0); SetPortGBitCfg(7, Convert.ToInt32(this.portGDir7)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Whole-port I/O for port G. A failed read returns 0.
        /// </summary>
        public int PORTGDATAS { get { int data = 0; try { data = GetPortGData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortGData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port G; a failed read returns false.
        /// </summary>
        public bool PORTGDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA4 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(4)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(4, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA5 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(5)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(5, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA6 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(6)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(6, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTGDATA7 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortGBit(7)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortGBit(7, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Port H's mask, where the per-bit setters fill only bits 0 to 3.
        /// </summary>
        public int PORTHDIRS
        {
            get { return this.portHDirs; }
            set { try { this.portHDirs = value; SetPortHCfg(value); } catch (Exception ex) { ex.ToString(); } }
        }
        /// <summary>
        /// Recomputes only bits 0 to 3, so PORTHDIRS stays between 0 and 15 when set this way.
        /// Example: DIR0 and DIR2 OUTPUT gives 5.
        /// </summary>
        public PORTDIRS PORTHDIR0 { get { return this.portHDir0; } set { try { this.portHDir0 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTHDIRS = ((portHDir3 == 0 ? 0 : 1) << 3) | ((portHDir2 == 0 ? 0 : 1) << 2) | ((portHDir1 == 0 ? 0 : 1) << 1) | ((portHDir0 == 0 ? 0 : 1) << 0); SetPortHBitCfg(0, Convert.ToInt32(this.portHDir0)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTHDIR1 { get { return this.portHDir1; } set { try { this.portHDir1 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTHDIRS = ((portHDir3 == 0 ? 0 : 1) << 3) | ((portHDir2 == 0 ? 0 : 1) << 2) | ((portHDir1 == 0 ? 0 : 1) << 1) | ((portHDir0 == 0 ? 0 : 1) << 0); SetPortHBitCfg(1, Convert.ToInt32(this.portHDir1)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTHDIR2 { get { return this.portHDir2; } set { try { this.portHDir2 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTHDIRS = ((portHDir3 == 0 ? 0 : 1) << 3) | ((portHDir2 == 0 ? 0 : 1) << 2) | ((portHDir1 == 0 ? 0 : 1) << 1) | ((portHDir0 == 0 ? 0 : 1) << 0); SetPortHBitCfg(2, Convert.ToInt32(this.portHDir2)); } catch (Exception ex) { ex.ToString(); } } }
        public PORTDIRS PORTHDIR3 { get { return this.portHDir3; } set { try { this.portHDir3 = value; if (this.platform != Hardware.NativeDriverLoader.DriverStatus.AUTO) this.PORTHDIRS = ((portHDir3 == 0 ? 0 : 1) << 3) | ((portHDir2 == 0 ? 0 : 1) << 2) | ((portHDir1 == 0 ? 0 : 1) << 1) | ((portHDir0 == 0 ? 0 : 1) << 0); SetPortHBitCfg(3, Convert.ToInt32(this.portHDir3)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Reads and writes the whole byte for port H, even though per-bit properties exist only
        /// for bits 0 to 3.
        /// </summary>
        public int PORTHDATAS { get { int data = 0; try { data = GetPortHData(); } catch (Exception ex) { ex.ToString(); } return data; } set { try { SetPortHData(value); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 0 of port H; a failed read returns false.
        /// </summary>
        public bool PORTHDATA0 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortHBit(0)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortHBit(0, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTHDATA1 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortHBit(1)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortHBit(1, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        public bool PORTHDATA2 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortHBit(2)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortHBit(2, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Bit 3 is the highest port H bit exposed here.
        /// </summary>
        public bool PORTHDATA3 { get { bool bit = false; try { bit = Convert.ToBoolean(GetPortHBit(3)); } catch (Exception ex) { ex.ToString(); } return bit; } set { try { SetPortHBit(3, Convert.ToInt32(value)); } catch (Exception ex) { ex.ToString(); } } }
        /// <summary>
        /// Stops each port whose thread field is set, then disposes the container. The Stop calls
        /// run for both values of disposing, and each is a no-op on a non-AUTO platform. Unlike the
        /// finalizer, this skips ports with no thread, so their driver watch stop is not called
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.portAWatchThread != null) PortAWatchStop();
            if (this.portBWatchThread != null) PortBWatchStop();
            if (this.portCWatchThread != null) PortCWatchStop();
            if (this.portDWatchThread != null) PortDWatchStop();
            if (this.portEWatchThread != null) PortEWatchStop();
            if (this.portFWatchThread != null) PortFWatchStop();
            if (this.portGWatchThread != null) PortGWatchStop();
            if (this.portHWatchThread != null) PortHWatchStop();
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // Component.Dispose runs last, after the watchers and the container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty body, called only from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Creates the eight stop events unsignaled before any instance exists, so every watcher
        /// and Stop method finds its event.
        /// </summary>
        static SmartGPIO()
        {
            portAStopEvent = new AutoResetEvent(false);
            portBStopEvent = new AutoResetEvent(false);
            portCStopEvent = new AutoResetEvent(false);
            portDStopEvent = new AutoResetEvent(false);
            portEStopEvent = new AutoResetEvent(false);
            portFStopEvent = new AutoResetEvent(false);
            portGStopEvent = new AutoResetEvent(false);
            portHStopEvent = new AutoResetEvent(false);
        }

        /// <summary>
        /// Sequential layout keeps these eight fields in declared order for the GetMsgQueueInfo
        /// declaration, with the last two as ushort.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class MessageQueueInfo
        {
            public uint Size;
            public uint Flags;
            public uint MaxMessages;
            public uint MaxMessageSize;
            public uint CurrentMessages;
            public uint Timeout;
            public ushort OpenCount;
            public ushort ReserveFlags;
        }

        private struct DeviceInfoRecord
        {
            public Guid Identifier;
            public uint Revision;
            public bool IsEnabled;
            public int Value;
            public char Code;
        }

        /// <summary>
        /// Built in each Start method and passed by reference to CreateMsgQueue. As a struct with
        /// no layout attribute it is sequential by default, so the five uints go to the callee in
        /// declared order.
        /// </summary>
        private struct MessageQueueOptions
        {
            public uint Size;
            public uint Flags;
            public uint Timeout;
            public uint MaxMessages;
            public uint ReadAccess;
        }

        /// <summary>
        /// Byte-backed, so the per-bit setters convert it straight to 0 or 1. The mask packing
        /// treats any non-zero value as a set bit.
        /// </summary>
        public enum PORTDIRS : byte
        {
            INPUT = 0,
            OUTPUT = 1
        }

        /// <summary>
        /// Starts at 1, so default(PORTID), which is 0, matches no case in the detection switches.
        /// </summary>
        public enum PORTID
        {
            PORTA = 1,
            PORTB,
            PORTC,
            PORTD,
            PORTE,
            PORTF,
            PORTG,
            PORTH
        }

        /// <summary>
        /// One bit per pin, with PINn equal to 1 &lt;&lt; n, so values combine with | into a filter
        /// or a result. Results such as 5, which is PIN0|PIN2, have no named member.
        /// </summary>
        public enum PORTPIN
        {
            ZERO = 0,
            PIN0 = 1,
            PIN1 = 2,
            PIN2 = 4,
            PIN3 = 8,
            PIN4 = 16,
            PIN5 = 32,
            PIN6 = 64,
            PIN7 = 128
        }

        /// <summary>
        /// Starts at 1. DetectPort handles only these three values and returns ZERO for anything
        /// else.
        /// </summary>
        public enum TRIGGERMODE
        {
            LowActive = 1,
            HighActive,
            LevelChange
        }

#pragma warning restore 1591
    }
}
