/*
 * Up/down control made of a text area (Filter), increment and decrement buttons, and two labels,
 * HLabel and VLabel, with its background carried by _BackPictureBox2. Nearly every property is
 * write-only. Appearance values go to the child controls at once, while value, limits, step and
 * mode are stored in fields for the value logic. The layout style chooses which children show and
 * how they dock, and OnPaint applies it, so a change appears on the next paint. Button clicks and
 * releases are re-raised as this control's own events with the control as sender.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using Microsoft.CompactFramework.Design;
using System.Drawing.Design;

namespace CalnoRix
{
    [DesktopCompatible(true)]
    [Microsoft.CompactFramework.Design.ToolboxBitmap("typeof(SmartUpDown)")]
    public partial class SmartUpDown : UserControl
    {
        /// <summary>
        /// Set through InitVisible.
        /// </summary>
        bool
            _inituse;
        /// <summary>
        /// _pushstart, _UpDownLock and _PushStart_Assignment are reset together when
        /// SpecialFunction is assigned. _UpDownLock is also cleared after each button click.
        /// </summary>
        bool _pushstart;
        bool _UpDownLock;
        bool _PushStart_Assignment;

        System.Windows.Forms.Label HLabel;
        System.Windows.Forms.Label VLabel;
        int Prev_Val;
        /// <summary>
        /// Cleared when SpecialFunction is assigned.
        /// </summary>
        bool TimerSetThreadThread;

        /// <summary>
        /// Cleared in Dispose just before the blink thread object is released.
        /// </summary>
        bool
            ThreadUse;
        CStruct_External.CBlinkFlagThreadClass oCBlinkFlagThreadMethod;

        public bool InitVisible { set { _inituse = value; } }

        /// <summary>
        /// Only the background picture box takes the colour. With no base call, the inherited
        /// getter keeps returning the control's own BackColor.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            set { this._BackPictureBox2.BackColor = value; }
        }

        /// <summary>
        /// Passes the image and the picture box's own client rectangle to CBmpROI.GetROI, stores
        /// the result and regenerates the control image.
        /// </summary>
        public Image BackImage
        {
            set
            {
                this._BackPictureBox2.UserNotSupportedImage = CBmpROI.GetROI(value, _BackPictureBox2.ClientRectangle);
                this._BackPictureBox2.GeneratingControlImage();
            }
        }

        /// <summary>
        /// Works like BackImage but passes the given PictureBox and this control's ClientRectangle
        /// to GetROI.
        /// </summary>
        public PictureBox BackPictureBox
        {
            set
            {
                this._BackPictureBox2.UserNotSupportedImage = CBmpROI.GetROI(value, ClientRectangle);
                this._BackPictureBox2.GeneratingControlImage();
            }
        }

        /// <summary>
        /// Takes BackImage from the given form. A null value throws NullReferenceException before
        /// anything changes.
        /// </summary>
        public SmartInnerForm BackPictureBox1
        {
            set
            {
                this._BackPictureBox2.UserNotSupportedImage = CBmpROI.GetROI(value.BackImage, ClientRectangle);
                this._BackPictureBox2.GeneratingControlImage();
            }
        }

        public SmartGroupBox BackPictureBox2
        {
            set
            {
                this._BackPictureBox2.UserNotSupportedImage = CBmpROI.GetROI(value.BackImage, ClientRectangle);
                this._BackPictureBox2.GeneratingControlImage();
            }
        }

        /// <summary>
        /// Sets one font for the text area, both labels and both buttons. ButTextFont sets only the
        /// buttons, so assigning Font after it replaces the button font again.
        /// </summary>
        public override Font Font
        {
            set
            {
                Filter.Font = value;

                HLabel.Font = VLabel.Font = value;

                DecBut.Font = IncBut.Font = value;
            }
        }

        public Font ButTextFont
        {
            set
            {
                DecBut.Font = IncBut.Font = value;
            }
        }

        public Color TextColor { set { Filter.TextColor = value; } }

        public Point TextLocation
        {
            set
            {
                Filter.TextLocation = value;
            }
        }

        public UpDownTextVAlignType TextVAlign
        {
            set
            {
                Filter.TextVAlign = value;
            }
        }

        public UpDownTextHAlignType TextHAlign
        {
            set
            {
                Filter.TextHAlign = value;
            }
        }

        public int TextLabelWidth
        {
            set
            {
                Filter.TextLabelWidth = value;
            }
        }

        public int TextLabelHeight
        {
            set
            {
                Filter.TextLabelHeight = value;
            }
        }

        public Point IncButLocation
        {
            set
            {
                IncBut.Location = value;
            }
        }

        public Point DecButLocation
        {
            set
            {
                DecBut.Location = value;
            }
        }

        public Size IncButSize
        {
            set
            {
                IncBut.Size = value;
            }
        }

        /// <summary>
        /// In VERTICAL layout only IncBut is shown (see OnPaint), so the size goes to IncBut. Every
        /// other layout, VERTICAL_INV included, sizes DecBut.
        /// </summary>
        public Size DecButSize
        {
            set
            {
                if (ilayoutstyle == LayoutStyleType.VERTICAL)
                    IncBut.Size = value;
                else
                    DecBut.Size = value;
            }
        }

        public Image IncButUpImage
        {
            set
            {
                IncBut.UpImage = value;
            }
        }

        public Image IncButDownImage
        {
            set
            {
                IncBut.DownImage = value;
            }
        }

        public Image IncButDisableImage
        {
            set
            {
                IncBut.DisableImage = value;
            }
        }

        public Image DecButUpImage
        {
            set
            {
                DecBut.UpImage = value;
            }
        }

        public Image DecButDownImage
        {
            set
            {
                DecBut.DownImage = value;
            }
        }

        public Image DecButDisableImage
        {
            set
            {
                DecBut.DisableImage = value;
            }
        }

        public string DecButText
        {
            set
            {
                DecBut.Text = value;
            }
        }

        public string IncButText
        {
            set
            {
                IncBut.Text = value;
            }
        }

        public Color ButTextColor
        {
            set
            {
                DecBut.TextColor = IncBut.TextColor = value;
            }
        }

        public Color ButDownTextColor
        {
            set
            {
                DecBut.DownTextcolor = IncBut.DownTextcolor = value;
            }
        }

        public Point ButTextLocation
        {
            set
            {
                DecBut.TextLocation = IncBut.TextLocation = value;
            }
        }

        public TextVAlignType ButTextVAlign
        {
            set
            {
                DecBut.TextVAlign = IncBut.TextVAlign = value;
            }
        }

        public TextHAlignType ButTextHAlign
        {
            set
            {
                DecBut.TextHAlign = IncBut.TextHAlign = value;
            }
        }

        /// <summary>
        /// The integer and decimal steps and limits are kept in separate fields. None of these
        /// setters checks that the minimum is below the maximum or moves the current value into
        /// range.
        /// </summary>
        public int StepValue
        {
            set
            {
                _istep = value;
            }
        }

        public decimal fStepValue
        {
            set
            {
                _fistep = value;
            }
        }

        public long MaxValue
        {
            set
            {
                _imaxvalue = value;
            }
        }

        public decimal fMaxValue
        {
            set
            {
                _fimaxvalue = value;
            }
        }

        public long MinValue
        {
            set
            {
                _iminvalue = value;
            }
        }

        public decimal fMinValue
        {
            set
            {
                _fiminvalue = value;
            }
        }

        /// <summary>
        /// Text is rebuilt only when the number changes. With _val at 5 and _text set to "abc" by
        /// TxtValue, assigning 5 again leaves "abc".
        /// </summary>
        public long Value
        {
            set
            {
                if (_val != value)
                {
                    _val = value;
                    _text = _val.ToString();
                }
            }
        }

        public decimal fValue
        {
            set
            {
                // Math.Round on a decimal rounds half to even. With _iFloatValue 2, 1.005 becomes
                // 1.00 and 1.015 becomes 1.02, and the F2 format then gives "1.00" and "1.02".
                // _iFloatValue must lie between 0 and 28, or Math.Round throws.
                _fval = Math.Round(value, _iFloatValue);
                _text = _fval.ToString(string.Format("F{0}", _iFloatValue));
            }
        }

        public string FormatString
        {
            set
            {
                _FormatString = value;
            }
        }

        /// <summary>
        /// Replaces only the shown text; _val and _fval keep their values.
        /// </summary>
        public string TxtValue
        {
            set
            {
                if (_text != value)
                    _text = value;
            }
        }

        /// <summary>
        /// Switching the mode first clears the push, lock and timer flags, so the new mode starts
        /// without state left over from the old one.
        /// </summary>
        public SpecialFunctionType SpecialFunction
        {
            set
            {
                _pushstart = false;
                _UpDownLock = false;
                _PushStart_Assignment = false;
                TimerSetThreadThread = false;

                _iSpecialFunction = value;
            }
        }

        public int SafeInterval
        {
            set { _iSafeInterval = value; }
        }

        public int RepeatInterval
        {
            set { _iRepeatInterval = value; }
        }

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to its elements are seen
        /// here.
        /// </summary>
        public string[] LabelTextArray
        {
            set
            {
                _array = value;
            }
        }

        /// <summary>
        /// Recomputes sizes at once through ClacControlSize, even for FILTER_ONLY, which OnResize
        /// skips.
        /// </summary>
        public LayoutStyleType LayoutStyle
        {
            set
            {
                ilayoutstyle = value;
                ClacControlSize();
            }
        }

        public SmartButton.RepeatAccelerate[] RepeatIntervalAccelerate
        {
            set
            {
                _RepeatAccelerate = value;
            }
        }

        public bool TextLabelBoundaryLine
        {
            set
            {
                Filter.BorderLine = value;
            }
        }

        public event EventHandler OnDecButClick;

        public event EventHandler OnIncButClick;

        public event EventHandler OnDecButMouseUp;

        public event EventHandler OnIncButMouseUp;

        /// <summary>
        /// Left empty so the base background is not painted. The background colour and image are
        /// applied to _BackPictureBox2 instead.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            switch (ilayoutstyle)
            {
                // FILTER_ONLY only hides the labels, so button visibility and docking stay as an
                // earlier layout left them.
                case LayoutStyleType.FILTER_ONLY:
                    HLabel.Visible = false;
                    VLabel.Visible = false;
                    break;
                case LayoutStyleType.VERTICAL:
                    HLabel.Visible = false;
                    VLabel.Visible = true;
                    IncBut.Visible = true;
                    DecBut.Visible = false;
                    IncBut.Dock = DockStyle.Top;
                    Filter.Dock = DockStyle.Fill;
                    VLabel.Dock = DockStyle.Bottom;
                    break;
                case LayoutStyleType.VERTICAL_INV:
                    HLabel.Visible = false;
                    VLabel.Visible = true;
                    DecBut.Visible = true;
                    IncBut.Visible = false;
                    Filter.Dock = DockStyle.None;
                    Filter.TextVAlign = UpDownTextVAlignType.Center;
                    Filter.TextHAlign = UpDownTextHAlignType.Top;
                    DecBut.Dock = DockStyle.Top;
                    Filter.Dock = DockStyle.Fill;
                    VLabel.Dock = DockStyle.Bottom;
                    break;
                // HORIZONTAL docks IncBut left and DecBut right; HORIZONTAL_INV below swaps the
                // two sides.
                case LayoutStyleType.HORIZONTAL:
                    HLabel.Visible = true;
                    VLabel.Visible = false;
                    IncBut.Visible = true;
                    DecBut.Visible = true;
                    HLabel.Dock = DockStyle.Left;
                    DecBut.Dock = DockStyle.Right;
                    IncBut.Dock = DockStyle.Left;
                    Filter.Dock = DockStyle.Fill;
                    break;
                case LayoutStyleType.HORIZONTAL_INV:
                    HLabel.Visible = true;
                    VLabel.Visible = false;
                    IncBut.Visible = true;
                    DecBut.Visible = true;
                    HLabel.Dock = DockStyle.Left;
                    DecBut.Dock = DockStyle.Left;
                    IncBut.Dock = DockStyle.Right;
                    Filter.Dock = DockStyle.Fill;
                    break;
            }

            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Sizes are recomputed for every layout except FILTER_ONLY before the base handler
            // raises Resize.
            if (ilayoutstyle != LayoutStyleType.FILTER_ONLY)
                ClacControlSize();

            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                //////////////////////////////////////////////////////////////////////
                ThreadUse = false;

                // ThreadUse is cleared before the blink thread object is released, and the child
                // controls are then disposed one by one.
                oCBlinkFlagThreadMethod.Release();
                //////////////////////////////////////////////////////////////////////

                this.HLabel.Dispose();
                this.VLabel.Dispose();

                Filter.Dispose();
                IncBut.Dispose();
                DecBut.Dispose();
            }
            else
            {
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers receive this control as sender and a null EventArgs, so they must not read e.
        /// The lock flag is cleared only after they have run.
        /// </summary>
        void OnDecButClickEvent(object sender, EventArgs e)
        {
            if (OnDecButClick != null)
                OnDecButClick(this, null);

            _UpDownLock = false;
        }

        void OnIncButClickEvent(object sender, EventArgs e)
        {
            if (OnIncButClick != null)
                OnIncButClick(this, null);

            _UpDownLock = false;
        }

        /// <summary>
        /// Release events are passed on with the same sender and null arguments but leave
        /// _UpDownLock untouched.
        /// </summary>
        void OnDecButMouseUpEvent(object sender, EventArgs e)
        {
            if (OnDecButMouseUp != null)
                OnDecButMouseUp(this, null);
        }

        void OnIncButMouseUpEvent(object sender, EventArgs e)
        {
            if (OnIncButMouseUp != null)
                OnIncButMouseUp(this, null);
        }

        bool AppClose;

        /// <summary>
        /// Stores the image as given, without passing it through CBmpROI.GetROI as BackImage does,
        /// and then regenerates.
        /// </summary>
        public void UserNotSupported_SetImage(Image i)
        {
            _BackPictureBox2.UserNotSupportedImage = i;
            _BackPictureBox2.GeneratingControlImage();
        }

        /// <summary>
        /// Both buttons follow the control's Enabled state before the base call raises
        /// EnabledChanged, so subscribers already see the buttons updated.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            IncBut.Enabled = DecBut.Enabled = Enabled;
            base.OnEnabledChanged(e);
        }
    }
}
