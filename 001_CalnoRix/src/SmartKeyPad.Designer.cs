using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>Kind of a keypad key: INPUTKEY keys type their value; any other kind is a service key.</summary>
    public enum KEYVALUETYPE
    {
        INPUTKEY
    }

    /// <summary>
    /// Text box that SmartKeyPad can type into (SmartKeyPad.TargetInputObject).
    /// </summary>
    public class SmartTextBox : TextBox
    {
    }

    partial class SmartKeyPad
    {
        // Positions in a key's information array (InitKeyInfo).
        private const int INDEXLeftOffset = 0;
        private const int INDEXTopOffset = 1;
        private const int INDEXKeyValue = 2;
        private const int INDEXKeyText = 3;
        private const int INDEXLayerIDState = 4;
        private const int INDEXTargetObject = 5;
        private const int INDEXTypeKey = 6;
        private const int INDEXUpImage = 7;
        private const int INDEXDownImage = 8;
        private const int INDEXVisibleState = 9;
        private const int INDEXTextVisibleState = 10;
        private const int INDEXShiftKeyState = 11;

        private System.ComponentModel.IContainer components = null;
        private bool m_Opts_TransparetKey;
        private Font m_Opts_KeyTextFont = new Font(FontFamily.GenericSansSerif, 10f);
        private Color m_Opts_KeyTextColor = Color.Black;
        private bool m_Opts_KeyTextVisible = true;
        private int m_Opts_KeyTextLeftOffSet;
        private int m_Opts_KeyTextTopOffSet;
        private Image m_Opts_BackImage;
        private PictureBox m_PictureBox;
        private Control m_Opts_InputTarget;
        /// <summary>1 while the pointer is down on the keypad, 0 after release.</summary>
        private int m_Opts_keyRegionActionState;
        /// <summary>The key last pressed.</summary>
        private object[] oNowTarget;
        private int lastMouseX;
        private int lastMouseY;

        /// <summary>The keys, in the order they were added; painting and hit tests read them here.</summary>
        private readonly List<object[]> ListKeyInfo = new List<object[]>();
        /// <summary>The images every key shares unless it has its own.</summary>
        private Image NonOptsUpImage;
        private Image NonOptsDownImage;

        public SmartKeyPad()
        {
            components = new System.ComponentModel.Container();
            this.Resize += new System.EventHandler(OnResize_BackImage);
        }

        /// <summary>SetKeyInfoAdd adds its keys to the same list.</summary>
        private List<object[]> ListCustomKeyInfo
        {
            get { return ListKeyInfo; }
        }

        /// <summary>keyUpImageCommon sets the shared up image.</summary>
        private Image m_Opts_keyUpImageCommon
        {
            set { NonOptsUpImage = value; }
        }

        /// <summary>keyDownImageCommon sets the shared down image, whose size is each key's hit area.</summary>
        private Image m_Opts_keyDownImageCommon
        {
            set { NonOptsDownImage = value; }
        }

        private Image keyDownImage
        {
            get { return NonOptsDownImage; }
        }

        /// <summary>A key's information, visible and unshifted, its text shown as KeyTextVisible says.</summary>
        private object[] InitKeyInfo(int leftOffset, int topOffset, int keyValue, string keyText, int layerID, object target, KEYVALUETYPE type, Image keyUp, Image keyDown)
        {
            object[] keyInfo = new object[12];
            keyInfo[INDEXLeftOffset] = leftOffset;
            keyInfo[INDEXTopOffset] = topOffset;
            keyInfo[INDEXKeyValue] = keyValue;
            keyInfo[INDEXKeyText] = keyText;
            keyInfo[INDEXLayerIDState] = layerID;
            keyInfo[INDEXTargetObject] = target;
            keyInfo[INDEXTypeKey] = (int)type;
            keyInfo[INDEXUpImage] = keyUp;
            keyInfo[INDEXDownImage] = keyDown;
            keyInfo[INDEXVisibleState] = true;
            keyInfo[INDEXTextVisibleState] = m_Opts_KeyTextVisible;
            keyInfo[INDEXShiftKeyState] = false;
            return keyInfo;
        }
    }
}
