/*
 * Runs the main BosFrame window in xUnit tests and checks its vehicle overview tiles, its GMap.NET
 * map window and its GPS-Mic lists. The constructor points XDG_CONFIG_HOME at a new temp folder,
 * so each test has its own user data folder. Settings and Store write generalconfig.xml and
 * data.db4o there before Start creates the frame. Loaded and Fms feed data through private fields
 * and methods, F and Call reach private members, and WaitFor pumps the message loop so timers and
 * posted calls run. Dispose kills the processes started by StandIn and restores the proxy and the
 * environment variable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Db4objects.Db4o;
using Demo;
using GMap.NET;
using GMap.NET.WindowsForms;
using Operator;
using VehicleButton;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main program's vehicle overview (R4), map (R6) and GPS-Mic windows (R7), in the
    /// BosFrame of a user data folder of its own, against the stand-ins of stubs/servers.
    /// </summary>
    public class MapTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a new folder name, for
        /// example map followed by 32 hex digits.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "map" + Guid.NewGuid().ToString("N"));
        readonly string user;
        readonly string repo;
        /// <summary>
        /// Field initializers run before the constructor changes the variable, so this keeps the
        /// value from before the test for Dispose to restore.
        /// </summary>
        readonly string xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Kept for Dispose, because the map tests replace the process-wide default proxy.
        /// </summary>
        readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Every process that StandIn starts is added here so that Dispose can kill it, even when
        /// the test fails.
        /// </summary>
        readonly List<Process> standIns = new List<Process>();

        /// <summary>
        /// xUnit needs a public parameterless constructor. Chaining to the private one lets the
        /// compiler fill CallerFilePath with this file's path.
        /// </summary>
        public MapTests() : this(null)
        {
        }

        /// <summary>
        /// The program and its vehicle tiles both read ApplicationData\RadioOperator, which Mono
        /// takes from XDG_CONFIG_HOME.
        /// </summary>
        private MapTests(string unused, [System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            // The source path ends in tests/MapTests.cs, so two GetDirectoryName calls give the
            // repository root: /r/tests/MapTests.cs becomes /r. StandIn builds script paths from
            // this root.
            repo = Path.GetDirectoryName(Path.GetDirectoryName(source));
            // This must come before the user data path is reset and read below, or the path would
            // still point at the real folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            Globals.SetUserDataPath(null);
            user = Globals.GetUserDataPath();
            // This proves the program's user data folder now lies inside the temp folder, so the
            // tests never touch real data.
            Assert.Equal(Path.Combine(dir, "RadioOperator"), user);
        }

        public void Dispose()
        {
            foreach (Process p in standIns)
            {
                // Kill throws if the process has already exited. That is swallowed so the
                // remaining processes and the restore steps still run.
                try { p.Kill(); } catch (Exception) { }
            }
            WebRequest.DefaultWebProxy = proxy;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            Globals.SetConfig(null);
            // The recursive delete removes everything the test and the program wrote. It only
            // works once the frame and the db4o file are closed.
            Directory.Delete(dir, true);
        }

        static T F<T>(object o, string field)
        {
            // GetField looks only at the runtime type. If no field has that name it returns null,
            // and GetValue then throws NullReferenceException. The cast must match the field's
            // type.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static object Call(object o, string method, params object[] args)
        {
            // The overload is chosen by the runtime types of the arguments, so no argument may be
            // null. With no arguments, as in Call(frame, "FillVehicleOverview"), the parameterless
            // method is found.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        static void Click(object o, string handler)
        {
            // Calls an event handler as WinForms would: the object as the sender and empty
            // EventArgs.
            Call(o, handler, o, EventArgs.Empty);
        }

        /// <summary>Pumps the message loop until the condition holds; fails after 30 s.</summary>
        static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before any wait, so a condition that already holds returns
            // at once.
            while (!condition())
            {
                // The time limit is checked inside the loop, so a condition that never comes true
                // fails with the text naming what was awaited.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "waited in vain for " + what);
                // DoEvents runs the timers, BeginInvoke callbacks and socket results that the
                // tests wait for on this thread. The short sleep keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        void Settings(Action<VAkos.Xmlconfig> set)
        {
            var config = new VAkos.Xmlconfig(Path.Combine(user, "generalconfig.xml"), true);
            set(config);
            // Commit writes the file. The tests call this before Start, so the values are on disk
            // when the frame is created.
            config.Commit();
        }

        void Store(params object[] objects)
        {
            using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(user, "data.db4o")))
            {
                foreach (object o in objects)
                    db.Store(o);
                // The using block closes the database before the program opens the same data.db4o.
                db.Commit();
            }
        }

        BosFrame Start()
        {
            BosFrame frame = new BosFrame();
            // Show and one DoEvents let the window's start-up messages run before the test drives
            // it.
            frame.Show();
            Application.DoEvents();
            return frame;
        }

        /// <summary>
        /// The data loaded by the lists' loader, then the frame fills the overview.
        /// </summary>
        static void Loaded(BosFrame frame, params Ort[] orte)
        {
            // Sets the private list that the vehicle overview is built from.
            typeof(BosFrame).GetField("orte", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame, orte.ToList());
            // The dictionary is keyed by Kennung, so two vehicles with the same Kennung would make
            // ToDictionary throw.
            typeof(BosFrame).GetField("fmsdict", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frame,
                orte.SelectMany(o => o.FMSs).ToDictionary(f => f.Kennung));
            Call(frame, "FillVehicleOverview");
        }

        static void Fms(BosFrame frame, string kennung, string status, int richtung, string text = "")
        {
            // Richtung selects which of the tile's two status values changes. Text carries extra
            // data, such as the position telegram in the map test.
            Call(frame, "SetVehicleStatus", new DataFms { Kennung = kennung, Status = status, Richtung = richtung, Text = text });
        }

        /// <summary>Starts a stand-in of stubs/servers on a free port and gives the port.</summary>
        int StandIn(string script, params string[] args)
        {
            Process p;
            // Port 0 lets a free port be chosen. Each argument is wrapped in double quotes, so
            // "Hauptmarkt 1, Nürnberg=49.4541,11.0775" stays one argument despite its spaces. An
            // argument must not contain a quote itself.
            int port = ActionStandIns.StandIn(Path.Combine(repo, "stubs", "servers", script), 0, string.Join(" ", args.Select(a => "\"" + a + "\"")), out p);
            standIns.Add(p);
            return port;
        }

        static Ort Ort(string name, params FMS[] fms)
        {
            Ort ort = new Ort { Name = name };
            // Each vehicle is added to the place's FMSs, which Loaded reads both for the list and
            // for the dictionary.
            ort.FMSs.AddRange(fms);
            return ort;
        }

        /// <summary>
        /// Checks tab layout, tile labels, both status fields, the blinking call request and
        /// clearing the overview.
        /// </summary>
        [Fact]
        public void FmsStatusChangesTilesInTheAdminsTabsAndACallRequestBlinksAndClears()
        {
            var rtw = new FMS { Kennung = "66123456", Bezeichnung = "RTW 1", Info = "Wache 1", Kennwort = "Rotkreuz 83/1", Ortsname = "Nord" };
            var lf = new FMS { Kennung = "61123457", Bezeichnung = "LF 16", Info = "Wache 2", Kennwort = "Florian 40/1", Ortsname = "Nord" };
            // The KTW belongs to place Süd but is put on the same tab as the RTW below, which
            // shows the tabs follow free.xml and not the places.
            var ktw = new FMS { Kennung = "66129999", Bezeichnung = "KTW", Info = "Wache 3", Kennwort = "Rotkreuz 85/1", Ortsname = "Süd" };
            // The admin's Übersicht: free tabs, stored in free.xml as its tree.
            Settings(c =>
            {
                // The free layout makes the overview read its tabs from free.xml.
                c.Settings["Aufteilung"]["Free"].boolValue = true;
                // The acknowledgement below is expected to end the call request, which this
                // setting enables.
                c.Settings["Sprechwunsch"]["DelAfterQuittung"].boolValue = true;
            });
            TreeView tree = new TreeView();
            TreeNode tabs = tree.Nodes.Add("Tabs");
            TreeNode rd = tabs.Nodes.Add("Rettungsdienst");
            TreeNode bs = tabs.Nodes.Add("Brandschutz");
            // Both tab nodes are tagged "Tab". The vehicle nodes below them are named "Bezeichnung
            // (Kennung)".
            rd.Tag = bs.Tag = "Tab";
            rd.Nodes.Add("RTW 1 (66123456)");
            rd.Nodes.Add("KTW (66129999)");
            bs.Nodes.Add("LF 16 (61123457)");
            // Written before Start, so the frame finds the tree when it builds the overview.
            new TreeViewXml().TreeViewToXml(tree, Path.Combine(user, "free.xml"));

            using (BosFrame frame = Start())
            using (Modals modals = new Modals { Answer = DialogResult.Yes })
            {
                // Vehicles exist only after this call, so the overview cannot be filled before it.
                Loaded(frame, Ort("Nord", rtw, lf), Ort("Süd", ktw));
                Click(frame, "menuItemFahrzeuge_Click");
                DummyFahrzeugWindow overview = F<DummyFahrzeugWindow>(frame, "m_FahrzeugWin");
                TabControl tabControl = overview.Controls.OfType<TabControl>().Single();
                Assert.True(overview.Visible);
                Assert.Equal(new[] { "Rettungsdienst", "Brandschutz" }, tabControl.TabPages.Cast<TabPage>().Select(p => p.Text));
                ExtendedButton[] tiles = overview.GetTiles().ToArray();
                // The tiles come in tree order, tab by tab: the RTW 1 and KTW tiles first, then LF
                // 16.
                Assert.Equal(new[] { "RTW 1", "KTW", "LF 16" }, tiles.Select(t => t.Label1));
                // A tile shows Info and Kennwort under its name, and a time of 00:00:00 before any
                // status.
                Assert.Equal(new[] { "Wache 1", "Rotkreuz 83/1", "00:00:00" }, new[] { tiles[0].Label2, tiles[0].Label3, tiles[0].Label4 });

                Fms(frame, "66123456", "3", 0);
                Fms(frame, "61123457", "2", 0);
                // The status-4 message has Richtung 1, so LF 16 keeps status 2 as its vehicle
                // status and shows 4 as its other status, as the next asserts check.
                Fms(frame, "61123457", "4", 1);
                Assert.Equal(3, tiles[0].GetFrzStatus());
                Assert.Equal(2, tiles[2].GetFrzStatus());
                Assert.Equal(Helper.GlobalData.NumberToDisplay("4"), tiles[2].GetLstStatus());
                // the status time takes the time of the status
                Assert.NotEqual("", tiles[0].StatusTime);
                // The fourth label shows the status time once a status has come in.
                Assert.Equal(tiles[0].StatusTime, tiles[0].Label4);

                // Call request of the KTW: its tile blinks until the control centre acknowledges
                // with status 15 (hexadecimal "F", as the parsers give it).
                Fms(frame, "66129999", "5", 0);
                // Waiting for on, off and on again proves the timer keeps toggling the blink and
                // does not merely set it once.
                WaitFor(() => F<bool>(tiles[1], "_Sprechwunsch"), "the tile to blink on");
                WaitFor(() => !F<bool>(tiles[1], "_Sprechwunsch"), "the tile to blink off");
                WaitFor(() => F<bool>(tiles[1], "_Sprechwunsch"), "the tile to blink on again");
                Fms(frame, "66129999", "F", 1);
                // After the acknowledgement the blink timer is stopped and the flag stays off, so
                // the tile cannot be left in its blinking state.
                Assert.False(F<System.Windows.Forms.Timer>(tiles[1], "_timerSprechwunsch").Enabled);
                Assert.False(F<bool>(tiles[1], "_Sprechwunsch"));

                // Datei > Leeren > Fahrzeugübersicht: the same vehicles without status.
                Click(frame, "fahrzeugübersichtToolStripMenuItem_Click");
                // Clearing keeps all three tiles and only empties their status text.
                Assert.Equal(3, overview.GetTiles().Count());
                Assert.All(overview.GetTiles(), t => Assert.Equal("", t.InnerButton.Text));
            }
        }

        static GMapOverlay Overlay(DummyMapWindow map)
        {
            return F<GMapOverlay>(map, "overlay");
        }

        static GMapMarker Marker(DummyMapWindow map, string name)
        {
            // The last marker whose Tag reads as the name is taken. The result is null when there
            // is none, which is what the report test waits on.
            return Overlay(map).Markers.LastOrDefault(m => m.Tag != null && m.Tag.ToString() == name);
        }

        /// <summary>
        /// Covers TETRA and FMS positions, going to a point and an address, adding a marker,
        /// deleting a place, and what the map restores after a restart.
        /// </summary>
        [Fact]
        public void MapShowsPositionsGoesToPointAndAddressAndKeepsThePlaces()
        {
            // The process is told that this one address maps to 49.4541,11.0775. Both map tests
            // build on that mapping.
            int geocoder = StandIn("geocoder.py", "--address", "Hauptmarkt 1, Nürnberg=49.4541,11.0775");
            // Web requests that use the default proxy now reach the local geocoder process.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + geocoder);
            Settings(c => c.Settings["Map"]["FahrzeugAuto"].boolValue = true);
            var lf = new FMS { Kennung = "61123457", Bezeichnung = "LF 16" };
            // Declared outside the first frame so that the second frame can compare with the
            // position set in the first.
            PointLatLng sammelplatz;

            // The modals object outlives both frames, so its dialog handlers and answers cover the
            // restart too.
            using (Modals modals = new Modals { Answer = DialogResult.Yes })
            {
                using (BosFrame frame = Start())
                {
                    Loaded(frame, Ort("Nord", lf));
                    Click(frame, "menuItemKarte_Click");
                    DummyMapWindow map = F<DummyMapWindow>(frame, "m_MapWin");
                    // The map loads asynchronously, so markers and positions are checked only
                    // after it reports being initialized.
                    WaitFor(map.IsInitialized, "the map");
                    GMapControl control = F<GMapControl>(map, "gMapMain");

                    // A TETRA position (Pro: behind the check of DummyTetraList.Add) and a vehicle's
                    // FMS position telegram (GPS raster) put markers on the map.
                    DummyTetraList tetra = F<DummyTetraList>(frame, "m_tetraList");
                    // The TETRA list must draw on this same map window, or its marker would not
                    // appear in this overlay.
                    Assert.Same(map, tetra._mapWin);
                    Call(tetra, "ShowInMap", new GpsCoordinate { Latitude = 49.46, Longitude = 11.09 }, "Florian 40/1", new object());
                    // The marker is tagged with the name passed to ShowInMap.
                    Assert.Equal(new PointLatLng(49.46, 11.09), Marker(map, "Florian 40/1").Position);
                    double lat = 0, lng = 0;
                    // The expected position is computed from the same telegram text with a fresh
                    // GpsRaster. The program must then land on exactly these coordinates.
                    Assert.True(FahrzeugGps.FahrzeugGPS.CalcPos("12345677", ref lat, ref lng, new FahrzeugGps.GpsRaster()));
                    Fms(frame, "61123457", "3", 0, "12345677");
                    // The marker from the FMS telegram is tagged with the vehicle's Bezeichnung,
                    // not its Kennung.
                    Assert.Equal(new PointLatLng(lat, lng), Marker(map, "LF 16").Position);

                    // Go to a point, saved under its name.
                    modals.On<GoToPointDialog>(d =>
                    {
                        // The latitude uses a comma and the longitude a dot. The assert below
                        // expects 48.1374 and 11.5755, so the dialog must accept both decimal
                        // separators.
                        d.Controls["txtLat"].Text = "48,1374";
                        d.Controls["txtLng"].Text = "11.5755";
                        d.Controls["txtName"].Text = "Marienplatz";
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    // The handler is registered first because the click opens the dialog modally,
                    // and that handler fills it in.
                    Click(map, "tsbGoTo_Click");
                    Assert.Equal(new PointLatLng(48.1374, 11.5755), control.CurrentPosition);

                    // An address dropped on the map is looked up by the geocoder.
                    modals.On<GoToAdresseInMapDlg>(d => ((Button)d.AcceptButton).PerformClick());
                    // The dropped string is the text the geocoder process knows, so the lookup
                    // succeeds.
                    Call(map, "DummyMapWindow_DragDrop", map, new DragEventArgs(new DataObject("Hauptmarkt 1, Nürnberg"), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                    // The map moves to the coordinates from the geocoder.
                    Assert.Equal(new PointLatLng(49.4541, 11.0775), control.CurrentPosition);

                    // A marker added with the map's context menu, named in the prompt.
                    Call(map, "gMapMain_MouseDown", control, new MouseEventArgs(MouseButtons.Right, 1, control.Width / 2, control.Height / 2, 0));
                    // The handler is registered before the menu item opens the prompt.
                    modals.On<PromptDialog>(d =>
                    {
                        d.Controls["txtInput"].Text = "Sammelplatz";
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    Call(map, "MenuMarkerGreen_Klick", map, EventArgs.Empty);
                    // Computed after the marker is added. The right click was at the control's
                    // centre pixel, so the marker should stand at that pixel's position.
                    sammelplatz = control.FromLocalToLatLng(control.Width / 2, control.Height / 2);
                    // Single also proves exactly one marker carries this tooltip.
                    Assert.Equal(sammelplatz, Overlay(map).Markers.Single(m => m.ToolTipText == "Sammelplatz").Position);

                    // Verwalten: the first start's default place is deleted.
                    modals.On<MapDataManager>(d =>
                    {
                        DataGridView grid = (DataGridView)d.Controls["dgvLocations"];
                        // The row named Nürnberg is selected so that Löschen deletes it.
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Name"].Value == "Nürnberg").Cells["Name"];
                        // after this handler, so that modals answers the question
                        d.BeginInvoke(new Action(() =>
                        {
                            d.Controls.OfType<Button>().Single(b => b.Text == "Löschen").PerformClick();
                            d.Close();
                        }));
                    });
                    Click(map, "tsbPin_Click");
                    // Closing the frame saves the places and markers that the second start reads.
                    frame.Close();
                }

                // After a restart the map offers the places, starts at the last one and shows the
                // marker set by hand.
                using (BosFrame frame = Start())
                {
                    Click(frame, "menuItemKarte_Click");
                    DummyMapWindow map = F<DummyMapWindow>(frame, "m_MapWin");
                    WaitFor(map.IsInitialized, "the map");
                    ToolStripDropDownButton goTo = F<ToolStripDropDownButton>(map, "tsbGoTo");
                    // Nürnberg is missing from the list, so the deletion was saved. The two places
                    // come in this order.
                    Assert.Equal(new[] { "Hauptmarkt 1, Nürnberg", "Marienplatz" }, goTo.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    // The map starts at the address looked up last, not at the point visited
                    // before it.
                    Assert.Equal(new PointLatLng(49.4541, 11.0775), F<GMapControl>(map, "gMapMain").CurrentPosition);
                    // The hand-set marker comes back at the same position after the restart.
                    Assert.Equal(sammelplatz, Overlay(map).Markers.Single(m => m.ToolTipText == "Sammelplatz").Position);
                }
            }
        }

        /// <summary>
        /// An address the geocoder does not know keeps the dialog open with its message; Abbrechen then
        /// leaves the map where it was and stores no place.
        /// </summary>
        [Fact]
        public void UnknownAddressKeepsTheDialogOpenAndStoresNoPlace()
        {
            // The geocoder process knows only Hauptmarkt 1, so the address dropped below has no
            // match.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + StandIn("geocoder.py", "--address", "Hauptmarkt 1, Nürnberg=49.4541,11.0775"));
            // No Answer is set here. The only message is expected to be the failed lookup.
            using (Modals modals = new Modals())
            using (BosFrame frame = Start())
            {
                Click(frame, "menuItemKarte_Click");
                DummyMapWindow map = F<DummyMapWindow>(frame, "m_MapWin");
                WaitFor(map.IsInitialized, "the map");
                PointLatLng before = F<GMapControl>(map, "gMapMain").CurrentPosition;
                // Recorded so the test can show afterwards that the failed lookup stored no place.
                int places = map.RecentLocations.Rows.Count;
                bool open = false;
                // Posting runs the clicks inside the dialog's own modal loop. The inner post runs
                // only after the failed lookup has been handled, so open records whether the
                // dialog survived it.
                modals.On<GoToAdresseInMapDlg>(d => d.BeginInvoke(new Action(() =>
                {
                    ((Button)d.AcceptButton).PerformClick();
                    // once the dialog's loop has run on
                    d.BeginInvoke(new Action(() =>
                    {
                        open = d.Visible;
                        ((Button)d.CancelButton).PerformClick();
                    }));
                })));
                Call(map, "DummyMapWindow_DragDrop", map, new DragEventArgs(new DataObject("Irgendwo 99"), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                // Exactly one message is shown, and it is the one for the address that was not
                // found.
                Assert.Equal(new[] { "Konnte angegebene Adresse nicht finden." }, modals.Messages);
                Assert.True(open);
                Assert.Equal(before, F<GMapControl>(map, "gMapMain").CurrentPosition);
                // The number of places is unchanged, so cancelling stored nothing.
                Assert.Equal(places, map.RecentLocations.Rows.Count);
            }
        }

        /// <summary>
        /// The units list is written on exit and read at the next start: each unit of data.db4o shows
        /// once, whether the list is shown before or after the units are added, and the list's timer
        /// runs on. Pro: behind the check of FillVehicleOverview.
        /// </summary>
        [Fact]
        public void GpsMicUnitsShowOnceAfterARestart()
        {
            // Closing the frame then saves the list without asking, which the file check at the
            // end relies on.
            Settings(c => c.Settings["Lists"]["DontAskForSaving"].boolValue = true);
            Store(new Mic { Identifier = "4711", Name = "Trupp 1", GroupName = "Angriffstrupp", BgColor = Color.Gold });
            // Three starts: the first has no saved list, the second reads the saved one, and the
            // third connects the units before showing the list instead of after.
            for (int start = 0; start < 3; start++)
            {
                using (BosFrame frame = Start())
                {
                    // The list is read before it is shown, so the same window object is checked in
                    // every step.
                    DummyMicEinheitenList units = F<DummyMicEinheitenList>(frame, "m_MicEinheitenList");
                    if (start == 2)
                        Call(frame, "InitGpsMic");
                    // Opens the units list. The auto-hide content below then slides it out so it
                    // becomes visible.
                    Click(frame, "toolStripMenuItem1_Click");
                    // shown at the top, auto-hidden: a click on its tab slides it out
                    F<WeifenLuo.WinFormsUI.Docking.DockPanel>(frame, "dockPanel").ActiveAutoHideContent = units;
                    WaitFor(() => units.Visible, "the units list");
                    // the saved row keeps the unit's colour
                    if (start == 1)
                        Assert.Equal(Color.Gold.ToArgb(), units.GetListView().Items[0].BackColor.ToArgb());
                    // On the first two starts the units are connected after the list is shown, on
                    // the third before it. Both orders must give a single row.
                    if (start < 2)
                        Call(frame, "InitGpsMic");
                    // Exactly one row with identifier 4711 proves the saved row and the unit from
                    // data.db4o were not both added.
                    Assert.Equal(new[] { "4711" }, units.GetListView().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                    // A timer tick must run without error after a restart.
                    Click(units, "timer1_Tick");
                    frame.Close();
                    // The list is written when the frame closes, which the next start reads.
                    Assert.True(File.Exists(units.GetSerializeFilePath()));
                }
            }
        }

        /// <summary>
        /// Covers reports in both lists and on the map, a position query, column and clipboard
        /// options, panic and its reset, and a text row.
        /// </summary>
        [Fact]
        public void GpsMicReportsShowInListsAndMapPositionIsAskedAndPanicIsReset()
        {
            string reports = Path.Combine(dir, "reports.txt");
            string commands = Path.Combine(dir, "commands.log");
            // The process reads report lines appended to reports and logs the commands it receives
            // to commands. The test writes to the first and checks the second.
            int port = StandIn("gpsmicbase.py", "--input", reports, "--out", commands);
            Settings(c =>
            {
                c.Settings["GpsMic"]["Host"].Value = "127.0.0.1";
                c.Settings["GpsMic"]["Port"].intValue = port;
                // The asserts below check that the Mic list picks up this grid line setting.
                c.Settings["Gridlines"]["Mic"].boolValue = true;
            });
            // One unit, 4711, which the reports below refer to.
            Store(new Mic { Identifier = "4711", Name = "Trupp 1", GroupName = "Angriffstrupp" });

            using (BosFrame frame = Start())
            using (Modals modals = new Modals { Answer = DialogResult.Yes })
            {
                DummyMicEinheitenList units = F<DummyMicEinheitenList>(frame, "m_MicEinheitenList");
                ListView unitList = units.GetListView();
                ListView micList = F<DummyMicList>(frame, "m_MicList").GetListView();
                Assert.True(micList.GridLines);
                DummyMapWindow map = F<DummyMapWindow>(frame, "m_MapWin");
                // Without the Pro version the data's load opens no connection to the base station.
                Loaded(frame);
                // Until the units are connected there is no stream to the base station and the
                // unit list stays empty.
                Assert.Null(units.GpsStream);
                Assert.Equal(0, unitList.Items.Count);

                // Pro: behind the check of FillVehicleOverview.
                Call(frame, "InitGpsMic");
                Click(frame, "menuItemGps_Click");
                Click(frame, "toolStripMenuItem1_Click");
                // The third column shows the unit's name from data.db4o.
                Assert.Equal("Trupp 1", unitList.Items[0].SubItems[2].Text);
                File.AppendAllText(reports, "4711 Report 49.45 11.07\n");
                // The map is initialized asynchronously, so the wait covers the list row, the map
                // and the marker together.
                WaitFor(() => micList.Items.Count == 1 && map.IsInitialized() && Marker(map, "Trupp 1") != null, "the report");
                Assert.Equal(new PointLatLng(49.45, 11.07), Marker(map, "Trupp 1").Position);
                // A single marker for the unit means later reports move it and do not add another.
                Assert.Single(Overlay(map).Markers, m => "Trupp 1".Equals(m.Tag));
                // The fifth column shows the type of the last report.
                Assert.Equal("Positionsbericht", unitList.Items[0].SubItems[4].Text);

                // Ask the position: the base answers with the unit's last position.
                Assert.NotEqual(IntPtr.Zero, unitList.Handle);
                unitList.Items[0].Selected = true;
                F<ToolStripMenuItem>(units, "aktuellerStandortToolStripMenuItem").PerformClick();
                // The answer to the query adds a second row to the Mic list.
                WaitFor(() => micList.Items.Count == 2, "the answer to the position query");
                Assert.Contains("GETPOS UID=4711", File.ReadAllText(commands));
                // Items[0] is the answer, so new rows go to the top of the Mic list.
                Assert.Equal("Standortabfrage", micList.Items[0].SubItems[8].Text);

                // Spalten...: ToGroup, hidden at first, is shown; In Zwischenablage: a line per entry.
                DummyMicList micWindow = F<DummyMicList>(frame, "m_MicList");
                modals.On<ColHider>(d =>
                {
                    // Item 10 is the hidden ToGroup column. DialogResult OK tells the list to
                    // apply the change.
                    d.Controls.OfType<CheckedListBox>().Single().SetItemChecked(10, true);
                    d.DialogResult = DialogResult.OK;
                });
                Click(micWindow, "spaltenToolStripMenuItem_Click_1");
                Assert.NotEqual(0, micList.Columns[10].Width);
                Click(micWindow, "inZwischenablageToolStripMenuItem_Click");
                // Two lines on the clipboard, one for each of the two Mic list rows.
                Assert.Equal(2, Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);

                // Panic: the unit turns red, then is reset through the base station.
                File.AppendAllText(reports, "4711 Panic 49.46 11.08\n");
                // A panic report colours the unit's row red.
                WaitFor(() => unitList.Items[0].BackColor == Color.Red, "the panic");
                // The panic report also moves the unit's marker.
                Assert.Equal(new PointLatLng(49.46, 11.08), Marker(map, "Trupp 1").Position);
                F<ToolStripMenuItem>(units, "panicResetToolStripMenuItem").PerformClick();
                WaitFor(() => unitList.Items[0].BackColor != Color.Red, "the panic reset");
                // The reset is sent to the base station as a command for this unit.
                Assert.Contains("RSTPANIC UID=4711", File.ReadAllText(commands));
                // The newest row records the reset.
                Assert.Equal("Panik zurückgesetzt", micList.Items[0].SubItems[8].Text);

                // A row added as plain text is no drag source.
                micWindow.Add("Meldung");
                Rectangle row = micList.Items[0].Bounds;
                // A left-button move over the text row has nothing asserted after it. The test
                // passes only if the handler returns without throwing.
                Call(micWindow, "listView1_MouseMove", micList, new MouseEventArgs(MouseButtons.Left, 0, row.X + row.Width / 2, row.Y + row.Height / 2, 0));
            }
        }
    }
}
