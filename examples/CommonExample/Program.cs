/*
 * Builds a window whose only child is a docked SmartInnerForm, adds six drawn controls to it, sets
 * their values and prints a summary to the console. SmartUpdate and SmartLock go into a Container
 * that is disposed with the form. A whole-number first argument starts a form timer that closes
 * the window. Application.Run then shows the window until it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalnoRix;

namespace CommonExample
{
    /// <summary>
    /// Shows a SmartInnerForm with the drawn CalnoRixCommon controls and sets their values. An optional
    /// argument closes the window after that many seconds.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form form = new Form { Text = "CalnoRixCommon", ClientSize = new Size(420, 320) };
            SmartInnerForm panel = new SmartInnerForm { Dock = DockStyle.Fill, BackColor = Color.White };
            form.Controls.Add(panel);

            // Smart controls redraw through their panel, so each is placed on it before it is set up.
            SmartLabel label = new SmartLabel();
            panel.Controls.Add(label);
            label.Bounds = new Rectangle(10, 10, 190, 40);
            label.Text = "Pressure 1.2 bar";
            label.TextVAlign = TextAlignVertical.Middle;
            label.BorderStyle = BorderStyle.FixedSingle;

            SmartCheckBox check = new SmartCheckBox();
            panel.Controls.Add(check);
            check.Bounds = new Rectangle(10, 60, 190, 24);
            check.Text = "Pump on";
            check.Checked = true;

            SmartSeparatorLine line = new SmartSeparatorLine();
            panel.Controls.Add(line);
            line.Bounds = new Rectangle(10, 95, 190, 2);
            line.Line1Color = Color.SteelBlue;

            SmartProgressBar bar = new SmartProgressBar();
            panel.Controls.Add(bar);
            bar.Bounds = new Rectangle(10, 110, 190, 24);
            bar.PercentageText = true;
            bar.Value = 65;

            SmartTrackBar track = new SmartTrackBar();
            panel.Controls.Add(track);
            track.Bounds = new Rectangle(10, 150, 190, 30);
            track.Value = 40;
            // Attached after Value is set, so setting 40 logs nothing.
            track.ValueChanged += (s, e) => Console.WriteLine("Track bar moved");

            SmartListBox list = new SmartListBox();
            panel.Controls.Add(list);
            list.Bounds = new Rectangle(220, 10, 190, 290);
            list.ItemOffsetGap = 30;
            // Each item's text holds a tab between its two parts. The two column offsets, 0 and
            // 70, are set after the items are added.
            foreach (string item in new[] { "Alarm 1\tHigh pressure", "Alarm 2\tLow level", "Alarm 3\tDoor open" })
                list.AddItem(item);
            list.ColumnOffsets = new[] { 0, 70 };
            list.SelectItemIndex = 1;
            // Attached after SelectItemIndex is set, so that selection logs nothing.
            list.SelectedIndexChanged += (s, e) => Console.WriteLine("List selection changed");

            // Only ItemCount is read back from a control; the other values in the line are fixed
            // text.
            Console.WriteLine("Label, check box (checked), line, progress 65 %, track bar 40, list with {0} items", list.ItemCount);

            // CalnoRixCommonExt's components, held by the form's container as designer code does.
            System.ComponentModel.Container components = new System.ComponentModel.Container();
            SmartUpdate update = new SmartUpdate();
            update.FromFilePath = @"\Storage Card\App.exe";
            update.ToFilePath = @"\Program Files\App.exe";
            update.SetStartInterval = 1000;
            SmartLock lck = new SmartLock();
            lck.TitleMsg = "CalnoRix";
            components.Add(update);
            components.Add(lck);
            // Application.Run disposes the main form when it closes, so the components are
            // disposed along with it.
            form.Disposed += (s, e) => components.Dispose();
            Console.WriteLine("SmartUpdate and SmartLock placed: {0} components", components.Components.Count);
            int seconds;
            // A missing or non-numeric argument starts no timer, and the window stays open until
            // the user closes it.
            if (args.Length > 0 && int.TryParse(args[0], out seconds))
            {
                // A Windows Forms timer: it ticks on the UI thread once Application.Run pumps
                // messages. An argument of "5" gives 5000 ms.
                Timer close = new Timer { Interval = seconds * 1000 };
                close.Tick += (s, e) => form.Close();
                close.Start();
            }
            Application.Run(form);
        }
    }
}
