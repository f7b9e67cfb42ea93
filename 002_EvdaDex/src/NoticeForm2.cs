/*
 * Shows a borderless notice image with a picture box acting as an OK button: pressing it swaps in
 * the pressed image, and releasing it restores the normal image and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvdaDex
{
    public partial class NoticeForm2 : Form
    {

        public NoticeForm2()
        {
            InitializeComponent();
        }

        #region form event

        private void NoticeForm2_Load(object sender, EventArgs e)
        {

        }

        private void butExit_MouseDown(object sender, MouseEventArgs e)
        {
            butExit.Image = EvdaDex.Properties.Resources.확인버튼_on;
        }

        private void butExit_MouseUp(object sender, MouseEventArgs e)
        {
            butExit.Image = EvdaDex.Properties.Resources.확인버튼_off;
            // Any mouse button's release closes the form, which the designer gives no border or
            // control box of its own.
            this.Close();
        }

        #endregion
    }
}
