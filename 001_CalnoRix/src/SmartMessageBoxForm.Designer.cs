using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRix
{
    /// <summary>SmartMessageBoxForm drawing mode: the caller's own look, or the default gradient.</summary>
    public enum CustomModeType
    {
        CUSTOM,
        DEFAULT
    }

    partial class SmartMessageBoxForm
    {
        private CustomModeType CustomMode = CustomModeType.DEFAULT;
        /// <summary>The dialog's buttons; each closes it with its own CDialogResult.</summary>
        private readonly Button[] m_Buttons = new Button[3];

        public SmartMessageBoxForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.CMsgBoxIcon = new PictureBox { Location = new Point(12, 44), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.StretchImage };
            this.CtITLTitle1 = new Label { Location = new Point(12, 8), Size = new Size(296, 24), UseMnemonic = false, Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold) };
            this.CtMSG11 = new Label { Location = new Point(72, 44), Size = new Size(236, 64) };
            this.Controls.Add(this.CMsgBoxIcon);
            this.Controls.Add(this.CtITLTitle1);
            this.Controls.Add(this.CtMSG11);

            string[] texts = { "OK", "Cancel", "Retry" };
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                CDialogResult result = (CDialogResult)i;
                m_Buttons[i] = new Button { Text = texts[i], Size = new Size(90, 30), Location = new Point(12 + i * 100, 120) };
                m_Buttons[i].Click += delegate(object sender, EventArgs e)
                {
                    _CtDialogResult = result;
                    this.DialogResult = DialogResult.OK;
                };
                this.Controls.Add(m_Buttons[i]);
            }

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 162);
            this.ControlBox = false;
        }
    }
}
