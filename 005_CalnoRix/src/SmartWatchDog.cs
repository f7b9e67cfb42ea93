/*
 * Implements a software watchdog that reboots the device when its reset timer stops firing, as
 * happens if the UI thread stops pumping messages, plus a lazily loaded store of embedded
 * byte-array resources. Start arms a Windows Forms timer that zeroes a shared tick counter every
 * 450 ms on the UI thread, while a background thread increments it every 950 ms. When the counter
 * passes RebootInterval, that thread raises OnTimeOutEvent and reboots through
 * SetSystemPowerState. Stop and Dispose set a flag that the loop checks after each sleep. Start,
 * Stop and Reboot all do nothing unless the driver status found at construction is zero.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CalnoRix
{
  public class SmartWatchDog : Component
  {
    /// <summary>
    /// Shared by both threads: WatchLoop increments it, while ResetTimer_Tick and Start set it back
    /// to zero.
    /// </summary>
    private long tickCount;
    /// <summary>
    /// Counted in watch-loop passes of about 950 ms each, not in milliseconds.
    /// </summary>
    private long rebootInterval;
    private Thread watchThread;
    private bool stopRequested;
    private bool debugMode;
    private EventHandler timeOutHandler;
    private Hardware.NativeDriverLoader.DriverStatus driverStatus;
    internal static int MethodType;
    internal static int AccessMode;
    internal static int DeviceType;
    internal static int WatchdogIoControlCode;
    private IContainer components;
    private System.Windows.Forms.Timer resetTimer;

    public event EventHandler OnTimeOutEvent
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.timeOutHandler += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        this.timeOutHandler -= value;
      }
    }

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern int RegFlushKey(uint hKey);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern int SetCleanRebootFlag();

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern bool KernelIoControl(
      int ioControlCode,
      IntPtr inBuffer,
      int inBufferSize,
      byte[] outBuffer,
      int outBufferSize,
      ref int bytesReturned);

    [DllImport("coredll.dll", SetLastError = true)]
    private static extern int SetSystemPowerState(string systemState, int stateFlags, int options);

    public SmartWatchDog()
    {
      this.InitializeComponent();
      // If extraction throws, driverStatus keeps its default of zero, so Start still arms the
      // watchdog.
      try
      {
        this.driverStatus = Hardware.NativeDriverLoader.ExtractPowerDriver();
      }
      catch (Exception ex)
      {
        ex.ToString();
      }
    }

    public bool GetHardwareWatchEnable()
    {
      // A missing value yields the default 0, and a missing key yields null, which Convert.ToInt32
      // also turns into 0; only a stored 1 counts as enabled.
      int enabled = Convert.ToInt32(Registry.GetValue(Licensing.MemoryPatcher.ReadEncryptedString(1006), Licensing.MemoryPatcher.ReadEncryptedString(1090), 0));
      return enabled == 1;
    }

    public void SetHardwareWatchEnable(bool bEnable)
    {
      int enabled;
      if (bEnable)
        enabled = 1;
      else
        enabled = 0;
      Registry.SetValue(Licensing.MemoryPatcher.ReadEncryptedString(1006), Licensing.MemoryPatcher.ReadEncryptedString(1090), enabled);
      // Commits the written value to storage straight away.
      SmartWatchDog.RegFlushKey(2147483650U);
    }

    public void Start()
    {
      if (this.driverStatus != 0)
        return;
      this.stopRequested = false;
      this.tickCount = 0L;
      // The 450 ms reset period is under half the 950 ms loop sleep, so a responsive UI thread
      // zeroes the counter at least twice between increments.
      this.resetTimer.Interval = 450;
      this.resetTimer.Enabled = true;
      this.watchThread = new Thread(new ThreadStart(this.WatchLoop));
      this.watchThread.Start();
    }

    public void Stop()
    {
      if (this.driverStatus != 0)
        return;
      this.stopRequested = true;
      // Blocks until the watch loop ends, which can take up to one 950 ms sleep; a loop that
      // already ended, or was never started, does not block.
      if (this.watchThread != null)
        this.watchThread.Join();
      this.resetTimer.Enabled = false;
    }

    public long RebootInterval
    {
      get
      {
        return this.rebootInterval;
      }
      set
      {
        this.rebootInterval = value;
      }
    }

    public bool DebugMode
    {
      get
      {
        return this.debugMode;
      }
      set
      {
        this.debugMode = value;
      }
    }

    private void WatchLoop()
    {
      try
      {
        do
        {
          // Compares the value from before the increment: with RebootInterval 3 the checks see 0,
          // 1, 2 and 3, then trigger on 4, about 3.8 s after the last reset.
          if (this.tickCount++ > this.rebootInterval)
          {
            // Handlers run on the watch thread with a null sender, before the reboot request is
            // made.
            if (this.timeOutHandler != null)
              this.timeOutHandler(null, new EventArgs());
            this.Reboot();
            return;
          }
          Thread.Sleep(950);
        }
        while (!this.stopRequested);
      }
      catch (Exception ex)
      {
        ex.ToString();
      }
    }

    private void ResetTimer_Tick(object sender, EventArgs e)
    {
      this.tickCount = 0L;
    }

    private void Reboot()
    {
      if (this.driverStatus != 0)
        return;
      // In debug mode the reboot happens only if the user answers Yes; the dialog blocks the watch
      // thread, which has already left its loop either way.
      if (!this.debugMode)
      {
        SmartWatchDog.SetSystemPowerState(null, 8388608, 4096);
      }
      else
      {
        if (MessageBox.Show(Licensing.MemoryPatcher.ReadEncryptedString(1106), Licensing.MemoryPatcher.ReadEncryptedString(1196), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
          return;
        SmartWatchDog.SetSystemPowerState(null, 8388608, 4096);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // A running watch loop ends after its current sleep instead of rebooting the device.
      this.stopRequested = true;
      if (disposing)
        this.resetTimer.Dispose();
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.resetTimer = new System.Windows.Forms.Timer();
      this.resetTimer.Tick += new EventHandler(this.ResetTimer_Tick);
    }

    static SmartWatchDog()
    {
      SmartWatchDog.MethodType = 0;
      SmartWatchDog.AccessMode = 0;
      SmartWatchDog.DeviceType = 257;
      // Evaluates to 257 << 16 | 60, that is 16842752 + 60 = 16842812.
      SmartWatchDog.WatchdogIoControlCode = SmartWatchDog.DeviceType << 16 | SmartWatchDog.AccessMode << 14 | 60 | SmartWatchDog.MethodType;
    }
  }
}

namespace DYjacxg6rXGHIjXg4M
{
/// <summary>
/// Gives access to byte-array resources embedded in this assembly's resource table.
/// </summary>
[DebuggerNonUserCode]
internal class EmbeddedDriverFiles
{
  private static ResourceManager resourceMan = (ResourceManager) null;
  private static CultureInfo resourceCulture = (CultureInfo) null;

  internal EmbeddedDriverFiles()
  {
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static ResourceManager ResourceManager
  {
    get
    {
      // Created on first access and cached for every later call.
      if (object.ReferenceEquals((object) EmbeddedDriverFiles.resourceMan, (object) null))
        EmbeddedDriverFiles.resourceMan = new ResourceManager("DYjacxg6rXGHIjXg4M.bV2hueMhkCGME86ax6", typeof (EmbeddedDriverFiles).Assembly);
      return EmbeddedDriverFiles.resourceMan;
    }
  }

  [EditorBrowsable(EditorBrowsableState.Advanced)]
  internal static CultureInfo Culture
  {
    get
    {
      return EmbeddedDriverFiles.resourceCulture;
    }
    set
    {
      EmbeddedDriverFiles.resourceCulture = value;
    }
  }

  internal static byte[] IecDriver
  {
    get
    {
      // A null culture makes the lookup use the current UI culture; a missing resource returns
      // null, and a non-byte-array resource makes the cast throw.
      return (byte[]) EmbeddedDriverFiles.ResourceManager.GetObject(Licensing.MemoryPatcher.ReadEncryptedString(1254), EmbeddedDriverFiles.resourceCulture);
    }
  }

  internal static byte[] SmartVideoCoreDll
  {
    get
    {
      // Same lookup as IecDriver, under a different resource name.
      return (byte[]) EmbeddedDriverFiles.ResourceManager.GetObject(Licensing.MemoryPatcher.ReadEncryptedString(1280), EmbeddedDriverFiles.resourceCulture);
    }
  }
}
}
