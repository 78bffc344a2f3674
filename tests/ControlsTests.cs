/*
 * Tests the vehicle tile ExtendedButton and the level meter VolumeMeter on real forms.
 * SoundCardSetup is registered through an assembly attribute as the xunit test framework, so its
 * constructor adds two sound cards through SoundCards before any test runs. One card plays an
 * in-memory stereo buffer and the other a WAV written by WriteWave. The tile test writes a
 * generalconfig.xml, builds the tile while XDG_CONFIG_HOME points at that folder, drives SetStatus
 * and opens the tile's dialogs from its context menus. WhileShown uses a forms timer to reach
 * dialogs that block in a modal loop. Private menus and the tooltip are read by reflection, and
 * ScreenArgb samples shown pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using User.DirectX.DirectSound;
using User.Windows.Forms;
using VehicleButton;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("Tests.SoundCardSetup", "Tests")]

namespace Tests
{
    /// <summary>
    /// The sound cards of the run, there before anything enumerates them: the VolumeMeter lists the
    /// devices once per process. One hears a steady 1200 left / -5000 right, one a WAV file.
    /// </summary>
    public class SoundCardSetup : XunitTestFramework
    {
        /// <summary>
        /// Runs once when xunit creates the framework, before any test class; VolumeMeter lists the
        /// devices only once per process.
        /// </summary>
        public SoundCardSetup(IMessageSink sink) : base(sink)
        {
            // 100 interleaved stereo frames: even indices hold the left sample 1200, odd indices
            // hold the right sample -5000.
            short[] samples = new short[2 * 100];
            for (int i = 0; i < 100; i++) { samples[2 * i] = 1200; samples[2 * i + 1] = -5000; }
            SoundCards.Add("Line In", samples, 2, 44100);
            string wav = Path.Combine(Path.GetTempPath(), "Mikrofon_" + Guid.NewGuid().ToString("N") + ".wav");
            // 2205 frames at the 22050 Hz written by WriteWave is 0.1 s of left -300 and right
            // 7000; the GUID keeps the file name unique.
            ControlsTests.WriteWave(wav, -300, 7000, 2205);
            SoundCards.AddWave("Mikrofon", wav);
        }
    }

    /// <summary>
    /// The vehicle tile (VehicleButton) and the level meter (User.DirectX.DirectSound), shown on forms under Xvfb.
    /// </summary>
    public class ControlsTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance for each test, so each test gets a fresh folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ControlsTests_" + Guid.NewGuid().ToString("N"));

        public ControlsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Runs open (which shows a TDialog modally), calls inside on the dialog once it is shown,
        /// then closes it unless inside did.
        /// </summary>
        private static void WhileShown<TDialog>(Action open, Action<TDialog> inside) where TDialog : Form
        {
            bool seen = false;
            Exception error = null;
            // This Timer is the Windows Forms one, so Tick runs on the UI thread inside the modal
            // loop that open starts; that is how the test reaches a dialog while ShowDialog
            // blocks.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    TDialog d = Application.OpenForms.OfType<TDialog>().FirstOrDefault(f => f.Visible);
                    if (d == null) return;
                    // Stopped before inside runs, because inside may pump messages (WaitFor calls
                    // DoEvents) and would otherwise fire the timer and run again.
                    timer.Stop();
                    seen = true;
                    // Errors are caught so the dialog still gets closed and open can return; they
                    // are rethrown, wrapped, after the using block.
                    try { inside(d); }
                    catch (Exception ex) { error = ex; }
                    // inside may already have ended the dialog; setting DialogResult on a modal
                    // form hides it.
                    if (d.Visible) d.Close();
                };
                timer.Start();
                open();
            }
            // Fails when open returned without a visible TDialog ever being found.
            Assert.True(seen, typeof(TDialog).Name + " was not shown");
            if (error != null) throw new Exception("in " + typeof(TDialog).Name, error);
        }

        private static string[] Row(ListView lv, int i)
        {
            // The first sub item holds the item's own text, so every column comes back in order.
            return lv.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToArray();
        }

        private static List<string> MenuTexts(ExtendedButton b)
        {
            return Menu(b, "OuterMenu").MenuItems.Cast<MenuItem>().Select(m => m.Text).ToList();
        }

        private static ContextMenu Menu(ExtendedButton b, string name)
        {
            // Reads a private instance field by name; a field with another name makes GetField
            // return null and GetValue throw.
            return (ContextMenu)typeof(ExtendedButton).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b);
        }

        /// <summary>
        /// The tile reads generalconfig.xml from ApplicationData\RadioOperator, which Mono takes from
        /// XDG_CONFIG_HOME; the config is written to a folder of the test.
        /// </summary>
        private ExtendedButton MakeTile(Action<VAkos.Xmlconfig> settings)
        {
            string appd = Path.Combine(_dir, "RadioOperator");
            Directory.CreateDirectory(appd);
            VAkos.Xmlconfig cfg = new VAkos.Xmlconfig(Path.Combine(appd, "generalconfig.xml"), true);
            settings(cfg);
            cfg.Commit();
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Points ApplicationData at _dir only while the tile is built; the assert confirms
            // that mono maps it, and finally restores the old value even when the assert fails.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            try
            {
                Assert.Equal(_dir, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                return new ExtendedButton("RTW 1", "Rettungswache Nord", "", "");
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        [Fact]
        public void VehicleTileTakesStatusCallRequestHistoryAndDetails()
        {
            ExtendedButton tile = MakeTile(c =>
            {
                c.Settings["Sprechwunsch"]["DelAfterAnotherStatus"].boolValue = true;
                c.Settings["Fahrzeug"]["BgColor"].Value = "#FFFFC0";
            });
            tile.Fms = new Demo.FMS { Kennung = "66123456", Bezeichnung = "RTW 1", Typ = "RTW", Ortsname = "Nordstadt", Kennwort = "Rotkreuz Nord 83/1", Info = "Standort Wache 1" };
            tile.KennungUnique = "66123456";
            tile.Size = new Size(220, 60);
            tile.Init("RTW 1", "Rettungswache Nord", "Nordstadt", "");
            // The colour for vehicle status 3; the lamp and the oldest history row are expected to
            // show it.
            Helper.StatusColor.SetFrzColors(3, "#FFA500");
            // A picture of the vehicle for the details dialog: red on the left, blue on the right.
            Directory.CreateDirectory(Path.Combine(_dir, "RadioOperator", "images", "fms"));
            using (Bitmap pic = new Bitmap(8, 8))
            {
                // Left half red, right half blue. ScreenArgb later expects blue at x = 200 and at
                // three quarters of the narrowed width, which holds when the picture is stretched
                // across the dialog.
                using (Graphics g = Graphics.FromImage(pic)) { g.Clear(Color.Blue); g.FillRectangle(Brushes.Red, 0, 0, 4, 8); }
                pic.Save(Path.Combine(_dir, "RadioOperator", "images", "fms", "66123456.png"));
            }

            using (Form form = new Form { ClientSize = new Size(240, 80) })
            {
                form.Controls.Add(tile);
                form.Show();
                Application.DoEvents();
                // BgColor from the config becomes the tile's background.
                Assert.Equal(ColorTranslator.FromHtml("#FFFFC0").ToArgb(), tile.BackColor.ToArgb());
                // Before its first status the lamp is empty and reads as status 2.
                Assert.Equal(2, tile.GetFrzStatus());

                // FMS status 3 from the vehicle lights the vehicle lamp in its colour.
                tile.SetStatus("3", 0);
                Assert.Equal(3, tile.GetFrzStatus());
                Assert.Equal("3", tile.StatusFromFrz);
                Assert.Equal(ColorTranslator.FromHtml("#FFA500").ToArgb(), tile.InnerButton.BackColor.ToArgb());
                // A control-centre status shows as its letter in the second lamp.
                tile.SetStatus("2", 1);
                // A control-centre status is compared through NumberToDisplay, not as the raw
                // number.
                Assert.Equal(Helper.GlobalData.NumberToDisplay("2"), tile.GetLstStatus());

                // Call request: the lamp keeps 3, the menu offers to clear it.
                bool call;
                // The out flag reports that status 5 is a call request.
                tile.SetStatus("5", 0, out call);
                Assert.True(call);
                Assert.Equal(3, tile.GetFrzStatus());
                Assert.Contains("Sprechwunsch löschen", MenuTexts(tile));
                Application.DoEvents();
                // Neither a control-centre 15 nor another call request clears it ...
                tile.SetStatus("15", 1);
                tile.SetStatus("5", 0);
                // Exactly one clear item: neither the repeated 5 nor the control-centre 15 adds or
                // removes one.
                Assert.Equal(1, MenuTexts(tile).Count(t => t == "Sprechwunsch löschen"));
                // ... the next vehicle status does.
                tile.SetStatus("4", 0);
                Assert.Equal(4, tile.GetFrzStatus());
                Assert.DoesNotContain("Sprechwunsch löschen", MenuTexts(tile));
                // Status 14 from the vehicle is refused and leaves no trace.
                tile.SetStatus("14", 0);
                // After the refused 14, history below still has six rows and none of them is 14.
                Assert.Equal(4, tile.GetFrzStatus());

                // Item 1 of the outer menu opens the history; item 0 opens the details.
                WhileShown<VehicleHistory>(() => Menu(tile, "OuterMenu").MenuItems[1].PerformClick(), h =>
                {
                    Assert.Equal("RTW 1", h.Text);
                    ListView lv = h.Controls.OfType<ListView>().Single();
                    // Newest first: 4, 5, 15 (control centre), 5, 2 (control centre), 3.
                    Assert.Equal(6, lv.Items.Count);
                    // Skip(1).Take(2) drops column 0 and compares the source and status columns.
                    Assert.Equal(new[] { "Fahrzeug", "4" }, Row(lv, 0).Skip(1).Take(2));
                    Assert.Equal(new[] { "Fahrzeug", "5" }, Row(lv, 1).Skip(1).Take(2));
                    Assert.Equal(new[] { "Leitstelle", Helper.GlobalData.NumberToDisplay("15") }, Row(lv, 2).Skip(1).Take(2));
                    Assert.Equal(new[] { "Leitstelle", Helper.GlobalData.NumberToDisplay("2") }, Row(lv, 4).Skip(1).Take(2));
                    Assert.Equal(new[] { "Fahrzeug", "3" }, Row(lv, 5).Skip(1).Take(2));
                    Assert.Equal(ColorTranslator.FromHtml("#FFA500").ToArgb(), lv.Items[5].BackColor.ToArgb());
                });

                WhileShown<FmsDetails>(() => Menu(tile, "OuterMenu").MenuItems[0].PerformClick(), d =>
                {
                    ListView lv = d.Controls.OfType<ListView>().Single();
                    // Seven rows are expected, with the Ortskenner in row 4 and the Info in row 6.
                    Assert.Equal(7, lv.Items.Count);
                    Assert.Equal(new[] { "Kennung", "66123456" }, Row(lv, 0));
                    Assert.Equal(new[] { "Ortskenner", "12" }, Row(lv, 4));
                    Assert.Equal(new[] { "Info", "Standort Wache 1" }, Row(lv, 6));
                    Assert.True(d.Controls.OfType<Button>().Single(b => b.Name == "btnBild").Enabled);
                    // The picture fills its dialog, also once the dialog is made narrower.
                    WhileShown<ImgDialog>(() => d.Controls.OfType<Button>().Single(b => b.Name == "btnBild").PerformClick(), img =>
                    {
                        // Painting happens after the dialog is shown, so WaitFor polls the screen
                        // until the pixel turns blue.
                        Assert.True(WaitFor(() => ScreenArgb(img, 200, 100) == Color.Blue.ToArgb()), "picture not shown");
                        // Only the width is halved; the height stays the same.
                        img.ClientSize = new Size(img.ClientSize.Width / 2, img.ClientSize.Height);
                        Assert.True(WaitFor(() => ScreenArgb(img, img.ClientSize.Width * 3 / 4, 100) == Color.Blue.ToArgb()), "picture not redrawn");
                    });
                });

                // A status picked by hand in the lamp's menu.
                WhileShown<ChangeStatusDialog>(() => Menu(tile, "InnerMenu").MenuItems[0].PerformClick(), d =>
                {
                    ComboBox cb = d.Controls.OfType<ComboBox>().Single();
                    // The combo box starts on the tile's current status, 4.
                    Assert.Equal("4", cb.SelectedItem);
                    cb.SelectedItem = "7";
                    // Setting DialogResult on the modal dialog ends it with OK, so WhileShown
                    // skips its own Close.
                    d.DialogResult = DialogResult.OK;
                });
                // The status picked in the dialog becomes the lamp's status.
                Assert.Equal(7, tile.GetFrzStatus());
                form.Close();
            }
        }

        /// <summary>
        /// Writes a 16-bit stereo PCM WAV: the RIFF size is 36 plus the data size, then a 16-byte
        /// fmt chunk with format 1, 2 channels, 22050 Hz, byte rate 22050 × 4, block align 4 and 16
        /// bits. The data chunk is frames × 4 bytes; 2205 frames give 8820 data bytes and a RIFF
        /// size of 8856. Each four-character tag is written as 4 single-byte chars.
        /// </summary>
        internal static void WriteWave(string path, short left, short right, int frames)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * 4); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)2);
                w.Write(22050); w.Write(22050 * 4); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(frames * 4);
                for (int i = 0; i < frames; i++) { w.Write(left); w.Write(right); }
            }
        }

        private static int ScreenArgb(Form c, int x, int y)
        {
            using (Bitmap b = new Bitmap(1, 1))
            {
                // Copies the pixel as it is displayed at that client point, so the result depends
                // on the form being visible and uncovered.
                using (Graphics g = Graphics.FromImage(b)) { g.CopyFromScreen(c.PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1)); }
                return b.GetPixel(0, 0).ToArgb();
            }
        }

        /// <summary>
        /// Polls every 20 ms for up to 10 seconds, pumping messages between polls, and checks done
        /// once more at the end, so a condition met right at the deadline still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void VolumeMeterShowsTheLevelsOfTheSoundCardsSamples()
        {
            // The two sound cards of SoundCardSetup.
            VolumeMeter meter = new VolumeMeter();
            // Both names come from the cards that SoundCardSetup added.
            Assert.Contains("Line In", meter.DeviceNames.Cast<string>());
            Assert.Contains("Mikrofon", meter.DeviceNames.Cast<string>());

            using (Form form = new Form { ClientSize = new Size(200, 130) })
            {
                // Set up as the admin's Quellen page does.
                meter.Orientation = Orientation.Vertical;
                meter.Size = new Size(62, 110);
                // Index -1 selects no device, so nothing runs while the form is shown and the
                // handler is attached.
                meter.SelectedDeviceIndex = -1;
                form.Controls.Add(meter);
                form.Show();
                VolumeChangedEventArgs last = null;
                // Keeps only the latest event, which the assertions after the first level check
                // read.
                meter.VolumeChanged += a => last = a;

                ProgressBarGradient[] bars = meter.Controls.OfType<ProgressBarGradient>().ToArray();
                Assert.Equal(2, bars.Length);
                // Ordered by Left, so the leftmost bar is the left channel, which the tooltip
                // checks below confirm.
                ProgressBarGradient leftBar = bars.OrderBy(b => b.Left).First();
                ProgressBarGradient rightBar = bars.OrderBy(b => b.Left).Last();
                // Reads the private tooltip field toolTip1.
                ToolTip tip = (ToolTip)typeof(VolumeMeter).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(meter);
                Assert.Equal("Linker Kanal", tip.GetToolTip(leftBar));
                Assert.Equal("Rechter Kanal", tip.GetToolTip(rightBar));

                meter.SelectedDeviceName = "Line In";
                Assert.True(meter.VisualizerOn);
                // The right sample -5000 is expected as 5000, its magnitude; the left one reads
                // 1200.
                Assert.True(WaitFor(() => leftBar.Value == 1200 && rightBar.Value == 5000),
                    "levels " + leftBar.Value + "/" + rightBar.Value);
                Assert.Equal(1200, last.NewLeft);
                Assert.Equal(5000, last.NewRight);

                // Another card: the meter restarts on it and follows its samples.
                meter.SelectedDeviceName = "Mikrofon";
                // The WAV holds -300 left and 7000 right, so the bars are expected at 300 and
                // 7000.
                Assert.True(WaitFor(() => leftBar.Value == 300 && rightBar.Value == 7000),
                    "levels " + leftBar.Value + "/" + rightBar.Value);

                meter.VisualizerOn = false;
                Assert.False(meter.VisualizerOn);
                // No device: nothing starts.
                meter.SelectedDeviceIndex = -1;
                // With index -1 selected, Start leaves VisualizerOn false.
                meter.Start();
                Assert.False(meter.VisualizerOn);
                form.Close();
            }
        }
    }
}
