/*
 * Hosts a main form on a PictureBox and records display and input settings: LCD size and
 * direction, touch mode, mouse cursor, centering, a layout interval and a click-point size. Three
 * events are exposed through explicit add and remove accessors over private delegate fields.
 * Setting MainForm scans the form's controls for SmartInnerForm panels and passes each one to
 * AddChildForm. Setting MouseCursor also sends the cursor to the touch panel client when it is
 * connected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using MultiTouch.Packets;
using Microsoft.CompactFramework.Design;

namespace CalnoRix
{
    [DesktopCompatible(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartForm)")]
    public partial class SmartForm : PictureBox
    {
        public Form MainForm
        {
            set
            {
                // A null value is ignored and keeps any earlier main form. Form.Controls lists
                // only direct children, so a SmartInnerForm nested inside another container is not
                // passed on.
                if (value != null)
                {
                    mainForm = value;

                    //check all controls in main form 
                    foreach (Control control in mainForm.Controls)
                    {
                        if (control is SmartInnerForm)
                        {
                            AddChildForm((SmartInnerForm)control);
                        }
                    }
                }
            }
        }
        public List<Form> ChildForms { get; }
        public List<SmartInnerForm> ChildPanels { get; }
        public LCDSizeType LCDSize
        {
            set
            {
                // The main form is hidden before the new size is stored, and this setter does not
                // show it again.
                if (mainForm != null) mainForm.Visible = false;
                lCDSizeType = value;
            }
        }
        public LCDDirectionType LCDDirection
        {
            set
            {
                // As with LCDSize, the main form is hidden first and stays hidden after this
                // setter.
                if (mainForm != null) mainForm.Visible = false;
                lCDDirectionType = value;
            }
        }
        public TouchMode Mode
        {
            set
            {
                modeType = value;
            }
        }
        public MouseCursor MouseCursor
        {
            set
            {
                mouseCursor = value;
                // The cursor is always stored, but it is sent to the client's proxy only while the
                // client is connected and not lost. Any exception from that call is swallowed, so
                // a failed send leaves only the stored value.
                if (commonIN.TouchPanelClient != null &&
                    commonIN.TouchPanelClient.Connected &&
                    !commonIN.TouchPanelClient.IsLosted)
                    try
                    {
                        commonIN.TouchPanelClient.Proxy.SetMouseCursorAppearance(value);
                    }
                    catch { }
            }
        }
        public bool CenterLocation { set { centerLocation = value; } }
        public int SuspendLayoutInterval { set { suspendLayoutInterval = value; } }
        public int SpecialFunctionClickPointSize { set { specialFunctionClickPointSize = value; } }

        public event EventHandler OnTouchVerified
        {
            // Subscribers are kept in the private onTouchVerified field; the other two events keep
            // theirs in their own fields.
            add { onTouchVerified += value; }
            remove { onTouchVerified -= value; }
        }
        /// <summary>
        /// Handlers receive an int formIndex, the same kind of index that Show takes.
        /// </summary>
        public delegate void EventFormChange(int formIndex);
        public event EventFormChange OnEventFormChanged
        {
            add { onEventFormChanged += value; }
            remove { onEventFormChanged -= value; }
        }
        public event EventHandler OnSpecialFunctionClick
        {
            add { onSpecialFunctionClick += value; }
            remove { onSpecialFunctionClick -= value; }
        }

        public void BeginInit()
        {
        }
        public void EndInit()
        {
        }

        public void AddChildForm(Form form)
        {
            return;
        }
        public void AddChildForm(SmartInnerForm form)
        {
            return;
        }

        public class NoneBlockingDialog
        {
            public NoneBlockingDialog(Form form)
            {
                return;
            }

            public void ShowDialogNoneBlock(Form form)
            {
                return;
            }
        }

        public void ShowDialog_NoneBlocking(Type formType)
        {
            return;
        }

        public void ShowDialog_NoneBlocking(Type formType, int left, int top)
        {
            return;
        }

        public void CloseDialog_NoneBlocking()
        {
            return;
        }

        public void Show(int formIndex)
        {
            return;
        }

        public void ChildFormLocation(int left, int top)
        {
            return;
        }

        protected override void OnResize(EventArgs e)
        {
            return;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            return;
        }

        protected override void Dispose(bool disposing)
        {
            return;
        }

        /*
         * Main Form Handler
        */
        protected override void OnDoubleClick(EventArgs e)
        {
            return;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            return;
        }
    }
}
