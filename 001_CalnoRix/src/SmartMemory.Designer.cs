using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>A screen position (SmartMemory.MemoryStatusInfomationShow); converts to and from Point.</summary>
    public struct ScreenPosition
    {
        public int X;
        public int Y;

        public static implicit operator Point(ScreenPosition position) { return new Point(position.X, position.Y); }
        public static implicit operator ScreenPosition(Point point) { return new ScreenPosition { X = point.X, Y = point.Y }; }
    }

    partial class SmartMemory
    {
        /// <summary>The object store's size and free space, as GetStoreInformation fills it.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct StoreInformation
        {
            public uint dwStoreSize;
            public uint dwFreeSize;
        }

        private Form mParentWindow;
        /// <summary>Free program memory, in percent, at or below which the alarm event is raised.</summary>
        private double mAutoFreeProMemoryAlarm;
        /// <summary>Root folders of the external storage found by the last detection (SD card, flash disk).</summary>
        private string[] ExtStorageInformation;
        private readonly MemoryHelper mHelper;

        public SmartMemory()
        {
            mHelper = new MemoryHelper(this);
            mHelper.AllMemtryInformation();
        }

        /// <summary>Gathers the memory figures, shows them on the parent window and runs the alarm and storage timers.</summary>
        private class MemoryHelper
        {
            /// <summary>Where the device mounts its SD card and its flash disk.</summary>
            private const string SDCardPath = @"\Storage Card";
            private const string FlashDiskPath = @"\Flash Disk";

            private readonly SmartMemory m_Owner;
            private readonly Timer m_AlarmTimer = new Timer { Interval = 1000 };
            private readonly Timer m_StorageTimer = new Timer { Interval = 1000 };
            private Panel m_InfoPanel;
            private Label m_InfoLabel;
            private bool m_SDAttached;
            private bool m_FDAttached;

            public MemoryHelper(SmartMemory owner)
            {
                m_Owner = owner;
                m_AlarmTimer.Tick += delegate
                {
                    m_Owner.MemoryStatusInfomationUpdate_Tick();
                    AllMemtryInformation();
                    if (m_Owner.FreeProgramMemoryPercent <= m_Owner.mAutoFreeProMemoryAlarm)
                        m_Owner.CheckForProgramMemoryAlarm();
                };
                m_StorageTimer.Tick += delegate { DetectExternalStorage(); };
            }

            public Timer GetAlarmTimer() { return m_AlarmTimer; }
            public Timer GetStorageTimer() { return m_StorageTimer; }

            /// <summary>The panel showing the figures on the parent window.</summary>
            public Panel GetInfoPanel()
            {
                if (m_InfoPanel == null)
                {
                    m_InfoLabel = new Label { Dock = DockStyle.Fill, ForeColor = Color.White, BackColor = Color.Black };
                    m_InfoPanel = new Panel { Size = new Size(260, 160), Location = new Point(-100, -100) };
                    m_InfoPanel.Controls.Add(m_InfoLabel);
                }
                if (m_Owner.mParentWindow != null && m_InfoPanel.Parent != m_Owner.mParentWindow)
                {
                    m_Owner.mParentWindow.Controls.Add(m_InfoPanel);
                    m_InfoPanel.BringToFront();
                }
                return m_InfoPanel;
            }

            public Label GetInfoLabel()
            {
                GetInfoPanel();
                return m_InfoLabel;
            }

            /// <summary>Reads program memory (physical memory), the object store and the external storage.</summary>
            public void AllMemtryInformation()
            {
                Microsoft.VisualBasic.Devices.ComputerInfo computer = new Microsoft.VisualBasic.Devices.ComputerInfo();
                uint total = (uint)Math.Min(computer.TotalPhysicalMemory, uint.MaxValue);
                uint free = (uint)Math.Min(computer.AvailablePhysicalMemory, total);
                m_Owner.ProgramMemorySize = total;
                m_Owner.FreeProgramMemorySize = free;
                m_Owner.UseProgramMemorySize = total - free;
                m_Owner.ProgramMemoryPercent = 100;
                m_Owner.FreeProgramMemoryPercent = total == 0 ? 0 : 100.0 * free / total;
                m_Owner.UseProgramMemoryPercent = 100 - m_Owner.FreeProgramMemoryPercent;

                StoreInformation store = new StoreInformation();
                if (GetStoreInformation(ref store))
                {
                    m_Owner.StorageMemorySize = store.dwStoreSize;
                    m_Owner.FreeStorageMemorySize = store.dwFreeSize;
                    m_Owner.UseStorageMemorySize = store.dwStoreSize - store.dwFreeSize;
                    m_Owner.StorageMemoryPercent = 100;
                    m_Owner.FreeStorageMemoryPercent = store.dwStoreSize == 0 ? 0 : 100.0 * store.dwFreeSize / store.dwStoreSize;
                    m_Owner.UseStorageMemoryPercent = 100 - m_Owner.FreeStorageMemoryPercent;
                }

                DetectExternalStorage();
            }

            /// <summary>Finds the SD card and flash disk, updates their figures and reports each that comes or goes.</summary>
            private void DetectExternalStorage()
            {
                bool sd = Directory.Exists(SDCardPath), fd = Directory.Exists(FlashDiskPath);
                m_Owner.ExtStorageInformation = (sd || fd) ? Array.FindAll(new[] { sd ? SDCardPath : null, fd ? FlashDiskPath : null }, p => p != null) : null;
                ulong sdFree, sdUsed, fdFree, fdUsed;
                Space(sd, SDCardPath, out sdFree, out sdUsed);
                Space(fd, FlashDiskPath, out fdFree, out fdUsed);
                m_Owner.SD_Drive_FreeBytes = sdFree;
                m_Owner.SD_Drive_UseBytes = sdUsed;
                m_Owner.FD_Drive_FreeBytes = fdFree;
                m_Owner.FD_Drive_UseBytes = fdUsed;
                if (sd != m_SDAttached) { m_SDAttached = sd; Attached(sd, SDCardPath); }
                if (fd != m_FDAttached) { m_FDAttached = fd; Attached(fd, FlashDiskPath); }
            }

            private static void Space(bool present, string path, out ulong free, out ulong used)
            {
                free = used = 0;
                if (!present) return;
                DriveInfo drive = new DriveInfo(Path.GetFullPath(path));
                free = (ulong)drive.AvailableFreeSpace;
                used = (ulong)(drive.TotalSize - drive.TotalFreeSpace);
            }

            private void Attached(bool attached, string path)
            {
                if (m_Owner.EvtExternalStorageAttached != null) m_Owner.EvtExternalStorageAttached(attached, path);
            }

            public void Release()
            {
                m_AlarmTimer.Dispose();
                m_StorageTimer.Dispose();
                if (m_InfoPanel != null) m_InfoPanel.Dispose();
            }
        }
    }
}
