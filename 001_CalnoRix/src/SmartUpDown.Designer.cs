using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>Vertical alignment of SmartUpDown's text part</summary>
    public enum UpDownTextVAlignType
    {
        Center
    }

    /// <summary>Horizontal alignment of SmartUpDown's text part</summary>
    public enum UpDownTextHAlignType
    {
        Top
    }

    /// <summary>SmartUpDown.LayoutStyle: where the buttons sit around the text part.</summary>
    public enum LayoutStyleType
    {
        FILTER_ONLY,
        VERTICAL,
        VERTICAL_INV,
        HORIZONTAL,
        HORIZONTAL_INV
    }

    partial class SmartUpDown
    {
        private UpDownBack _BackPictureBox2;
        private UpDownText Filter;
        private UpDownButton IncBut;
        private UpDownButton DecBut;
        private LayoutStyleType ilayoutstyle = LayoutStyleType.HORIZONTAL;

        private int _istep = 1;
        private decimal _fistep;
        private long _imaxvalue = 100;
        private long _iminvalue;
        private decimal _fimaxvalue = 100;
        private decimal _fiminvalue;
        private long _val;
        private decimal _fval;
        private string m_Text = "0";
        private string _FormatString;
        private SpecialFunctionType _iSpecialFunction;
        private int _iSafeInterval = 500;
        private int _iRepeatInterval = 100;
        private string[] _array;
        private SmartButton.RepeatAccelerate[] _RepeatAccelerate;

        /// <summary>Repeats a held button's step: first after SafeInterval, then every RepeatInterval.</summary>
        private Timer m_RepeatTimer;
        private int m_RepeatDirection;

        public SmartUpDown()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _BackPictureBox2 = new UpDownBack();
            Filter = new UpDownText { Dock = DockStyle.Fill, Text = m_Text };
            IncBut = new UpDownButton { Text = "+", Dock = DockStyle.Left };
            DecBut = new UpDownButton { Text = "-", Dock = DockStyle.Right };
            HLabel = new Label { Width = 0, Dock = DockStyle.Left };
            VLabel = new Label { Height = 0, Dock = DockStyle.Bottom, Visible = false };
            m_RepeatTimer = new Timer();
            m_RepeatTimer.Tick += new EventHandler(RepeatTimer_Tick);
            oCBlinkFlagThreadMethod = new CStruct_External.CBlinkFlagThreadClass(500);
            ThreadUse = true;

            IncBut.MouseDown += (s, e) => StartRepeat(1);
            DecBut.MouseDown += (s, e) => StartRepeat(-1);
            IncBut.MouseUp += (s, e) => { StopRepeat(); OnIncButMouseUpEvent(s, e); };
            DecBut.MouseUp += (s, e) => { StopRepeat(); OnDecButMouseUpEvent(s, e); };
            IncBut.Click += new EventHandler(OnIncButClickEvent);
            DecBut.Click += new EventHandler(OnDecButClickEvent);

            // The first added sits in front and is docked last, so the text part fills what the
            // buttons leave; the background box lies behind everything.
            Controls.Add(Filter);
            Controls.Add(IncBut);
            Controls.Add(DecBut);
            Controls.Add(HLabel);
            Controls.Add(VLabel);
            Controls.Add(_BackPictureBox2);
            Size = new Size(150, 40);
        }

        /// <summary>The value as shown in the text part.</summary>
        private string _text
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
                Filter.Text = value;
            }
        }

        /// <summary>Decimal places of decimal values: those of the decimal step.</summary>
        private int _iFloatValue
        {
            get { return (decimal.GetBits(_fistep)[3] >> 16) & 0xFF; }
        }

        /// <summary>Sizes the buttons for the layout style and the background to the control.</summary>
        private void ClacControlSize()
        {
            _BackPictureBox2.Bounds = ClientRectangle;
            switch (ilayoutstyle)
            {
                case LayoutStyleType.HORIZONTAL:
                case LayoutStyleType.HORIZONTAL_INV:
                    IncBut.Width = DecBut.Width = Height;
                    break;
                case LayoutStyleType.VERTICAL:
                case LayoutStyleType.VERTICAL_INV:
                    IncBut.Height = DecBut.Height = VLabel.Height = Height / 3;
                    break;
            }
        }

        /// <summary>
        /// One step up (1) or down (-1): the next string of LabelTextArray, or the decimal or integer
        /// value by its step, kept within its limits.
        /// </summary>
        private void Step(int direction)
        {
            if (_array != null && _array.Length > 0)
            {
                int index = Array.IndexOf(_array, m_Text) + direction;
                _text = _array[Math.Max(0, Math.Min(_array.Length - 1, index))];
            }
            else if (_fistep != 0)
            {
                fValue = Math.Max(_fiminvalue, Math.Min(_fimaxvalue, _fval + direction * _fistep));
            }
            else
            {
                _val = Math.Max(_iminvalue, Math.Min(_imaxvalue, _val + direction * _istep));
                _text = _FormatString != null ? _val.ToString(_FormatString) : _val.ToString();
            }
        }

        private void StartRepeat(int direction)
        {
            _pushstart = true;
            _UpDownLock = true;
            m_RepeatDirection = direction;
            Step(direction);
            if (_iSafeInterval > 0 && _iRepeatInterval > 0)
            {
                m_RepeatTimer.Interval = _iSafeInterval;
                m_RepeatTimer.Start();
            }
        }

        private void StopRepeat()
        {
            _pushstart = false;
            m_RepeatTimer.Stop();
        }

        private void RepeatTimer_Tick(object sender, EventArgs e)
        {
            m_RepeatTimer.Interval = _iRepeatInterval;
            Step(m_RepeatDirection);
        }

        /// <summary>Background of the control: the part of the parent's image under it, or its colour.</summary>
        private class UpDownBack : PictureBox
        {
            public Image UserNotSupportedImage;

            public void GeneratingControlImage()
            {
                Image = UserNotSupportedImage;
            }
        }

        /// <summary>The text part, showing the current value.</summary>
        private class UpDownText : Control
        {
            private Color m_TextColor = Color.Black;
            private Point m_TextLocation = Point.Empty;
            private bool m_BorderLine = true;
            public UpDownTextVAlignType TextVAlign;
            public UpDownTextHAlignType TextHAlign;
            public int TextLabelWidth;
            public int TextLabelHeight;

            public UpDownText()
            {
                BackColor = Color.White;
            }

            public Color TextColor { set { m_TextColor = value; Invalidate(); } }
            /// <summary>Where the text starts; Point.Empty centres it.</summary>
            public Point TextLocation { set { m_TextLocation = value; Invalidate(); } }
            public bool BorderLine { set { m_BorderLine = value; Invalidate(); } }

            protected override void OnTextChanged(EventArgs e)
            {
                base.OnTextChanged(e);
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                SizeF size = e.Graphics.MeasureString(Text, Font);
                PointF at = m_TextLocation.IsEmpty ? new PointF((Width - size.Width) / 2, (Height - size.Height) / 2) : m_TextLocation;
                using (SolidBrush brush = new SolidBrush(m_TextColor))
                    e.Graphics.DrawString(Text, Font, brush, at);
                if (m_BorderLine)
                    using (Pen pen = new Pen(m_TextColor))
                        e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>An up or down button: its up, down or disabled image (or a plain face) and its text.</summary>
        private class UpDownButton : Control
        {
            public Image UpImage;
            public Image DownImage;
            public Image DisableImage;
            public Color TextColor = Color.Black;
            public Color DownTextcolor = Color.White;
            /// <summary>Where the text starts; Point.Empty centres it.</summary>
            public Point TextLocation = Point.Empty;
            public TextVAlignType TextVAlign;
            public TextHAlignType TextHAlign;
            private bool m_Pressed;

            protected override void OnMouseDown(MouseEventArgs e)
            {
                m_Pressed = true;
                Invalidate();
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                m_Pressed = false;
                Invalidate();
                base.OnMouseUp(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Image image = !Enabled ? DisableImage : m_Pressed ? DownImage : UpImage;
                if (image != null)
                    e.Graphics.DrawImage(image, ClientRectangle);
                else
                {
                    e.Graphics.Clear(m_Pressed ? Color.DimGray : Color.Gainsboro);
                    e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
                }
                SizeF size = e.Graphics.MeasureString(Text, Font);
                PointF at = TextLocation.IsEmpty ? new PointF((Width - size.Width) / 2, (Height - size.Height) / 2) : TextLocation;
                using (SolidBrush brush = new SolidBrush(m_Pressed ? DownTextcolor : TextColor))
                    e.Graphics.DrawString(Text, Font, brush, at);
            }
        }
    }
}
