/*
 * Shows a borderless notice dialog with two picture-box toggles, a start button, an exit button
 * and two web links, and passes the user's choice to its caller through DialogResult. The toggles
 * flip m_bChkDevEnv and m_bChkCalnoRixInstall, and NoticeForm_Load sets both to true to match
 * their initial checked images. butOk_MouseUp then maps the four combinations of these flags to
 * Yes, OK, Cancel or None. InitializeComponent builds the layout partly through the static helpers
 * at the end, each of which casts its object arguments and sets one property, adds one handler or
 * looks up one string.
 */
namespace EvdaDex
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using EvdaDex.Properties;

    public class NoticeForm : Form
    {
        private IContainer components;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox butNo;
        private PictureBox butCalnoRixInstall;
        private PictureBox butDevEnvSetting;
        private PictureBox butStartSetup;
        private LinkLabel linkLabel1;
        /// <summary>
        /// Read only by butOk_MouseUp, where any value other than 1 shows NoticeForm2 first; it
        /// starts at 0.
        /// </summary>
        private int m_iSetUpTargetDevice;
        /// <summary>
        /// Mirrors the butDevEnvSetting toggle: true pairs with the _2_Check image, false with
        /// _2_UnCheck.
        /// </summary>
        private bool m_bChkDevEnv;
        /// <summary>
        /// Mirrors the butCalnoRixInstall toggle with the same image pairing as m_bChkDevEnv.
        /// </summary>
        private bool m_bChkCalnoRixInstall;

        public NoticeForm()
        {
            // Both toggles already show the checked image here, but their flags stay false until
            // NoticeForm_Load runs.
            InitializeComponent();
            // The link's text comes from the hidden strings, so it can be empty and zero-sized; Mono then
            // leaves pictureBox3 in front of the buttons. Restacking keeps the designer's order.
            this.linkLabel1.BringToFront();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the disposing path; the base call runs either way.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added first sit in front. pictureBox3 is added last, so it is the full
        /// background at 864 by 625, the same as ClientSize. Change the add order and it covers the
        /// buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NoticeForm));
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.butNo = new PictureBox();
            this.butCalnoRixInstall = new PictureBox();
            this.butDevEnvSetting = new PictureBox();
            this.butStartSetup = new PictureBox();
            this.linkLabel1 = new LinkLabel();
            ((ISupportInitialize) this.pictureBox3).BeginInit();
            ((ISupportInitialize) this.pictureBox2).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            ((ISupportInitialize) this.butNo).BeginInit();
            ((ISupportInitialize) this.butCalnoRixInstall).BeginInit();
            ((ISupportInitialize) this.butDevEnvSetting).BeginInit();
            ((ISupportInitialize) this.butStartSetup).BeginInit();
            this.SuspendLayout();

            this.pictureBox3.Image = (Image) GetResourceObject(resources, GetString(11794));
            this.pictureBox3.Location = new Point(0, 0);
            this.pictureBox3.Margin = new Padding(0);
            this.pictureBox3.Name = "pictureBox3";
            SetControlSize(this.pictureBox3, new Size(864, 625));
            this.pictureBox3.TabIndex = 20;
            SetPictureTabStop(this.pictureBox3, false);

            this.pictureBox2.Image = (Image) GetResourceObject(resources, GetString(11858));
            this.pictureBox2.Location = new Point(103, 521);
            SetControlName(this.pictureBox2, GetString(11896));
            this.pictureBox2.Size = new Size(236, 21);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 22;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.MouseLeave += new EventHandler(this.pictureBox2_MouseLeave);
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            this.pictureBox2.MouseHover += new EventHandler(this.pictureBox2_MouseHover);

            this.pictureBox1.Image = (Image) resources.GetObject((string) GetString(11922));
            SetControlLocation(this.pictureBox1, new Point(669, 279));
            SetControlName(this.pictureBox1, GetString(3392));
            this.pictureBox1.Size = new Size(99, 17);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 31;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseHover += new EventHandler(this.pictureBox1_MouseHover);

            this.butNo.BackgroundImageLayout = ImageLayout.Stretch;
            this.butNo.Image = Resources._2_Up;
            SetControlLocation(this.butNo, new Point(696, 163));
            this.butNo.Margin = new Padding(3, 2, 3, 2);
            SetControlName(this.butNo, GetString(11960));
            this.butNo.Size = new Size(145, 30);
            this.butNo.SizeMode = PictureBoxSizeMode.AutoSize;
            this.butNo.TabIndex = 30;
            this.butNo.TabStop = false;
            AddMouseDownHandler(this.butNo, new MouseEventHandler(this.butNo_MouseDown));
            AddMouseUpHandler(this.butNo, new MouseEventHandler(this.butNo_MouseUp));

            this.butCalnoRixInstall.Image = Resources._2_Check;
            SetControlLocation(this.butCalnoRixInstall, new Point(244, 113));
            SetControlName(this.butCalnoRixInstall, GetString(11974));
            this.butCalnoRixInstall.Size = new Size(26, 25);
            SetPictureTabIndex(this.butCalnoRixInstall, 29);
            this.butCalnoRixInstall.TabStop = false;
            this.butCalnoRixInstall.Click += new EventHandler(this.butCalnoRixInstall_Click);

            this.butDevEnvSetting.Image = Resources._2_Check;
            SetControlLocation(this.butDevEnvSetting, new Point(244, 77));
            SetControlName(this.butDevEnvSetting, GetString(12010));
            this.butDevEnvSetting.Size = new Size(26, 25);
            this.butDevEnvSetting.TabIndex = 28;
            this.butDevEnvSetting.TabStop = false;
            this.butDevEnvSetting.Click += new EventHandler(this.butDevEnvSetting_Click);

            this.butStartSetup.BackgroundImageLayout = ImageLayout.Stretch;
            this.butStartSetup.Image = Resources._1_Up;
            this.butStartSetup.Location = new Point(244, 163);
            this.butStartSetup.Margin = new Padding(3, 2, 3, 2);
            SetControlName(this.butStartSetup, GetString(12046));
            this.butStartSetup.Size = new Size(446, 30);
            this.butStartSetup.SizeMode = PictureBoxSizeMode.AutoSize;
            this.butStartSetup.TabIndex = 27;
            this.butStartSetup.TabStop = false;
            this.butStartSetup.MouseDown += new MouseEventHandler(this.butOk_MouseDown);
            this.butStartSetup.MouseUp += new MouseEventHandler(this.butOk_MouseUp);

            this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            SetControlBackColor(this.linkLabel1, Color.FromArgb(252, 230, 231));
            this.linkLabel1.Font = new Font((string) GetString(3826), 9f, FontStyle.Bold, GraphicsUnit.Point, 129);
            SetControlForeColor(this.linkLabel1, Color.Black);
            this.linkLabel1.LinkColor = Color.Black;
            this.linkLabel1.Location = new Point(594, 15);
            SetControlName(this.linkLabel1, GetString(12076));
            SetControlSize(this.linkLabel1, new Size(249, 12));
            SetControlTabIndex(this.linkLabel1, 26);
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = (string) GetString(12100);
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);

            this.AutoScaleDimensions = new SizeF(7f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            SetControlBackgroundImageLayout(this, ImageLayout.Stretch);
            this.ClientSize = new Size(864, 625);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            AddControl(this.Controls, this.butNo);
            ((Control.ControlCollection) GetControls(this)).Add(this.butCalnoRixInstall);
            AddControl(this.Controls, this.butDevEnvSetting);
            this.Controls.Add(this.butStartSetup);
            this.Controls.Add(this.linkLabel1);
            ((Control.ControlCollection) GetControls(this)).Add(this.pictureBox2);
            AddControl(this.Controls, this.pictureBox3);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            SetFormMargin(this, new Padding(3, 2, 3, 2));
            SetControlIdentifier(this, "NoticeForm");
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CalnoRix 통합설치";
            AddLoadHandler(this, new EventHandler(this.NoticeForm_Load));
            ((ISupportInitialize) this.pictureBox3).EndInit();
            ((ISupportInitialize) this.pictureBox2).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            ((ISupportInitialize) this.butNo).EndInit();
            ((ISupportInitialize) this.butCalnoRixInstall).EndInit();
            ((ISupportInitialize) this.butDevEnvSetting).EndInit();
            ((ISupportInitialize) this.butStartSetup).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the pressed image, and butOk_MouseUp restores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butOk_MouseDown(object sender, MouseEventArgs e)
        {
            this.butStartSetup.Image = Resources._1_Down;
        }

        /// <summary>
        /// Both flags set gives Yes, only dev-env gives OK, and only install gives Cancel. In the
        /// first two cases NoticeForm2 is shown first unless m_iSetUpTargetDevice is 1. Neither
        /// flag gives None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butOk_MouseUp(object sender, MouseEventArgs e)
        {
            this.butStartSetup.Image = Resources._1_Up;
            if (this.m_bChkDevEnv && this.m_bChkCalnoRixInstall)
            {
                if (this.m_iSetUpTargetDevice != 1)
                {
                    // Handles pending messages so the restored _1_Up image can paint before the
                    // modal NoticeForm2 blocks this form.
                    Application.DoEvents();
                    // The using block disposes NoticeForm2 once it closes, and its result is not
                    // read.
                    using (NoticeForm2 form = new NoticeForm2())
                        form.ShowDialog();
                }
                // Assigning a value other than None closes this form when it was opened with
                // ShowDialog.
                this.DialogResult = DialogResult.Yes;
            }
            else if (this.m_bChkDevEnv)
            {
                if (this.m_iSetUpTargetDevice != 1)
                {
                    Application.DoEvents();
                    using (NoticeForm2 form = new NoticeForm2())
                        form.ShowDialog();
                }
                this.DialogResult = DialogResult.OK;
            }
            else if (this.m_bChkCalnoRixInstall)
            {
                // The install-only choice skips NoticeForm2.
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // None leaves the dialog open so the user can change the toggles and press again.
                this.DialogResult = DialogResult.None;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butNo_MouseDown(object sender, MouseEventArgs e)
        {
            this.butNo.Image = Resources._2_Down;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butNo_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the unpressed image before the form closes.
            this.butNo.Image = Resources._2_Up;
            this.DialogResult = DialogResult.None;
            this.Close();
            // Ends the application's message loops, so the caller gets no chance to act on a
            // result.
            Application.Exit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoticeForm_Load(object sender, EventArgs e)
        {
            // Matches the _2_Check images set in InitializeComponent; without this, the first
            // click would show the checked image while setting the flag to true, inverting every
            // later state.
            this.m_bChkDevEnv = true;
            this.m_bChkCalnoRixInstall = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address through the shell, normally in the default browser.
            Process.Start("http://www.vendor.example/calnorix.html");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/documents/?mod=document&uid=42");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureBox2_MouseHover(object sender, EventArgs e)
        {
            // Hover shows link_1, and pictureBox2_MouseLeave puts back link_2.
            this.pictureBox2.Image = Resources.link_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureBox2_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox2.Image = Resources.link_2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butDevEnvSetting_Click(object sender, EventArgs e)
        {
            // Flips the flag and its image together. For example, false becomes true with
            // _2_Check, and true becomes false with _2_UnCheck.
            if (!this.m_bChkDevEnv)
            {
                this.butDevEnvSetting.Image = Resources._2_Check;
                this.m_bChkDevEnv = true;
            }
            else
            {
                this.butDevEnvSetting.Image = Resources._2_UnCheck;
                this.m_bChkDevEnv = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void butCalnoRixInstall_Click(object sender, EventArgs e)
        {
            // Same toggle as butDevEnvSetting_Click, with the test on the true branch first.
            if (this.m_bChkCalnoRixInstall)
            {
                this.butCalnoRixInstall.Image = Resources._2_UnCheck;
                this.m_bChkCalnoRixInstall = false;
            }
            else
            {
                this.butCalnoRixInstall.Image = Resources._2_Check;
                this.m_bChkCalnoRixInstall = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            // Hover image for pictureBox1; pictureBox1_MouseLeave swaps back to link2_2.
            this.pictureBox1.Image = Resources.link2_1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox1.Image = Resources.link2_2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Opens a download address through the shell.
            Process.Start("https://www.vendor.example/proposals/?mod=upload&area=download&LocCode=proposal&mtbdn=59f1741ba1a13&ctbdn=59f17422297f0&num=0&flag=b6d295cfc074c0839c645ba4fb043fac&fn=evdadex.rar");
        }

        /// <summary>
        /// ComponentResourceManager derives from ResourceManager, so the cast holds for the manager
        /// InitializeComponent passes in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name)
        {
            return ((ResourceManager) resources).GetObject((string) name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlSize(object target, Size value)
        {
            ((Control) target).Size = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureTabStop(object target, bool value)
        {
            ((PictureBox) target).TabStop = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlLocation(object target, Point value)
        {
            ((Control) target).Location = value;
        }

        /// <summary>
        /// Sets the same Name property as SetControlIdentifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object target, object value)
        {
            ((Control) target).Name = (string) value;
        }

        /// <summary>
        /// Adds to the existing MouseDown handlers and does not replace them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseDownHandler(object target, object value)
        {
            ((Control) target).MouseDown += (MouseEventHandler) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseUpHandler(object target, object value)
        {
            ((Control) target).MouseUp += (MouseEventHandler) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureTabIndex(object target, int value)
        {
            ((PictureBox) target).TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object target, Color value)
        {
            ((Control) target).BackColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(object target, Color value)
        {
            ((Control) target).ForeColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabIndex(object target, int value)
        {
            ((Control) target).TabIndex = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackgroundImageLayout(object target, ImageLayout value)
        {
            ((Control) target).BackgroundImageLayout = value;
        }

        /// <summary>
        /// Controls are stacked in the order they are added here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object target, object value)
        {
            ((Control.ControlCollection) target).Add((Control) value);
        }

        /// <summary>
        /// Returns the collection typed as object, so callers cast it back to
        /// Control.ControlCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object target)
        {
            return ((Control) target).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormMargin(object target, Padding value)
        {
            ((Form) target).Margin = value;
        }

        /// <summary>
        /// Looks up the text for a numeric key in LookupStrings.Lookup, and callers cast the object
        /// result to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int key)
        {
            return LookupStrings.Lookup.GetText(key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlIdentifier(object target, object value)
        {
            ((Control) target).Name = (string) value;
        }

        /// <summary>
        /// Subscribes NoticeForm_Load, which sets the toggle flags before the user can click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object target, object value)
        {
            ((Form) target).Load += (EventHandler) value;
        }

        /// <summary>
        /// Casts the value to Image and assigns it to the picture box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureImage(object target, object value)
        {
            ((PictureBox) target).Image = (Image) value;
        }
    }
}
