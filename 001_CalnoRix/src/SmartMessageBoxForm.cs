using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    public partial class SmartMessageBoxForm : Form
    {
        System.Windows.Forms.PictureBox CMsgBoxIcon;

        System.Windows.Forms.Label CtITLTitle1;
        System.Windows.Forms.Label CtMSG11;

        /// <summary>
        /// Meaningful only after ShowDialog returns.
        /// </summary>
        public CDialogResult CtDialogResult { get { return _CtDialogResult; } }
        CDialogResult _CtDialogResult;
        bool _GradientErrorShown;

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                this.CMsgBoxIcon.Dispose();
                this.CtITLTitle1.Dispose();
                this.CtMSG11.Dispose();

            }
            else
            {
            }

            base.Dispose(disposing);
        }

        public void SetCaptionFont(Font font)
        {
            this.CtITLTitle1.Font = font;
        }

        public void SetMessageFont(Font font)
        {
            this.CtMSG11.Font = font;
        }

        public void SetButtonFont(Font font)
        {
        }

        /// <summary>
        /// Packs a GradientFill request for the host API. Does nothing when not running on Windows
        /// CE.
        /// </summary>
        protected void GradientFill(IntPtr hdc, int x, int y, int cx, int cy, Color StartColor, Color EndColor, GradientFillMode type)
        {
            if (bf_dll.IsWince())
            {
                CStruct.GradientFill_Struct gradientFill = new CStruct.GradientFill_Struct();
                //Step 18: hdc, --> \057\057Specifies a handle to the device context on which the gradient is to be interpolated. 
                gradientFill.hdc = hdc;
                // Step 19: Create Uni_Array; --> \057\057Specifies an array of variable that contain the vertices for the gradient rectangle.  
                CStruct.Uni_Struct origin;
                //Step 20: strub_x[0].cx 18에서부터 다시 재계산 --> \057\057Specifies the horizontal offset of the upper-left vertex of the rectangle. 
                origin.cx = x;
                //Step 21: strub_x[0].cy 18에서부터 다시 재계산 --> \057\057Specifies the vertical offset of the upper-left vertex of the rectangle.  
                origin.cy = y;
                CStruct.Uni_Rect_Struct rect;
                //Step 24: left= 0; strub_x[1].left 23까지 재계산 --> \057\057Specifies the horizontal offset of the upper-left vertex of the rectangle.  
                rect.left = 0;
                //Step 21: top = 0; strub_x[0].top --> \057\057Specifies the vertical offset of the upper-left vertex of the rectangle.  
                rect.top = 0;
                rect.right = cx;
                rect.bottom = cy;
                
                // Step 25: 요기는 일단 고정시행--> \057\057Specifies the type of vertices in the array.  
                rect.alpha0 = 0xFF000000;
                // Each 8-bit channel is shifted left 16 bits, so R = 0x80 gives 0x800000.
                rect.red0 = (uint)(StartColor.R <<16);
                rect.green0 = (uint)(StartColor.G <<16);
                rect.blue0 = (uint)(StartColor.B <<16);
                
                rect.alpha1 = 0xFF000000;
                rect.red1 = (uint)(EndColor.R << 16);
                rect.green1 = (uint)(EndColor.G << 16);
                rect.blue1 = (uint)(EndColor.B << 16);


                // Step 26: Specifies an array of CStruct.GRADIENT_RECT or CStruct.GRADIENT_TRIANGLE structures that index the vertex array 
                CStruct.GRADIENT_RECT gradientRect;
                //Step 27: 0, strub_x[1] 0, 1  --> \057\057Specifies the vertex array, which contains and defines CStruct.Uni_Rect_Struct values.  
                gradientRect.UpperLeft = 0;
                // Indices 0 and 1 pick the two vertices. With nVertex 2 and nMesh 1 below, this
                // describes one rectangle.
                gradientRect.LowerRight = 1;
                //Step 28: strub_x 길이 2 --> \057\057Specifies the number of vertices in the vertex array. 
                gradientFill.nVertex = 2; 
                //Step 29: strub_xyz 길이 1 --> \057\057Specifies the number of gradient rectangles or triangles in the gradient mesh.  
                gradientFill.nMesh = 1; 
                //Step 30: Direction --> \057\057Specifies the direction of the gradient. 
                if (type == GradientFillMode.aHorizontal)
                    gradientFill.ulMode = 0x00000000;
                else if (type == GradientFillMode.Vertical)
                    gradientFill.ulMode = 0x00000001;
                else if (type == GradientFillMode.cHorizontal)
                    gradientFill.ulMode = 0x00000100;
                else if (type == GradientFillMode.eVertical)
                    gradientFill.ulMode = 0x00000101;

                // Parameters are added with indices 0 to 3 in order, and each index fixes its
                // position in the packed call.
                CDataValue2Marshal dv2m = new CDataValue2Marshal(CDataValue2Marshal.FuncName.GradientFill);
                dv2m.DataMarshalList.Add(
                CDataValue2Marshal.DataAttrMarshal(gradientFill, CDataValue2Marshal.DataAttr.BasicStruct, 0));
                dv2m.DataMarshalList.Add(
                CDataValue2Marshal.DataAttrMarshal(origin, CDataValue2Marshal.DataAttr.BasicStruct, 1));
                dv2m.DataMarshalList.Add(
                CDataValue2Marshal.DataAttrMarshal(rect, CDataValue2Marshal.DataAttr.BasicStruct, 2));
                dv2m.DataMarshalList.Add(
                CDataValue2Marshal.DataAttrMarshal(gradientRect, CDataValue2Marshal.DataAttr.BasicStruct, 3));
                
                bf_dll.OALPC_L_CallAPI(dv2m.Pack());
            }
        }

        public void SetImageICON(Image btn)
        {
            this.CMsgBoxIcon.Image = btn;
        }

        /// <summary>
        /// Question and Warning reuse the Exclamation image. In Windows Forms, Warning has the same
        /// value as Exclamation, so it takes the first branch. Error and other values leave the
        /// image unchanged.
        /// </summary>
        public void SetMsgBoxIcon(MessageBoxIcon i)
        {
            if (i == MessageBoxIcon.Exclamation)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.PribeVio_Exclamation;
            else if (i == MessageBoxIcon.Information)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.PribeVio_Information;
            else if (i == MessageBoxIcon.Question)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.PribeVio_Exclamation;
            else if (i == MessageBoxIcon.Warning)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.PribeVio_Exclamation;
        }

        public void SetMsgBoxIcon_Ex(MessageBoxIcon i)
        {
            // Values not listed, such as None, leave the current image unchanged.
            if (i == MessageBoxIcon.Exclamation)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.Muras2_speaker_3d;
            else if (i == MessageBoxIcon.Information)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.Muras2_info_3d;
            else if (i == MessageBoxIcon.Question)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.Muras2_question_3d;
            else if (i == MessageBoxIcon.Error)
                CMsgBoxIcon.Image = global::CalnoRix.Properties.Resources.Muras2_error_3d;
        }

        public void SetMessageText(string Text)
        {
            CtMSG11.Text = Text;
        }

        public void SetCpationText(string Text)
        {
            CtITLTitle1.Text = Text;
        }
        public void SetBut1Text(string Text)
        {
            m_Buttons[0].Text = Text;
        }

        public void SetBut2Text(string Text)
        {
            m_Buttons[1].Text = Text;
        }

        public void SetBut3Text(string Text)
        {
            m_Buttons[2].Text = Text;
        }

        public void SetButCnt(int Cnt)
        {
            for (int i = 0; i < m_Buttons.Length; i++)
                m_Buttons[i].Visible = i < Cnt;
        }

        public void SetCustomMode(bool value)
        {
            if (value == true)
            {
                CustomMode = CustomModeType.CUSTOM;
            }
            else
            {
                CustomMode = CustomModeType.DEFAULT;
            }
        }

        public void SetMsgBoxButtonMode(MessageBoxButtons buttons)
        {
        }

        public void SetThemeColor(THEMECOLOR themeColor)
        {
        }

        /// <summary>
        /// OnPaintBackground resizes the form to the working area on Windows CE, so this size lasts
        /// only until the next background paint.
        /// </summary>
        public void SetSize(int W, int H)
        {
            Width = W;
            Height = H;
        }

        /// <summary>
        /// On Windows CE the host paints a vertical Indigo to MediumPurple gradient over the whole
        /// form. Elsewhere nothing is painted, because the base method is not called.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (bf_dll.IsWince())
            {
                try
                {
                    CDataValue2Marshal dv2m = new CDataValue2Marshal(CDataValue2Marshal.FuncName.GradientFill);

                    Width = Screen.PrimaryScreen.WorkingArea.Width;
                    Height = Screen.PrimaryScreen.WorkingArea.Height ;

                    Rectangle r1 = new Rectangle(0, 0, Width,
                      Height);
                    dv2m.DataMarshalList.Add(
                      CDataValue2Marshal.DataAttrMarshal(e.Graphics.GetHdc(), CDataValue2Marshal.DataAttr.BasicStruct,
                                                         0));
                    dv2m.DataMarshalList.Add(
                      CDataValue2Marshal.DataAttrMarshal(r1, CDataValue2Marshal.DataAttr.BasicStruct, 1));
                    dv2m.DataMarshalList.Add(
                      CDataValue2Marshal.DataAttrMarshal(CColorConverter.DrawingColorToUintColor(Color.Indigo),
                                                         CDataValue2Marshal.DataAttr.Color, 2));
                    dv2m.DataMarshalList.Add(
                      CDataValue2Marshal.DataAttrMarshal(
                        CColorConverter.DrawingColorToUintColor(Color.MediumPurple),
                        CDataValue2Marshal.DataAttr.Color, 3));
                    dv2m.DataMarshalList.Add(
                      CDataValue2Marshal.DataAttrMarshal((int)GradientFillMode.Vertical,
                                                         CDataValue2Marshal.DataAttr.BasicStruct, 4));


                    bf_dll.OALPC_L_CallAPI(dv2m.Pack());
                }
                catch (Exception ex)
                {


                    // Errors are shown in a message box, once, instead of escaping the paint handler.
                    if (!_GradientErrorShown)
                    {
                        _GradientErrorShown = true;
                        MessageBox.Show(ex.Message);
                    }
                }
                finally
                {
                    e.Graphics.ReleaseHdc();
                }
            }
        }
    }
}
