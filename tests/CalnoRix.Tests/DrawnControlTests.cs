/*
 * Tests the drawn Smart controls by hosting each one on a SmartInnerForm that fills a 400x300
 * form, rendering it with DrawToBitmap and checking where coloured pixels fall. xUnit builds a new
 * instance for each test, so each test gets its own form and panel, and Dispose tears down the
 * form with every control placed on it. Place parents a control, sets its bounds and shows the
 * form on first use. Extent reduces a rendering to the bounding box of matching pixels, which the
 * tests compare against alignment, fill share and selection position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalnoRix;
using Xunit;

namespace CalnoRix.Tests
{
    /// <summary>Part 001 drawn controls, placed on a shown SmartInnerForm and read back from their own drawing.</summary>
    public class DrawnControlTests : IDisposable
    {
        private readonly Form m_Form = new Form { ClientSize = new Size(400, 300) };
        private readonly SmartInnerForm m_Panel = new SmartInnerForm { Bounds = new Rectangle(0, 0, 400, 300), BackColor = Color.White };

        public DrawnControlTests()
        {
            m_Form.Controls.Add(m_Panel);
        }

        public void Dispose()
        {
            m_Form.Dispose();
        }

        /// <summary>Adds the control to the panel before its properties are set: its setters redraw through the parent.</summary>
        private T Place<T>(T control, Rectangle bounds) where T : Control
        {
            m_Panel.Controls.Add(control);
            control.Bounds = bounds;
            // The form is shown once per test. Later calls just pump messages so the new control
            // gets its handle and layout.
            if (!m_Form.Visible) m_Form.Show();
            Application.DoEvents();
            return control;
        }

        private static Bitmap Draw(Control control)
        {
            // DrawToBitmap renders through the control's own painting, so overlapping controls on
            // screen do not affect the result.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>Columns (or rows) of the drawing that hold a pixel of the colour.</summary>
        private static Rectangle Extent(Bitmap bitmap, Func<Color, bool> match)
        {
            // The edges start inverted so the first match sets all four, and right stays -1 when
            // nothing matches.
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (match(bitmap.GetPixel(x, y)))
                    {
                        left = Math.Min(left, x); top = Math.Min(top, y);
                        right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                    }
            // Right and bottom are made exclusive, so a single match at (3,5) gives a 1x1
            // rectangle at (3,5). No match gives Rectangle.Empty, which the tests check with
            // IsEmpty.
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        /// <summary>
        /// Black text on white passes; anti-aliased edge pixels above 100 in any channel do not.
        /// </summary>
        private static bool Dark(Color c) { return c.R < 100 && c.G < 100 && c.B < 100; }

        [Fact]
        public void LabelDrawsItsTextWhereItsAlignmentPutsIt()
        {
            SmartLabel label = Place(new SmartLabel(), new Rectangle(10, 10, 200, 60));
            label.BackColor = Color.White;
            label.ForeColor = Color.Black;
            label.Font = new Font(FontFamily.GenericSansSerif, 12f);
            label.Text = "Hello";
            // With the default alignment the text sits near the top-left, starting left of x 10
            // and above y 25 in the label's own coordinates.
            Rectangle left = Extent(Draw(label), Dark);
            Assert.False(left.IsEmpty);
            Assert.True(left.Left < 10 && left.Top < 25);

            label.TextHAlign = TextAlignHorizontal.Right;
            label.TextVAlign = TextAlignVertical.Bottom;
            Rectangle right = Extent(Draw(label), Dark);
            // Right and bottom alignment must bring the text within 15 pixels of the 200-pixel
            // width and the 60-pixel height.
            Assert.True(right.Right > 185 && right.Bottom > 45);

            label.BorderStyle = BorderStyle.FixedSingle;
            label.BorderColor = Color.Red;
            // (100, 0) is the middle of the top edge, where the one-pixel border is drawn in
            // BorderColor.
            Assert.Equal(Color.Red.ToArgb(), Draw(label).GetPixel(100, 0).ToArgb());
        }

        [Fact]
        public void LabelWrapsWordsWithItsLineSpacing()
        {
            // The 60-pixel width forces wrapping, and the 200-pixel height leaves room for every
            // line.
            SmartLabel label = Place(new SmartLabel(), new Rectangle(10, 10, 60, 200));
            label.BackColor = Color.White;
            label.ForeColor = Color.Black;
            label.Text = "one two three four";
            int oneLine = Extent(Draw(label), Dark).Height;
            label.Wordwrap = true;
            int wrapped = Extent(Draw(label), Dark).Height;
            label.LineSpacing = 2;
            int spaced = Extent(Draw(label), Dark).Height;
            // Four words wrapping onto three or more lines make the text more than twice as tall
            // as one line.
            Assert.True(wrapped > oneLine * 2);
            // LineSpacing adds gaps between the wrapped lines, so the text grows taller again.
            Assert.True(spaced > wrapped);
        }

        [Fact]
        public void CheckBoxTogglesOnPressAndDrawsItsMark()
        {
            SmartCheckBox box = Place(new SmartCheckBox(), new Rectangle(10, 100, 150, 24));
            box.BackColor = Color.White;
            box.ForeColor = Color.Black;
            box.Text = "Check";
            Assert.Equal("Check", box.Text);
            box.CheckBoxCheckColor = Color.Red;
            box.CheckBoxSymbolSize = 14;
            // The mark is drawn by the box's first child control, so that child is rendered on its
            // own.
            Control check = box.Controls[0];
            // The mark is found as strongly red pixels, matching CheckBoxCheckColor.
            Func<bool> markShown = () => !Extent(Draw(check), c => c.R > 200 && c.G < 50).IsEmpty;
            Assert.False(markShown());
            // OnMouseDown is raised by name, so the press toggles without a real click; (60,12)
            // lies inside the 150x24 box.
            UiHelper.Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 12, 0));
            Assert.True(markShown());
            box.Checked = false;
            Assert.False(markShown());
            // The black caption is still drawn on the box itself.
            Assert.False(Extent(Draw(box), Dark).IsEmpty);

            // Without a touch panel client, a press still toggles.
            MultiTouch.Packets.TouchPanelClient client = MultiTouch.Packets.commonIN.TouchPanelClient;
            // The static client is restored in finally, so a failed press cannot leave it null for
            // other tests.
            MultiTouch.Packets.commonIN.TouchPanelClient = null;
            try { UiHelper.Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 12, 0)); }
            finally { MultiTouch.Packets.commonIN.TouchPanelClient = client; }
            Assert.True(markShown());
        }

        [Fact]
        public void SeparatorLineDrawsItsTwoPensAndKeepsTheirThickness()
        {
            // The requested height of 10 is expected to shrink to 2, with Line1 on row 0 and Line2
            // on row 1.
            SmartSeparatorLine line = Place(new SmartSeparatorLine { BackColor = Color.White }, new Rectangle(10, 150, 200, 10));
            line.Line1Color = Color.Blue;
            line.Line2Color = Color.Red;
            Bitmap drawing = Draw(line);
            Assert.Equal(2, line.Height);
            Assert.Equal(Color.Blue.ToArgb(), drawing.GetPixel(100, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), drawing.GetPixel(100, 1).ToArgb());

            // Vertical with Line2 hidden still keeps a width of 2. Column 0 shows Line1 at
            // mid-height and column 1 must not be red.
            line = Place(new SmartSeparatorLine { BackColor = Color.White, LineDirection = LINEDIRECTION.VERTICAL, Line2Visible = false, Line1Color = Color.Blue }, new Rectangle(300, 150, 10, 50));
            Draw(line);
            drawing = Draw(line);
            Assert.Equal(2, line.Width);
            Assert.Equal(Color.Blue.ToArgb(), drawing.GetPixel(0, 25).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), drawing.GetPixel(1, 25).ToArgb());
        }

        [Fact]
        public void ProgressBarFillsItsShareOfTheRangeAndIgnoresValuesOutsideIt()
        {
            SmartProgressBar bar = Place(new SmartProgressBar(), new Rectangle(10, 200, 200, 20));
            bar.BarColor1 = Color.Red;
            bar.BarColor2 = Color.Red;
            bar.Minimum = 0;
            bar.Maximum = 200;
            bar.Value = 50;
            // 500 lies beyond Maximum 200 and is expected to be ignored, leaving 50. That is a
            // quarter of the range, so about 50 of the 200 pixels fill.
            bar.Value = 500;
            Rectangle fill = Extent(Draw(bar), c => c.R > 200 && c.G < 50 && c.B < 50);
            Assert.InRange(fill.Width, 48, 52);

            // Bottom to top, the same quarter of the 20-pixel height is about 5 pixels, anchored
            // at the bottom edge.
            bar.Direction = ProgressDirectionType.BottomToTop;
            fill = Extent(Draw(bar), c => c.R > 200 && c.G < 50 && c.B < 50);
            Assert.InRange(fill.Height, 4, 6);
            Assert.InRange(fill.Bottom, 18, 20);
        }

        [Fact]
        public void TrackBarFollowsValueClicksAndDrags()
        {
            SmartTrackBar track = Place(new SmartTrackBar(), new Rectangle(10, 230, 320, 30));
            // The parent's background shows through from the track bar's own place in it.
            Bitmap back = new Bitmap(400, 300);
            // Blue is painted only where the track sits in the panel, so blue near the track's own
            // top-right corner shows that the background is offset by the track's location.
            using (Graphics g = Graphics.FromImage(back)) g.FillRectangle(Brushes.Blue, 10, 230, 320, 30);
            m_Panel.BackgroundImage = back;
            Assert.Equal(Color.Blue.ToArgb(), Draw(track).GetPixel(track.Width - 3, 2).ToArgb());
            track.BarFillColor = Color.Red;
            track.Value = 50;
            Rectangle fill = Extent(Draw(track), c => c.R > 200 && c.G < 50 && c.B < 50);
            // At Value 50 the fill is expected to end near x 150 of the 320-pixel control.
            Assert.InRange(fill.Right, 148, 152);

            int changes = 0;
            track.ValueChanged += (s, e) => changes++;
            // A press and release at x 250 with no move counts as one click: ValueChanged fires
            // once and mCurrentValue moves to about 83.
            UiHelper.Raise(track, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 250, 15, 0));
            UiHelper.Raise(track, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 250, 15, 0));
            Assert.Equal(1, changes);
            double clicked = UiHelper.Field<double>(track, "mCurrentValue");
            Assert.InRange(clicked, 82, 84);

            // Pressing on mBarCoord, the knob's x position, starts a drag rather than a click.
            float knob = UiHelper.Field<float>(track, "mBarCoord");
            UiHelper.Raise(track, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)knob, 15, 0));
            // The drag first overshoots the control by 400 pixels, then returns 30 pixels left of
            // its start. It raises ValueChanged only once more and ends below the clicked value.
            UiHelper.Raise(track, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)knob + 400, 15, 0));
            UiHelper.Raise(track, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)knob - 30, 15, 0));
            Assert.Equal(2, changes);
            Assert.True(UiHelper.Field<double>(track, "mCurrentValue") < clicked);
        }

        [Fact]
        public void ListBoxAddsInItsOrderAndSelectsTheTouchedRow()
        {
            SmartListBox list = Place(new SmartListBox { Font = new Font(FontFamily.GenericSansSerif, 10f) }, new Rectangle(220, 10, 170, 200));
            // With rows 30 pixels apart, a touch at y 40 falls in the second row, drawn from y 30
            // to about 60.
            list.ItemOffsetGap = 30;
            list.AddItem("a");
            list.AddItem("b");
            // Descending inserts at the front, so c goes before the earlier a and b.
            list.ItemAddOrder = ItemAddOrderType.Descending;
            list.AddItem("c");
            Assert.Equal(new[] { "c", "a", "b" }, list.Items.ToArray());

            // Smart is set and then replaced, and d is added under Ascending.
            list.ItemAddOrder = ItemAddOrderType.Smart;
            list.ItemAddOrder = ItemAddOrderType.Ascending;
            list.AddItem("d");
            Assert.Equal(4, list.ItemCount);

            int changed = 0;
            list.SelectedIndexChanged += (s, e) => changed++;
            list.SelectColor = Color.Red;
            // Selection is taken on mouse up and raises SelectedIndexChanged once.
            UiHelper.Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 50, 40, 0));
            Assert.Equal(1, changed);
            Rectangle selected = Extent(Draw(list), c => c.R > 200 && c.G < 50 && c.B < 50);
            Assert.Equal(30, selected.Top);
            Assert.InRange(selected.Bottom, 58, 60);

            // Scrolling down one row makes index 1 the first row shown.
            list.ScrollDown(1);
            Assert.Equal(1, list.ViewStartItemIndex);
            // Index 9 is past the four items, so nothing is removed.
            list.RemoveItem(9);
            Assert.Equal(4, list.ItemCount);
        }
    }
}
