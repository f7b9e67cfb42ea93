/*
 * Idle-time screen saver component. A CMouseHookCore filter reports mouse activity, and
 * TimerThread polls the core's idle seconds until they reach ScreenSaverTimeoutSec. It then raises
 * ONScreenSaverTimeOut and calls Start, which in RUN mode runs ScreensaverLoop on its own thread.
 * A mouse release, move or other hook event calls Stop, which ends that thread and re-arms the
 * idle timer, so the two alternate while the timeout is non-zero. Start and Stop both use
 * oCMouseHookCore, which MouseHooking creates, so ScreenSaverTimeoutSec has to be set to a
 * non-zero value before either is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.Drawing;
using Microsoft.CompactFramework.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;

namespace CalnoRix
{
    [DesktopCompatible(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartScreenSaver)")]
    public partial class SmartScreenSaver : System.ComponentModel.Component
    {
        ///스크린세이버 기능///////////////////////////////////////////////////////////////
        public class
            TEXTDRAWINFOS
        {
            /// <summary>
            /// Plain public fields grouping one text-drawing setup. The six-argument constructor
            /// copies its arguments one to one, and the empty constructor leaves every field at its
            /// default.
            /// </summary>
            public string str;
            public int size;
            public bool bold;
            public TextDrawMoveType MoveType;
            public string drawMessage;
            public int MessageRefreshTimer;

            public TEXTDRAWINFOS(string _str, int _size, bool _bold, TextDrawMoveType _MoveType, string _drawMessage, int _refreshTimer)
            {
                str = _str;
                size = _size;
                bold = _bold;
                MoveType = _MoveType;
                drawMessage = _drawMessage;
                MessageRefreshTimer = _refreshTimer;
            }
            public TEXTDRAWINFOS()
            {
            }
        }

        /// <summary>
        /// True from the moment Start commits to running until Stop clears it. It is read and
        /// written from both the UI thread and the timer thread.
        /// </summary>
        private bool
            ThreadIsRun;
        public bool IsScreensaverState
        {
            get { return ThreadIsRun; }
        }

        private string _TextDraw_FontName;
        public string TextDraw_FontName { set { _TextDraw_FontName = value; } }
        private int _TextDraw_FontSize;
        public int TextDraw_FontSize { set { _TextDraw_FontSize = value; } }
        private bool _TextDraw_FontBold;
        public bool TextDraw_FontBold { set { _TextDraw_FontBold = value; } }
        private List<Color> _TextDraw_FontColors = new List<Color>();
        public List<Color> TextDraw_FontColors { set { ClearCopyColors(value, ref _TextDraw_FontColors); } }
        private TextDrawMoveType _TextDraw_MoveType;
        public TextDrawMoveType TextDraw_MoveType { set { _TextDraw_MoveType = value; } }
        private string _TextDraw_Message;
        public string TextDraw_Message { set { _TextDraw_Message = value; } }
        private int _TextDraw_RefreshInterval;
        public int TextDraw_RefreshInterval { set { _TextDraw_RefreshInterval = value; } }
        private int _TextDraw_MoveSpeedMin;
        public int TextDraw_MoveSpeedMin { set { _TextDraw_MoveSpeedMin = value; } }
        private int _TextDraw_MoveSpeedMax;
        public int TextDraw_MoveSpeedMax { set { _TextDraw_MoveSpeedMax = value; } }
        private ScreensaverActionModeType _ScreensaverActionMode = ScreensaverActionModeType.RUN_CYCLE;
        public ScreensaverActionModeType ScreensaverActionMode
        {
            set
            {
                _ScreensaverActionMode = value;
            }
        }

        private string _RunProgramPathName;
        /// <summary>
        /// Only a missing file changes Exectype, setting it to 1. An existing path leaves Exectype
        /// as it was, so a later valid path does not undo an earlier 1.
        /// </summary>
        public string RunProgramPathName
        {
            set
            {
                _RunProgramPathName = value;
                if (File.Exists(value) == false)
                    Exectype = 1;
            }
        }

        /// <summary>
        /// Seconds, compared in TimerThread with the value from oCMouseHookCore.GetTimerSec.
        /// </summary>
        int _ScreenSaverTimeoutSec;
        public int ScreenSaverTimeoutSec
        {
            set
            {
                _ScreenSaverTimeoutSec = value;
                // Clearing TimerSetThreadThread ends a running TimerThread. The hook is set up and
                // a non-zero timeout arms the idle timer. A timeout of 0 disables the saver,
                // because Start and MouseHooking then call Stop.
                TimerSetThreadThread = false;
                MouseHooking();
                if (value != 0) TimerThread_Start();
            }
        }

        CMouseHookCore oCMouseHookCore;
        private bool MouseHookCreate = false;

        /// <summary>
        /// Creates the hook core only on first use. The handler is removed before it is added so
        /// that repeated timeout changes keep a single subscription; removing a handler that is not
        /// attached does nothing. MouseHookCreate guards Start so the core starts only once.
        /// </summary>
        void MouseHooking()
        {
            if (_ScreenSaverTimeoutSec == 0)
            {
                Stop();
                return;
            }

            if (MouseHookCreate == false)
                oCMouseHookCore = new CMouseHookCore();

            try
            {
                oCMouseHookCore.OnMouseEvent -= new CMouseHookCore.MouseEventHandler(MouseHookEvent);
            }
            catch { }

            try
            {
                oCMouseHookCore.OnMouseEvent += new CMouseHookCore.MouseEventHandler(MouseHookEvent);
            }
            catch { }

            try
            {
                if (MouseHookCreate == false)
                {
                    MouseHookCreate = true;
                    oCMouseHookCore.Start();
                }
            }
            catch { }
        }

        void MouseHookEvent(CMouseHookCore.MouseEventInfo ei)
        {
            // Only value 1 is ignored, so a press does not end the saver, while 0, 2 and every
            // other value call Stop.
            if (ei.lpOverlapped == 0) //Up
            {
                Stop();
            }
            else if (ei.lpOverlapped == 1) //Down
            {
            }
            else if (ei.lpOverlapped == 2) //Move
            {
                Stop();
            }
            else
            {
                Stop();
            }
        }

        /// <summary>
        /// Runs at most one pass, because the outer loop always ends in break or return. The hook's
        /// counter is reset and then polled every 500 ms, and clearing TimerSetThreadThread ends
        /// the wait within half a second without raising the timeout event.
        /// </summary>
        void TimerThread()
        {
            long ret = 0;

            while (TimerSetThreadThread == true)
            {
                ret = 0;

                if (MouseHookCreate == false)
                    oCMouseHookCore = new CMouseHookCore();

                oCMouseHookCore.CoreReset();

                while (ret < _ScreenSaverTimeoutSec)
                {
                    if (TimerSetThreadThread == false)
                    {
                        Stop();

                        return;
                    }

                    Thread.Sleep(500);

                    ret = oCMouseHookCore.GetTimerSec();
                }

                // The flag is cleared before the event and Start, and Start clears it again. The
                // event is raised on this timer thread.
                TimerSetThreadThread = false;

                if (ONScreenSaverTimeOut != null) ONScreenSaverTimeOut(this, EventArgs.Empty);
                Start();

                break;
            }
        }

        public event EventHandler
            ONScreenSaverTimeOut;

        ///////////////////////////////////////////////////////////////////////////////////
        public void Start()
        {
            // Prohibition is set on the core before any check, including on the paths that return
            // early.
            oCMouseHookCore.SetProhibition(true);

            TimerSetThreadThread = false;

            if (_ScreenSaverTimeoutSec == 0)
            {
                Stop();
                return;
            }

            if (ThreadIsRun == true)
            {
                return;
            }

            if (ThreadIsRun == false)
            {
                ThreadIsRun = true;

                // In RUN mode any live loop thread is aborted and a new ScreensaverLoop thread is
                // started. In other modes no thread is started here: a finished ThreadRun is
                // dropped and Stop is called, and otherwise ThreadIsRun stays true.
                if (_ScreensaverActionMode == ScreensaverActionModeType.RUN)
                {
                    if (ThreadRun != null)
                    {
                        if (ThreadRun.IsAlive == true)
                        {
                            ThreadRun.Abort();
                        }
                    }
                    ThreadRun = null;
                    ThreadRun = new Thread(this.ScreensaverLoop);
                    ThreadRun.Start();
                }
                else
                {
                    if (ThreadRun != null)
                    {
                        if (ThreadRun.IsAlive == false)
                        {
                            ThreadRun = null;

                            Stop();
                            return;
                        }
                    }
                }
            }
        }

        public void Stop()
        {
            // Prohibition is lifted even when the saver is not running; the rest runs only when
            // ThreadIsRun is true.
            oCMouseHookCore.SetProhibition(false);

            if (ThreadIsRun == true)
            {
                ThreadIsRun = false;

                CStruct_External.CStructflagScreenSaverAct = false;

                if (ThreadRun != null)
                {
                    if (ThreadRun.IsAlive == true)
                    {
                        // Join after Abort waits for the loop thread to finish unwinding before
                        // ThreadRun is cleared and the timer is re-armed.
                        ThreadRun.Abort();
                        ThreadRun.Join();
                    }
                }
                ThreadRun = null;

                TimerThread_Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                // The saver is stopped first (which re-arms the timer), then the timer thread,
                // and the hook is released last.
                Stop();

                this.TimerSetThreadThread = false;

                if (this.TimerThreadRun != null)
                {
                    if (this.TimerThreadRun.IsAlive == true)
                    {
                        this.TimerThreadRun.Abort();
                        this.TimerThreadRun.Join();
                    }
                }
                this.TimerThreadRun = null;

                oCMouseHookCore.Release();

                // Cleared after Release so that a later MouseHooking call builds and starts a new
                // core.
                MouseHookCreate = false;
            }
            else
            {

            }

            base.Dispose(disposing);
        }
    }
}
