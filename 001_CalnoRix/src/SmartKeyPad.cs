/*
 * Touch keypad control that paints a background image and a list of key records, each an object
 * array read through the INDEX constants for position, value, type, images, text, layer and
 * visibility. Mouse presses and releases are hit-tested against the visible keys and raised as
 * OnKeyButtonDown and OnKeyButtonUp with "INPUT_KEY" or "SERVICE_KEY", the key value and the
 * keypad. LayerChange decides which keys are visible and shifted. A TextBox or SmartTextBox bound
 * through TargetInputObject has its text, selection and focus set by the Lable/Label methods, and
 * its KeyDown is forwarded as OnLabelKeyDown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalnoRix;

namespace CalnoRix
{
    [System.Drawing.ToolboxBitmap(typeof(SmartKeyPad))]
    [Microsoft.CompactFramework.Design.DesktopCompatibleAttribute(true)]
    public partial class SmartKeyPad : System.Windows.Forms.Control
    {
        /// <summary>
        /// Receivers get "INPUT_KEY" when the key's type is KEYVALUETYPE.INPUTKEY and "SERVICE_KEY"
        /// for any other type, then the key's stored value, then this keypad as the sender.
        /// </summary>
        public delegate void KeyEventHandler(string KeySelX_ID, int KeystringValue, object senders);
        public event KeyEventHandler OnKeyButtonDown;
        public event KeyEventHandler OnKeyButtonUp;

        /// <summary>
        /// Raised from InputCo_KeyDown while a TextBox or SmartTextBox is hooked as the input
        /// target. The sender is that text box, not the keypad.
        /// </summary>
        public event KeyPressEventHandler OnLabelKeyDown;
        public class CKeyText
        {
            public CKeyText()
            {
                
            }
        }
        //--code------------------------------------------------------------------------------
        public bool TransparentKeyImage
        {
            set
            {
                m_Opts_TransparetKey = value;
            }
        }

        public Image keyUpImageCommon
        {
            set
            {
                m_Opts_keyUpImageCommon = value;
            }
        }
        public Image keyDownImageCommon
        {
            set
            {
                m_Opts_keyDownImageCommon = value;
            }
        }
        /// <summary>
        /// This setter and the others that only store an option do not call Invalidate, so the
        /// change appears at the keypad's next repaint. OnPaint reads the font, the color and both
        /// text offsets.
        /// </summary>
        public Font KeyTextFont
        {
            set
            {
                m_Opts_KeyTextFont = value;
            }
        }
        public Color KeyTextColor
        {
            set
            {
                m_Opts_KeyTextColor = value;
            }
        }
        public bool KeyTextVisible
        {
            set
            {
                m_Opts_KeyTextVisible = value;
            }
        }
        public int KeyTextLeftOffset
        {
            set
            {
                // OnPaint subtracts this from each key's left edge before centering the text, so
                // an offset of 4 moves every label 4 pixels to the left. KeyTextTopOffset does the
                // same upward.
                m_Opts_KeyTextLeftOffSet = value;
            }
        }
        public int KeyTextTopOffset
        {
            set
            {
                m_Opts_KeyTextTopOffSet = value;
            }
        }
        
        public Image KeyPadBackImage
        {
            set
            {
                // The control only grows to fit the image and never shrinks: a 100 x 50 keypad
                // given a 120 x 40 image becomes 120 x 50. A null image throws here when its Width
                // is read.
                if (this.Width < value.Width) { this.Width = value.Width; }
                if (this.Height < value.Height) { this.Height = value.Height; }
                m_Opts_BackImage = value;
            }
        }
        public bool InitVisible
        {
            set
            {
                this.Visible = value;
            }
        }
        
        public PictureBox BackPictureBox
        {
            set
            {
                // Each set adds another Resize handler to the given box, so setting the same box
                // twice runs OnBorderRect_Resize twice per resize. The keypad takes the box's
                // location now and its client size on the box's next resize.
                this.m_PictureBox = value;
                this.m_PictureBox.Resize += new System.EventHandler(OnBorderRect_Resize);
                this.Location = m_PictureBox.Location;
                this.BackColor = Color.Transparent;

            }
        }


        public SmartInnerForm BackPictureBox1
        {
            set
            {
                SmartInnerForm innerForms = value;
                // Only adds the keypad to the form's Controls; no reference to the form is kept.
                innerForms.Controls.Add(this);
            }
        }

        public SmartGroupBox BackPictureBox2
        {
            set
            {
                SmartGroupBox smartGroupBoxs = value;
                smartGroupBoxs.Controls.Add(this);
            }
        }
        /// <summary>
        /// Setting a target rewrites its text through LableSetTextChange, which keeps the selection
        /// and moves focus to it. The previous target's KeyDown handler is removed first, so each
        /// key raises OnLabelKeyDown once, from the current target only.
        /// </summary>
        public Control TargetInputObject
        {
            set
            {
                if (m_Opts_InputTarget != null) m_Opts_InputTarget.KeyDown -= new System.Windows.Forms.KeyEventHandler(InputCo_KeyDown);
                m_Opts_InputTarget = value;
                // The target's Text is read before the type checks, so a null value throws here.
                // Any other control type becomes the target without the KeyDown hook, and the
                // Lable/Label methods do nothing for it.
                this.LableSetTextChange(m_Opts_InputTarget.Text);

                // The match is on the exact runtime type name, so a class derived from TextBox
                // gets no selection sync or KeyDown hook here. LableSetTextChange still handles
                // such a class through its is TextBox test.
                if (value.GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    TextBox textBoxs = (TextBox)value;
                    this.LabelSelect(textBoxs.SelectionStart, textBoxs.SelectionLength);
                    textBoxs.KeyDown += new System.Windows.Forms.KeyEventHandler(InputCo_KeyDown);
                }
                if (value.GetType().ToString() == "CalnoRix.SmartTextBox")
                {
                    SmartTextBox textBoxs = (SmartTextBox)value;
                    this.LabelSelect(textBoxs.SelectionStart, textBoxs.SelectionLength);
                    textBoxs.KeyDown += new System.Windows.Forms.KeyEventHandler(InputCo_KeyDown);
                }
            }
        }


        #region Deletage : Dispose

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Deletage : Custom(User Custom)

        //--------------------------------------------------------------------------------User Custom

        /// <summary>
        /// 지정한 좌표의 키패드 버튼 리스트에 추가 한다
        /// </summary>
        /// <param name="LeftOffset">좌표 X</param>
        /// <param name="TopOffset">좌표 Y</param>
        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, object targetObject)
        {
            // Every SetKeyInfoAdd overload builds the record through InitKeyInfo with type
            // KEYVALUETYPE.INPUTKEY and adds it to ListCustomKeyInfo. Overloads without a value
            // use 1, those without text use an empty string, and those without images pass null
            // for both.
            object[] OBJECT1 = InitKeyInfo(LeftOffset, TopOffset, 1, "", 1, targetObject, KEYVALUETYPE.INPUTKEY, null, null);
            ListCustomKeyInfo.Add(OBJECT1);
        }
        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, int keyValue, object targetObject)
        {
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, keyValue, "", 1, targetObject, KEYVALUETYPE.INPUTKEY, null, null);
            ListCustomKeyInfo.Add(oKeyInfo);
        }
        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, string keyText, object targetObject)
        {
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, 1, keyText, 1, targetObject, KEYVALUETYPE.INPUTKEY, null, null);
            ListCustomKeyInfo.Add(oKeyInfo);
        }

        /// <summary>
        /// 지정한 좌표와 텍스트박스, 키버튼 정보 설정으로 키패드 버튼 리스트에 추가 한다
        /// </summary>
        /// <param name="LeftOffset">좌표 X</param>
        /// <param name="TopOffset">좌표 Y</param>
        /// <param name="keyText">키패드 버튼의 출력 텍스트</param>
        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, int keyValue, string keyText, object targetObject)
        {
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, keyValue, keyText, 1, targetObject, KEYVALUETYPE.INPUTKEY, null, null);
            ListCustomKeyInfo.Add(oKeyInfo);
        }

        /// <summary>
        /// 지정한 좌표와 텍스트박스, 키버튼 정보 설정으로 키패드 버튼 리스트에 추가 한다
        /// </summary>
        /// <param name="LeftOffset">좌표 X</param>
        /// <param name="TopOffset">좌표 Y</param>
        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, Image keyUp, Image keyDown, object targetObject)
        {
            // OnPaint draws a record's own up image only when both its up and down images are
            // non-null, so passing just one leaves the key on NonOptsUpImage.
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, 1, "", 1, targetObject, KEYVALUETYPE.INPUTKEY, keyUp, keyDown);
            ListCustomKeyInfo.Add(oKeyInfo);
        }

        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, int keyValue, Image keyUp, Image keyDown, object targetObject)
        {
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, keyValue, "", 1, targetObject, KEYVALUETYPE.INPUTKEY, keyUp, keyDown);
            ListCustomKeyInfo.Add(oKeyInfo);
        }

        /// <summary>
        /// 지정한 좌표와 텍스트박스, 키버튼 정보 설정으로 키패드 버튼 리스트에 추가 한다
        /// </summary>
        /// <param name="LeftOffset">좌표 X</param>
        /// <param name="TopOffset">좌표 Y</param>
        /// <param name="keyText">키패드 버튼의 출력 텍스트</param>
        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, Image keyUp, Image keyDown, string keyText, object targetObject)
        {
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, 1, keyText, 1, targetObject, KEYVALUETYPE.INPUTKEY, keyUp, keyDown);
            ListCustomKeyInfo.Add(oKeyInfo);
        }


        public void SetKeyInfoAdd(int LeftOffset, int TopOffset, int keyValue, Image keyUp, Image keyDown, string keyText, object targetObject)
        {
            object[] oKeyInfo = InitKeyInfo(LeftOffset, TopOffset, keyValue, keyText, 1, targetObject, KEYVALUETYPE.INPUTKEY, keyUp, keyDown);
            ListCustomKeyInfo.Add(oKeyInfo);
        }
        /// <summary>
        /// [USER FUNCTION] 버튼 이미지 셋업 관련
        /// </summary>
        /// <param name="UpImage"></param>
        public void UserNotSupported_SetImage(Image UpImage)
        {
            // Both fallback images get the same picture. OnPaint uses NonOptsUpImage for keys
            // without their own image pair, and for every key it supplies the width and height
            // that center the text.
            NonOptsUpImage = UpImage;
            NonOptsDownImage = UpImage;
        }

        #endregion




        #region Deletage : Create

        //--------------------------------------------------------------------------------OnPaint(그리기 함수)
        /// <summary>
        /// OnPaint 이벤트 오버라이드 구현
        /// </summary>
        /// <param name="e">이벤트 매개변수</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is drawn unscaled at the origin, and a null background makes
            // DrawImage throw. Keys are then drawn in list order, so a later key covers an earlier
            // one where they overlap.
            e.Graphics.DrawImage(m_Opts_BackImage, 0, 0);

            foreach (object[] oKeyInfo in ListKeyInfo)
            {
                SizeF size = e.Graphics.MeasureString(oKeyInfo[INDEXKeyText].ToString(), m_Opts_KeyTextFont);
                // Text is centered on the fallback image's size, not on the key's own image, after
                // shifting by the text offsets. Example: key left 10, offset 0, fallback width 60,
                // text 21.6 wide (cast to 21) gives x = 10 + (60 - 21) / 2 = 10 + 19 = 29, with
                // integer division dropping the half.
                int x = ((int)oKeyInfo[INDEXLeftOffset] - m_Opts_KeyTextLeftOffSet) + (NonOptsUpImage.Width - (int)size.Width) / 2;
                int y = ((int)oKeyInfo[INDEXTopOffset] - m_Opts_KeyTextTopOffSet) + (NonOptsUpImage.Height - (int)size.Height) / 2;

                if ((bool)oKeyInfo[INDEXVisibleState] == true)
                {
                    //------버튼 이미지 리소스로 그림
                    if ((int)oKeyInfo[INDEXTypeKey] == (int)KEYVALUETYPE.INPUTKEY)
                    {
                        // Custom images are used only when both are set, and only the up image is
                        // ever drawn here. Keys of other types always get NonOptsUpImage.
                        if ((oKeyInfo[INDEXDownImage] == null) || (oKeyInfo[INDEXUpImage] == null))
                        {
                            e.Graphics.DrawImage(NonOptsUpImage, (int)oKeyInfo[INDEXLeftOffset], (int)oKeyInfo[INDEXTopOffset]);
                        }
                        else
                        {
                            e.Graphics.DrawImage((Image)oKeyInfo[INDEXUpImage], (int)oKeyInfo[INDEXLeftOffset], (int)oKeyInfo[INDEXTopOffset]);
                        }
                    }
                    else
                    {
                        e.Graphics.DrawImage(NonOptsUpImage, (int)oKeyInfo[INDEXLeftOffset], (int)oKeyInfo[INDEXTopOffset]);
                    }
                    // Text needs both the key's visible flag and its text flag set. A new brush is
                    // made and disposed for each labelled key.
                    if ((bool)oKeyInfo[INDEXTextVisibleState] == true)
                    {
                        //------버튼 글자로 그림
                        using (SolidBrush brush = new SolidBrush(m_Opts_KeyTextColor))
                            e.Graphics.DrawString(oKeyInfo[INDEXKeyText].ToString(), m_Opts_KeyTextFont, brush, x, y);
                    }
                }
            }

            //---이벤트 메시지 전달
            PaintEventArgs ea = e;
            base.OnPaint(ea);
        }

        /// <summary>
        /// 부모 컨트롤 배경 그리기, 부모 윈도우
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            PaintEventArgs ea = e;
            base.OnPaintBackground(ea);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }


        //BorderRect : 사이즈가 변경되면 발생하는 이벤트 프로시저
        void OnBorderRect_Resize(object sender, System.EventArgs e)
        {
            this.Invalidate();

            this.Top = m_PictureBox.Top;
            this.Left = m_PictureBox.Left;

            // 가둬진 컨테이너 크기에 맞춤
            Rectangle RECT = m_PictureBox.ClientRectangle;
            // Top and Left are set from the box first. SetBounds then uses the box's
            // ClientRectangle, whose Left and Top are 0, so the keypad ends at 0,0 in its parent
            // with the box's client width and height.
            this.SetBounds(RECT.Left, RECT.Top, RECT.Width, RECT.Height);
        }

        //KeyPad : 사이즈가 변경되면 발생하는 이벤트 프로시저
        void OnResize_BackImage(object sender, System.EventArgs e)
        {
        }
        #endregion


        #region Deletage : Event

        //--------------------------------------------------------------------------------Mouse Event
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The press picks at most one key: oNowTarget is cleared, then every visible key is
            // tested, and a later matching key in ListKeyInfo replaces an earlier one.
            m_Opts_keyRegionActionState = 1;

            int mouseX = e.X;
            int mouseY = e.Y;
            this.oNowTarget = null;

            //영역 가운데 클릭햇을 때
            foreach (object[] oKeyInfo in ListKeyInfo)
            {
                //------포인터 X,Y 좌표 겟트
                if ((bool)oKeyInfo[INDEXVisibleState] == true)
                {
                    int keyControlLeftOffset = (int)oKeyInfo[INDEXLeftOffset];
                    int keyControlTopOffset = (int)oKeyInfo[INDEXTopOffset];
                    // The hit box is the key's left/top plus keyDownImage's size, and the
                    // comparisons are strict. For a key at 10,10 with a 60 x 40 image, a press
                    // counts when 10 < x < 70 and 10 < y < 50, so a press exactly on an edge
                    // misses.
                    int keyControlRightOffset = (int)oKeyInfo[INDEXLeftOffset] + keyDownImage.Width;
                    int keyControlBottomOffset = (int)oKeyInfo[INDEXTopOffset] + keyDownImage.Height;

                    if ((keyControlLeftOffset < mouseX) && (mouseX < keyControlRightOffset) &&
                        (keyControlTopOffset < mouseY) && (mouseY < keyControlBottomOffset))
                    {
                        this.oNowTarget = oKeyInfo;
                    }
                }
            }


            // OnKeyButtonDown fires at most once, and only when a key was hit and a handler is
            // attached. The press point is kept in lastMouseX/lastMouseY either way.
            if (this.oNowTarget != null && this.OnKeyButtonDown != null)
                this.OnKeyButtonDown((int)oNowTarget[INDEXTypeKey] == (int)KEYVALUETYPE.INPUTKEY ? "INPUT_KEY" : "SERVICE_KEY", (int)oNowTarget[INDEXKeyValue], this);

            this.lastMouseX = mouseX;
            this.lastMouseY = mouseY;

            this.Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The release is tested on its own and does not look at oNowTarget. Every visible key
            // under the release point raises OnKeyButtonUp, so overlapping keys each raise one,
            // and a press on one key released over another reports the second.
            m_Opts_keyRegionActionState = 0;

            int mouseX = e.X;
            int mouseY = e.Y;

            //영역 가운데 클릭햇을 때
            foreach (object[] oKeyInfo in ListKeyInfo)
            {
                //------포인터 X,Y 좌표 겟트
                if ((bool)oKeyInfo[INDEXVisibleState] == true)
                {
                    int keyControlLeftOffset = (int)oKeyInfo[INDEXLeftOffset];
                    int keyControlTopOffset = (int)oKeyInfo[INDEXTopOffset];
                    int keyControlRightOffset = (int)oKeyInfo[INDEXLeftOffset] + keyDownImage.Width;
                    int keyControlBottomOffset = (int)oKeyInfo[INDEXTopOffset] + keyDownImage.Height;

                    if ((keyControlLeftOffset < mouseX) && (mouseX < keyControlRightOffset) &&
                        (keyControlTopOffset < mouseY) && (mouseY < keyControlBottomOffset))
                    {
                        if ((bool)oKeyInfo[INDEXVisibleState] == true)
                        {
                            string KeyID = "SERVICE_KEY";
                            int value = (int)oKeyInfo[INDEXKeyValue];

                            //키값 형식에 따라서..(INPUT or FUNCTION)...;
                            if ((int)oKeyInfo[INDEXTypeKey] == (int)KEYVALUETYPE.INPUTKEY)
                            {
                                KeyID = "INPUT_KEY";
                            }

                            if (this.OnKeyButtonUp != null) this.OnKeyButtonUp(KeyID, value, this);
                        }
                    }
                }
            }
            this.Invalidate();
        }
        //-- 기타 함수 ------------------------------------------------------------------
        public void LayerChange(int LayerID)
        {
            // All keys are first hidden and unshifted, so a layer ID that matches no key leaves
            // the keypad blank.
            foreach (object[] oKeyInfo in ListKeyInfo)
            {
                oKeyInfo[INDEXVisibleState] = false;
                oKeyInfo[INDEXShiftKeyState] = false;
            }

            // Layers 0 and 1 show only their own keys. Any other ID also shows the keys of layer
            // ID - 2 and marks those as shifted: LayerChange(3) shows layers 3 and 1 with the
            // layer 1 keys shifted, and LayerChange(2) shows layers 2 and 0.
            if ((LayerID == 0) || (LayerID == 1))
            {
                foreach (object[] oKeyInfo in ListKeyInfo)
                {
                    if ((int)oKeyInfo[INDEXLayerIDState] == LayerID)
                    {
                        oKeyInfo[INDEXVisibleState] = true;
                    }
                }
            }
            else
            {
                foreach (object[] oKeyInfo in ListKeyInfo)
                {
                    if (((int)oKeyInfo[INDEXLayerIDState] == LayerID) ||
                        ((int)oKeyInfo[INDEXLayerIDState] == LayerID - 2))
                    {
                        oKeyInfo[INDEXVisibleState] = true;
                        
                        if ((int)oKeyInfo[INDEXLayerIDState]==LayerID - 2)
                        {
                            oKeyInfo[INDEXShiftKeyState] = true;
                        }
                    }
                }
            }

            this.Invalidate();
        }
        public void KeyInput(object obj)
        {
            // Every call throws, with obj.ToString() in the message. A null obj throws
            // NullReferenceException from that call instead.
            throw new Exception("(SmartKeyPad) KeyInput, 지원하지 않는 컨트롤입니다." + obj.ToString());
        }
        public void LableClear()
        {
            // Moves the caret to the start with no selection and focuses the target, leaving the
            // text unchanged. Nothing happens when there is no target or when it is neither a
            // TextBox nor a SmartTextBox.
            if (m_Opts_InputTarget != null)
            {
                if (m_Opts_InputTarget is TextBox)
                {
                    //텍스트 박스
                    TextBox input1 = (TextBox)m_Opts_InputTarget;
                    input1.SelectionStart = 0;
                    input1.SelectionLength = 0;
                    input1.Focus();
                }
                else if (m_Opts_InputTarget is SmartTextBox)
                {
                    //제트박스텍스트박스이다!!!!!!
                    SmartTextBox input2 = (SmartTextBox)m_Opts_InputTarget;
                    input2.SelectionStart = 0;
                    input2.SelectionLength = 0;
                    input2.Focus();
                }
            }
        }
        public void LableSetTextChange(string text)
        {
            if (m_Opts_InputTarget != null)
            {
                if (m_Opts_InputTarget is TextBox)
                {
                    //텍스트 박스
                    TextBox input1 = (TextBox)m_Opts_InputTarget;
                    // The selection is saved before Text is replaced and restored afterwards. The
                    // "" + text step turns a null text into an empty string.
                    int selectionStart = input1.SelectionStart;
                    int selectionLength = input1.SelectionLength;
                    input1.Text = "" + text;
                    // If restoring the old selection throws, the caret goes to the start instead.
                    // The SmartTextBox branch below has no such fallback, so an exception there
                    // reaches the caller.
                    try
                    {
                        input1.SelectionStart = selectionStart;
                        input1.SelectionLength = selectionLength;
                    }
                    catch
                    {
                        input1.SelectionStart = 0;
                        input1.SelectionLength = 0;
                    }
                    input1.Focus();
                }
                else if (m_Opts_InputTarget is SmartTextBox)
                {
                    //제트박스텍스트박스이다!!!!!!
                    SmartTextBox input2 = (SmartTextBox)m_Opts_InputTarget;
                    int selectionStart = input2.SelectionStart;
                    int selectionLength = input2.SelectionLength;
                    input2.Text = "" + text;
                    input2.SelectionStart = selectionStart;
                    input2.SelectionLength = selectionLength;
                    input2.Focus();
                }
            }
        }
        public void LabelSelect(int start, int len)
        {
            // Applies the range as given and focuses the target. No clamping is done here, so the
            // text box's own property rules decide what happens out of range.
            if (m_Opts_InputTarget != null)
            {
                if (m_Opts_InputTarget is TextBox)
                {
                    //텍스트 박스
                    TextBox input1 = (TextBox)m_Opts_InputTarget;
                    input1.SelectionStart = start;
                    input1.SelectionLength = len;
                    input1.Focus();
                }
                else if (m_Opts_InputTarget is SmartTextBox)
                {
                    //제트박스텍스트박스이다!!!!!!
                    SmartTextBox input2 = (SmartTextBox)m_Opts_InputTarget;
                    input2.SelectionStart = start;
                    input2.SelectionLength = len;
                    input2.Focus();
                }
            }
        }

        private void InputCo_KeyDown(object sender, KeyEventArgs e)
        {
            // e.KeyValue is the key code, not the typed character. The A key therefore gives 'A'
            // (65) with or without Shift, and keys such as Enter pass their code as a char.
            if (OnLabelKeyDown != null) OnLabelKeyDown(sender, new KeyPressEventArgs((char)e.KeyValue));
        }
        #endregion
    }

}
