/*
 * Exercises the SmartKeyPad, SmartUpDown and SmartForm controls on one 400×300 form built per test
 * and disposed after it. Keypad presses are made by raising the pad's OnMouseDown and OnMouseUp at
 * client coordinates. Up-down steps are made by clicking its private IncBut and DecBut children,
 * and the shown value is read from its private Filter control. The keypad helper wires
 * OnKeyButtonUp to append the key's value to the target, so a press travels from mouse events
 * through the key events to the target text. SmartForm's test uses the static
 * commonIN.TouchPanelClient, creating it if it is null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CalnoRix;
using MultiTouch.Packets;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>Part 001 input controls: SmartKeyPad, SmartUpDown, SmartForm.</summary>
    public class InputControlTests : IDisposable
    {
        /// <summary>
        /// Disposing the form in Dispose also disposes every control a test added to it.
        /// </summary>
        private readonly Form m_Form = new Form { ClientSize = new Size(400, 300) };

        public void Dispose()
        {
            m_Form.Dispose();
        }

        /// <summary>
        /// A single left-button click at (x, y) with no wheel delta.
        /// </summary>
        private static MouseEventArgs At(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

        private SmartKeyPad KeyPad(TextBox target)
        {
            // Keys are placed in the pad's client coordinates: A's 40×30 key image starts at (10,
            // 10) and B's at (60, 10).
            SmartKeyPad pad = new SmartKeyPad { Bounds = new Rectangle(0, 50, 200, 100) };
            pad.KeyPadBackImage = new Bitmap(200, 100);
            pad.keyUpImageCommon = new Bitmap(40, 30);
            pad.keyDownImageCommon = new Bitmap(40, 30);
            // The key value is the char's code: 65 for A and 66 for B.
            pad.SetKeyInfoAdd(10, 10, 'A', "A", null);
            pad.SetKeyInfoAdd(60, 10, 'B', "B", null);
            m_Form.Controls.Add(target);
            m_Form.Controls.Add(pad);
            pad.TargetInputObject = target;
            // The application types a key's value into the target, as the keypad's users do.
            pad.OnKeyButtonUp += (id, value, sender) => { if (id == "INPUT_KEY") pad.LableSetTextChange(target.Text + (char)value); };
            return pad;
        }

        private static void Press(SmartKeyPad pad, int x, int y)
        {
            // Down then up at the same point, raised directly so the form needn't be shown.
            UiHelper.Raise(pad, "OnMouseDown", At(x, y));
            UiHelper.Raise(pad, "OnMouseUp", At(x, y));
        }

        [Fact]
        public void KeyPressOnTheKeypadTypesIntoTheTarget()
        {
            SmartTextBox target = new SmartTextBox();
            SmartKeyPad pad = KeyPad(target);
            string down = null;
            pad.OnKeyButtonDown += (id, value, sender) => down = id + ":" + value;
            Press(pad, 20, 20);
            Press(pad, 70, 20);
            // (150, 80) hits no key, so the text stays AB and the last key-down reported is B,
            // value 66.
            Press(pad, 150, 80);
            Assert.Equal("AB", target.Text);
            Assert.Equal("INPUT_KEY:66", down);

            // Shown, the keypad paints once and lets the message loop run dry (a repaint without end is cut at 50).
            int paints = 0;
            pad.Paint += (s, e) => { if (++paints == 50) pad.Visible = false; };
            m_Form.Show();
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.InRange(paints, 1, 5);
        }

        [Fact]
        public void LayerChangeHidesAndShowsTheKeys()
        {
            TextBox target = new TextBox();
            SmartKeyPad pad = KeyPad(target);
            // Layer 0 hides the keys, so a press on A types nothing; layer 3 brings them back.
            pad.LayerChange(0);
            Press(pad, 20, 20);
            Assert.Equal("", target.Text);
            pad.LayerChange(3);
            Press(pad, 20, 20);
            Assert.Equal("A", target.Text);
        }

        private SmartUpDown UpDown()
        {
            SmartUpDown upDown = new SmartUpDown { Bounds = new Rectangle(10, 10, 150, 40) };
            m_Form.Controls.Add(upDown);
            // Showing the form and pumping once gives the control a handle and its layout before
            // any button is clicked.
            m_Form.Show();
            Application.DoEvents();
            return upDown;
        }

        private static void Click(SmartUpDown upDown, string button)
        {
            UiHelper.Click(UiHelper.Field<Control>(upDown, button));
        }

        private static string Shown(SmartUpDown upDown)
        {
            // Filter holds the text the user sees, so the assertions check the display rather than
            // the Value property.
            return UiHelper.Field<Control>(upDown, "Filter").Text;
        }

        [Fact]
        public void UpDownStepsWithinItsLimitsAndShowsTheValue()
        {
            SmartUpDown upDown = UpDown();
            int clicks = 0, releases = 0;
            upDown.OnIncButClick += (s, e) => clicks++;
            upDown.OnIncButMouseUp += (s, e) => releases++;
            upDown.MinValue = 0;
            upDown.MaxValue = 3;
            upDown.StepValue = 2;
            // Min 0, max 3, step 2, value 1: + gives 3, and a second + would give 5 so it stays at
            // 3, yet both clicks raise the click and mouse-up events.
            upDown.Value = 1;
            Assert.Equal("1", Shown(upDown));
            Click(upDown, "IncBut");
            Click(upDown, "IncBut");
            Assert.Equal("3", Shown(upDown));
            Assert.Equal(2, clicks);
            Assert.Equal(2, releases);
            // - steps 3 to 1, then 1 to -1, which clamps at 0, and a third click stays at 0.
            Click(upDown, "DecBut");
            Click(upDown, "DecBut");
            Click(upDown, "DecBut");
            Assert.Equal("0", Shown(upDown));
            upDown.FormatString = "000";
            // FormatString applies to the next shown value: 0 + 2 displays as 002.
            Click(upDown, "IncBut");
            Assert.Equal("002", Shown(upDown));
        }

        [Fact]
        public void UpDownButtonsKeepTheirSidesThroughItsOwnLayout()
        {
            SmartUpDown upDown = new SmartUpDown { Bounds = new Rectangle(10, 10, 150, 40) };
            Control inc = UiHelper.Field<Control>(upDown, "IncBut"), dec = UiHelper.Field<Control>(upDown, "DecBut");
            Assert.True(inc.Left < dec.Left, "+ starts left of -");
            m_Form.Controls.Add(upDown);
            m_Form.Show();
            // Disabling and refreshing runs the control's own layout, which must keep + left of -.
            upDown.Enabled = false;
            upDown.Refresh();
            Assert.True(inc.Left < dec.Left, "+ stays left of -");
        }

        [Fact]
        public void UpDownStepsDecimalsAndStringArrays()
        {
            SmartUpDown upDown = UpDown();
            upDown.fStepValue = 0.25m;
            upDown.fMaxValue = 0.6m;
            upDown.fValue = 0.1m;
            // Decimals show with two places: 0.1 as 0.10.
            Assert.Equal("0.10", Shown(upDown));
            Click(upDown, "IncBut");
            // 0.1 + 0.25 + 0.25 = 0.60, exactly the maximum.
            Click(upDown, "IncBut");
            Assert.Equal("0.60", Shown(upDown));

            upDown.LabelTextArray = new[] { "LOW", "MID", "HIGH" };
            // With LabelTextArray set, TxtValue selects an entry by its text and steps move
            // through the array: MID, HIGH, HIGH again at the end, then back to MID.
            upDown.TxtValue = "MID";
            Click(upDown, "IncBut");
            Click(upDown, "IncBut");
            Assert.Equal("HIGH", Shown(upDown));
            Click(upDown, "DecBut");
            Assert.Equal("MID", Shown(upDown));
            upDown.Dispose();
        }

        [Fact]
        public void UpDownRepeatsWhileTheButtonIsHeld()
        {
            SmartUpDown upDown = UpDown();
            upDown.MaxValue = 1000;
            // Holding for 400 ms with these intervals must leave the shown value between 5 and 20;
            // the range leaves room for timer jitter.
            upDown.SafeInterval = 100;
            upDown.RepeatInterval = 20;
            Control inc = UiHelper.Field<Control>(upDown, "IncBut");
            UiHelper.Raise(inc, "OnMouseDown", At(5, 5));
            Stopwatch held = Stopwatch.StartNew();
            while (held.ElapsedMilliseconds < 400) { Application.DoEvents(); Thread.Sleep(5); }
            UiHelper.Raise(inc, "OnMouseUp", At(5, 5));
            int value = int.Parse(Shown(upDown));
            Assert.InRange(value, 5, 20);
            // After release, the value must not move during another 100 ms of pumping, so the
            // repeat ends on mouse-up.
            Application.DoEvents();
            Thread.Sleep(100);
            Application.DoEvents();
            Assert.Equal(value, int.Parse(Shown(upDown)));
        }

        [Fact]
        public void SmartFormHidesItsMainFormForLcdChangesAndForwardsTheCursorWhenConnected()
        {
            SmartForm smartForm = new SmartForm();
            m_Form.Show();
            smartForm.MainForm = m_Form;
            // Assigning an LCD size hides the main form.
            smartForm.LCDSize = default(LCDSizeType);
            Assert.False(m_Form.Visible);

            // The touch panel client is static and shared, so an existing one is reused.
            commonIN.TouchPanelClient = commonIN.TouchPanelClient ?? new TouchPanelClient();
            smartForm.MouseCursor = (MouseCursor)1;
            // While disconnected, setting MouseCursor doesn't reach the proxy.
            Assert.NotEqual((MouseCursor)1, commonIN.TouchPanelClient.Proxy.MouseCursorAppearance);
            commonIN.TouchPanelClient.Connected = true;
            // Once connected, the cursor is forwarded, and it stays set after disconnecting.
            smartForm.MouseCursor = (MouseCursor)1;
            commonIN.TouchPanelClient.Connected = false;
            Assert.Equal((MouseCursor)1, commonIN.TouchPanelClient.Proxy.MouseCursorAppearance);
        }
    }
}
