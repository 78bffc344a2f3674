/*
 * Shows a map in a dock tool window with markers for incident sites, vehicle positions, GPS
 * microphones and radio devices, hand-placed markers, and a table of recent locations. Load does
 * most of the setup: it configures map access, gives RecentLocations its columns, reads
 * locations.xml (seeding one default row if that fails), picks the start position, builds the
 * right-click menu, creates the single overlay and the red go-to marker, and reloads hand markers.
 * GoToPoint, JumpToMarker, SetMicIcon and the duplicate removal in AddMarkerGps use overlay or
 * goToMarker, which exist only after Load, as IsInitialized reports. Incoming positions pass
 * through the AddMarker overloads into AddMarkerGps. Hand markers are tracked with their kind so
 * SaveMarkers and LoadMarkers can round-trip them through markers.xml, and every row change in
 * RecentLocations rebuilds the Go-to dropdown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

using GeoUtility;
using GeoUtility.GeoSystem;

using log4net;

using FahrzeugGps;
using Demo;

namespace Operator
{
    public partial class DummyMapWindow : ToolWindow
    {
        /// <summary>
        /// Recent-locations file in the user data folder; Load reads it and, when reading fails,
        /// writes the seeded default table back to it.
        /// </summary>
        public readonly string _file = Path.Combine(Globals.GetUserDataPath(), "locations.xml");
        /// <summary>
        /// Marker, die über das Kontextmenü gesetzt wurden, mit ihrer Art ("Rot", "Grün", "Gelb"
        /// oder die Bilddatei); sie werden beim Beenden wie die letzten Orte gespeichert.
        /// </summary>
        public readonly string _markerFile = Path.Combine(Globals.GetUserDataPath(), "markers.xml");
        /// <summary>
        /// Keyed by marker instance, so adding the same marker again only overwrites its kind.
        /// Kinds are "Rot", "Grün", "Gelb" or an image file path, and LoadMarkers turns them back
        /// into markers. Entries are not removed here; SaveMarkers filters them by overlay
        /// membership and visibility instead.
        /// </summary>
        private readonly Dictionary<GMapMarker, string> _handMarker = new Dictionary<GMapMarker, string>();
        /// <summary>
        /// Offsets start at the GpsRaster defaults, are overridden by SetGpsRaster from
        /// configuration during Load, and are passed to FahrzeugGPS.CalcPos when an FMS text is
        /// converted to a position.
        /// </summary>
        private GpsRaster _raster = new GpsRaster();
        private Regex r_telegramm8 = new Regex("(N|S)([0-9A-F]{8})(E|W)([0-9A-F]{8})");
        private Regex r_telegramm7 = new Regex("(N|S)([0-9A-F]{7})(E|W)([0-9A-F]{7})");
        private Regex r_telegramm8dec = new Regex("(N|S)([0-9]{8})(E|W)([0-9]{8})");
        private Regex r_telegramm7dec = new Regex("(N|S)([0-9]{7})(E|W)([0-9]{7})");
        /// <summary>
        /// Matches exactly 8 uppercase hex characters standing alone between whitespace or string
        /// ends. For "12 0A1B2C3D" the match value is " 0A1B2C3D", including the leading space,
        /// which is why the caller trims it.
        /// </summary>
        private Regex r_GPS = new Regex(@"(^|\s)[0-9A-F]{8}(\s|$)");

        /// <summary>
        /// Chooses the marker style in AddMarker: Einsatzort gives a green Google marker,
        /// Fahrzeugposition a car icon, and TetraFug a device picture.
        /// </summary>
        public enum CoordinateType
        {
            Einsatzort,
            Fahrzeugposition,
            TetraFug
        }

        /// <summary>
        /// RecentLocations is created here but gets its columns only in Load. The row handlers are
        /// attached before Load fills the table, so every later addition, change or deletion
        /// refreshes the Go-to dropdown.
        /// </summary>
        public DummyMapWindow()
        {
            InitializeComponent();
            this.RecentLocations = this.RecentLoactionsDS.Tables.Add("Location");
            this.RecentLocations.RowChanged += new System.Data.DataRowChangeEventHandler(this.RecentLocations_RowChangedDeleted);
            this.RecentLocations.RowDeleted += new System.Data.DataRowChangeEventHandler(this.RecentLocations_RowChangedDeleted);
            this.logger = LogManager.GetLogger(typeof(DummyMapWindow));
            this._draw = this.CreateGraphics();
        }

        /// <summary>
        /// Reports whether Load has already run, since the overlay is created only there.
        /// </summary>
        public bool IsInitialized()
        {
            return this.overlay != null;
        }

        /// <summary>
        /// Applies the zoom first and then moves the map through the single-argument overload.
        /// </summary>
        public void GoToPoint(PointLatLng point, int zoom)
        {
            this.gMapMain.Zoom = zoom;
            this.GoToPoint(point);
        }

        /// <summary>
        /// Moves both the map center and the red go-to marker. goToMarker is created in Load, so
        /// calling this earlier throws a NullReferenceException.
        /// </summary>
        public void GoToPoint(PointLatLng point)
        {
            this.gMapMain.CurrentPosition = point;
            this.goToMarker.Position = point;
        }

        /// <summary>
        /// Forwards the coordinate to AddMarkerGps with the flags for the given type. A type
        /// outside the three listed values adds nothing.
        /// </summary>
        public void AddMarker(GpsCoordinate coordinate, string name, CoordinateType type, Tetra fug = null)
        {
            double lat = coordinate.Latitude;
            double longi = coordinate.Longitude;
            if (type == CoordinateType.Einsatzort)
                AddMarkerGps(lat, longi, name);
            else if (type == CoordinateType.Fahrzeugposition)
                AddMarkerGps(lat, longi, name, true, false, false, false, false);
            else if (type == CoordinateType.TetraFug)
                AddMarkerGps(lat, longi, name, false, false, false, false, true, fug);
        }

        /// <summary>
        /// Ob der Text eines FMS-Telegramms eine Fahrzeugposition (8 Hex-Zeichen) enthält.
        /// </summary>
        public bool HasPosition(string fmsText)
        {
            // A null text gives false instead of throwing, so callers can check this before
            // calling AddMarker(string, string).
            return fmsText != null && r_GPS.IsMatch(fmsText);
        }

        /// <summary>
        /// Setzt die Fahrzeugposition aus dem Text eines FMS-Telegramms, mit dem GPS-Raster berechnet.
        /// </summary>
        public void AddMarker(string fmsText, string name)
        {
            // If CalcPos returns false, nothing is added. A null text throws in Regex.Match, so
            // callers should check HasPosition first.
            double lat = 0;
            double lng = 0;
            if (FahrzeugGPS.CalcPos(r_GPS.Match(fmsText).Value.Trim(), ref lat, ref lng, this._raster))
                AddMarker(new GpsCoordinate { Latitude = lat, Longitude = lng }, name, CoordinateType.Fahrzeugposition);
        }

        /// <summary>
        /// The label is the Mic's name when metadata is given, otherwise the report UID, and it
        /// becomes the marker Tag used to replace earlier markers. Reports with GPS draw a panic,
        /// low-battery or normal icon. Reports without GPS only matter for AutoReportON and
        /// AutoReportOFF, which redraw an existing marker.
        /// </summary>
        public void AddMarker(GpsMicData.MicGpsReport report, Mic meta)
        {
            string name;
            if (meta != null)
                name = meta.Name;
            else
                name = report.UID;

            if (report.GPS != null)
            {
                bool isPanic = report.Method == GpsMicSerial.Enums.MethodType.Panic;
                bool isLowBat = report.Method == GpsMicSerial.Enums.MethodType.LowBatt;
                if(isPanic)
                    DrawPanicBar(name);
                AddMarkerGps(report.GPS.Lat, report.GPS.Long, name, false, true, isPanic, isLowBat);
            }
            else
            {
                if (report.Method == GpsMicSerial.Enums.MethodType.AutoReportOFF)
                    SetMicIcon(name, false);
                else if (report.Method == GpsMicSerial.Enums.MethodType.AutoReportON)
                    SetMicIcon(name, false);
            }
        }

        private void DrawPanicBar(string name)
        {
        }

        /// <summary>
        /// Centers on the first overlay marker whose Tag text equals the name. If none matches, the
        /// view does not move. The overlay must exist, so Load has to run first.
        /// </summary>
        public void JumpToMarker(string name, bool showToolTip)
        {
            foreach (GMapMarker m in this.overlay.Markers)
            {
                if (m.Tag != null)
                {
                    if (m.Tag.ToString() == name)
                    {
                        this.gMapMain.CurrentPosition = m.Position;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// With all flags false, this produces the plain green marker used for Einsatzort.
        /// </summary>
        private void AddMarkerGps(double lat, double longi, string name)
        {
            AddMarkerGps(lat, longi, name, false, false, false, false);
        }

        /// <summary>
        /// Flags are checked in order kfz, gpsmic, then tetraFug, so only the first true one picks
        /// the icon. For icon markers, any earlier marker with the same Tag name is removed, so
        /// each name shows once. Green markers from the else branch are added without that removal.
        /// </summary>
        private void AddMarkerGps(double lat, double longi, string name, bool kfz, bool gpsmic, bool panic, bool lowbat, bool tetraFug = false, Tetra fug = null)
        {
            // Any position with zero latitude or zero longitude counts as missing. For example,
            // (0, 11.07) is dropped without adding a marker.
            if (lat == 0 || longi == 0)
                return;
            // locate map
            PointLatLng point = new PointLatLng(lat, longi);

            GMapMarker marker = null;
            bool recenter = true;

            if (kfz || gpsmic || tetraFug)
            {
                MarkerModel model = null;

                if (kfz)
                {
                    model = new MarkerModel(Operator.Properties.Resources.car, "Punkt");
                }
                else if (gpsmic)
                {
                    if (panic)
                        model = new MarkerModel(Operator.Properties.Resources.user_panic, "Panic");
                    else if (lowbat)
                        model = new MarkerModel(Operator.Properties.Resources.user_lowbat, "BatterieLow");
                    else
                        model = new MarkerModel(Operator.Properties.Resources.user_white, "GPSMic");
                }
                else if (tetraFug)
                {
                    if (fug != null)
                    {
                        // A picture whose file name begins with the device ID takes priority. A
                        // missing folder, no matching file, or a vanished file falls back to the
                        // built-in device icon.
                        string f = LookupPicture(fug.ID);
                        if (f != String.Empty && File.Exists(f))
                        {
                            model = new MarkerModel(f, name);
                        }
                        else
                        {
                            model = new MarkerModel(Operator.Properties.Resources.ipod_cast, name);
                        }
                    }
                    else
                    {
                        model = new MarkerModel(Operator.Properties.Resources.ipod_cast, name);
                    }
                }

                if (model != null)
                {
                    marker = new GMapMarkerCustom(point, model.Img);
                    if (tetraFug)
                    {
                        // Device pictures keep their aspect ratio at a height of 5. For a 64-wide,
                        // 40-high image, the scale is 0.125 and the size becomes 8×5.
                        Point p = this.GetSizeFromMaxHeight(5, model.Img.Height, model.Img.Width);
                        marker.Size = new System.Drawing.Size(p.X, p.Y);
                    }
                    else
                        marker.Size = new System.Drawing.Size(30, 50);
                    marker.Tag = name;

                    //bereits vorhandunen MicGPSKoordinaten löschen

                    if (this.overlay.Markers.Count > 0)
                    {
                        // Matches are collected first and removed after the loop, because changing
                        // a .NET collection while it is being enumerated is not allowed.
                        List<GMapMarker> deleteList = new List<GMapMarker>();
                        foreach (GMapMarker m in this.overlay.Markers)
                        {
                            if (m.Tag != null)
                            {
                                if (m.Tag.ToString() == name)
                                {
                                    deleteList.Add(m);
                                    // When a microphone report replaces an existing marker, the
                                    // view stays where it is, so repeated reports do not keep
                                    // pulling the map. The first report for a name still centers
                                    // on it.
                                    if (gpsmic)
                                        recenter = false;
                                }
                            }
                        }
                        foreach (GMapMarker m in deleteList)
                            this.overlay.Markers.Remove(m);
                    }
                }
            }
            else
            {
                marker = new GMapMarkerGoogleGreen(point);
            }
            // Device markers keep the scaled size set above; all others are 30×50.
            if (!tetraFug)
                marker.Size = new System.Drawing.Size(30, 50);
            marker.TooltipMode = MarkerTooltipMode.OnMouseOver;

            // With textShow true, the tooltip is just the name (see SetTooltip).
            this.SetTooltip(ref marker, name, point, true, true, true);

            if (overlay != null)
                this.overlay.Markers.Add(marker);
            // The map centers on the new marker unless a microphone marker was replaced above.
            if (recenter)
                this.gMapMain.CurrentPosition = point;
        }

        /// <summary>
        /// Scales width and height by maxHeight/height and truncates toward zero. For example,
        /// maxHeight 5, height 64 and width 48 give a scale of 0.078125, so x = 3 (3.75 truncated)
        /// and y = 5.
        /// </summary>
        private Point GetSizeFromMaxHeight(int maxHeight, int height, int width)
        {
            double scale = (double)maxHeight / height;

            int x = (int)(width * scale);
            int y = (int)(height * scale);

            return new Point(x, y);
        }

        /// <summary>
        /// Sucht in den User Data (Configuration\images\issi\) nach einem Bild
        /// das mit der ISSI beginnt. Gibt bei erfolgreicher Suche den Dateinamen komplett
        /// zurück, andernfalls ein leerer String
        /// </summary>
        /// <param name="ident">Issi der Gegenstelle</param>
        /// <returns></returns>
        private string LookupPicture(string ident)
        {
            // This is a prefix match on the file name, so ident "1234" also matches "12345.png".
            // The first such file in Directory.GetFiles order wins. The result stays empty when
            // the folder is missing or nothing matches.
            string res = string.Empty;
            string imageFolder = Path.Combine(Globals.GetUserDataPath(), @"images\issi");
            if (Directory.Exists(imageFolder))
            {
                string[] fi = Directory.GetFiles(imageFolder);
                foreach (string c in fi)
                {
                    if (Path.GetFileName(c).StartsWith(ident))
                    {
                        res = c;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// The flag is passed through as the panic state; AutoReportON and AutoReportOFF reports
        /// both redraw the microphone with the normal icon. Only the last marker carrying the name
        /// is used.
        /// </summary>
        private void SetMicIcon(string name, bool panic)
        {
            GMapMarker m = null;
            // The loop does not break, so when several markers share the name, the last one in
            // overlay order is used.
            foreach (GMapMarker ma in this.overlay.Markers)
            {
                if (ma.Tag != null)
                {
                    if (ma.Tag.ToString() == name)
                    {
                        m = ma;
                    }
                }
            }
            if (m != null)
            {
                // Redraws at the same position through the microphone path, which removes the old
                // marker and, because one existed, leaves the view where it is. No marker with the
                // name means nothing happens.
                AddMarkerGps(m.Position.Lat, m.Position.Lng, name, false, true, panic, false);
            }    
        }

        private void ShowDownloadError()
        {
            MsgBoxCheck.MessageBox dlg = new MsgBoxCheck.MessageBox();
            dlg.Show("Software\\GarroRia\\Settings", "MapDownloadError", DialogResult.OK, "Diese Meldung nicht wieder anzeigen",
                Properties.Resources.MapDownloadFailed,
                "Fehler",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
            );
        }

        private void DummyMapWindow_Load(object sender, EventArgs e)
        {
            // ServerOnly makes GMap fetch tiles from the server without using its local cache.
            Singleton<GMaps>.Instance.Mode = GMap.NET.AccessMode.ServerOnly;
            Singleton<GMaps>.Instance.UsePlacemarkCache = true;

            this.gMapMain.MaxZoom = 17;
            this.gMapMain.MinZoom = 1;

            // Sets a start zoom of 5, which is overwritten below by the most recently used
            // location's zoom when one can be read.
            this.gMapMain.Zoom = this.gMapMain.MinZoom + 4;
            this.gMapMain.DragButton = MouseButtons.Left;

            // The columns must exist before ReadXml and before the fallback row is added, because
            // both rely on this schema and its types.
            this.RecentLocations.Columns.Add("Id", typeof(Guid));
            this.RecentLocations.Columns.Add("Name", typeof(string));
            this.RecentLocations.Columns.Add("Coordinate", typeof(PointLatLng));
            this.RecentLocations.Columns.Add("LastUsed", typeof(DateTime));
            this.RecentLocations.Columns.Add("Zoom", typeof(int));
            this.RecentLocations.Columns.Add("Start", typeof(bool));
            try
            {
                this.RecentLocations.ReadXml(this._file);
            }
            catch (Exception ex1)
            {
                logger.ErrorFormat("Cannot read locations.xml: {0}", ex1.Message);
                logger.DebugFormat("Stack Trace: {0}", ex1.StackTrace);
                // The seeded row has five values, so its Start column stays DBNull; the check
                // before the cast below handles that.
                this.RecentLocations.Rows.Add(new object[] { Guid.NewGuid(), "Nürnberg", new PointLatLng(49.450641, 11.078124), DateTime.Now, 5 });
                try
                {
                    this.RecentLocations.WriteXml(this._file);
                }
                catch (Exception ex2)
                {
                    logger.ErrorFormat("Cannot create locations.xml: {0}", ex2.Message);
                    logger.DebugFormat("Stack Trace: {0}", ex2.StackTrace);
                }
            }

            // Rows are sorted newest first. The first row flagged Start sets the position;
            // otherwise the newest row does. Zoom always comes from the newest row, even when a
            // different row set the position. With an empty table, indexing [0] throws and the
            // catch falls back to Nürnberg while keeping zoom 5.
            DataRow[] orderedTbl = this.RecentLocations.Select("1=1", "LastUsed DESC");
            try
            {
                bool set = false;
                foreach (DataRow x in orderedTbl)
                {
                    if (x["Start"].ToString() != "" && (bool)x["Start"])
                    {
                        this.gMapMain.CurrentPosition = (PointLatLng)x["Coordinate"];
                        set = true;
                        break;
                    }
                }
                if (!set)
                    this.gMapMain.CurrentPosition = (PointLatLng)orderedTbl[0]["Coordinate"];

                this.gMapMain.Zoom = (int)orderedTbl[0]["Zoom"];
            }
            catch (Exception ex)
            {
                logger.DebugFormat("Cannot find Last location: {0}", ex.Message);
                logger.DebugFormat("Stack Trace: {0}", ex.StackTrace);

                logger.Debug("Settings default Position: 49.450641, 11.078124 (Nürnberg)");
                this.gMapMain.CurrentPosition = new PointLatLng(49.450641, 11.078124);
            }

            // RightKlick-Menue auf der Karte
            ContextMenu menue = new ContextMenu();

            menue.MenuItems.Add(new MenuItem("Roter Marker", new EventHandler(MenuMarkerRed_Klick)));
            menue.MenuItems.Add(new MenuItem("Grüner Marker", new EventHandler(MenuMarkerGreen_Klick)));
            menue.MenuItems.Add(new MenuItem("Anderer...", new EventHandler(MenuMarkerMore_Klick)));
            menue.MenuItems.Add(new MenuItem("Taktisches Zeichen...", new EventHandler(MenuMarkerTakt_Klick)));
            // Kept in a field so MouseDown can show this item only when the cursor is over a
            // marker.
            this.deleteMarker = new MenuItem("Marker löschen", new EventHandler(MenuMarkerDelete_Klick));
            menue.MenuItems.Add(this.deleteMarker);

            this.gMapMain.ContextMenu = menue;

            // map create
            {
                // One overlay holds every marker, including the go-to marker placed at the start
                // position just chosen.
                this.overlay = new GMapOverlay(this.gMapMain, "Overlay");
                this.gMapMain.Overlays.Add(this.overlay);

                this.goToMarker = new GMapMarkerGoogleRed(this.gMapMain.CurrentPosition);
                this.overlay.Markers.Add(this.goToMarker);

                // The toolbar toggles start from configuration; their click handlers write changes
                // back.
                this.tsbAutoJump.Checked = Globals.Config.Settings["Map"]["Auto"].boolValue;
                this.tsbAutoJumpFrz.Checked = Globals.Config.Settings["Map"]["FahrzeugAuto"].boolValue;

                // The raster has to be set before any FMS text is converted; hand markers are
                // restored last, after the overlay exists.
                this.SetGpsRaster();
                this.LoadMarkers();
            }
        }

        /// <summary>
        /// Registers the marker's kind for SaveMarkers and shows it on the map. Reusing a marker
        /// instance only replaces its stored kind.
        /// </summary>
        private void AddHandMarker(GMapMarker marker, string art)
        {
            this._handMarker[marker] = art;
            this.overlay.Markers.Add(marker);
        }

        /// <summary>
        /// Schreibt die von Hand gesetzten Marker, die noch auf der Karte sind, nach markers.xml.
        /// </summary>
        public void SaveMarkers()
        {
            // The schema is written with the data so ReadXml in LoadMarkers restores the double
            // columns that its casts expect. A marker given no name has a null ToolTipText, which
            // is stored as a null Name and checked on load.
            DataTable tbl = new DataTable("Marker");
            tbl.Columns.Add("Art", typeof(string));
            tbl.Columns.Add("Name", typeof(string));
            tbl.Columns.Add("Lat", typeof(double));
            tbl.Columns.Add("Lng", typeof(double));
            foreach (KeyValuePair<GMapMarker, string> m in this._handMarker)
            {
                // Markers removed from the overlay or hidden through the right-click delete flow
                // are left out of the file.
                if (this.overlay.Markers.Contains(m.Key) && m.Key.Visible)
                    tbl.Rows.Add(m.Value, m.Key.ToolTipText, m.Key.Position.Lat, m.Key.Position.Lng);
            }
            tbl.WriteXml(this._markerFile, XmlWriteMode.WriteSchema);
        }

        private void LoadMarkers()
        {
            // No file means nothing to restore, which is normal before the first save.
            if (!File.Exists(this._markerFile))
                return;
            try
            {
                DataTable tbl = new DataTable();
                // The schema saved with the data recreates the columns. An exception on any row
                // ends the loop, and markers from earlier rows stay on the map.
                tbl.ReadXml(this._markerFile);
                foreach (DataRow r in tbl.Rows)
                {
                    PointLatLng p = new PointLatLng((double)r["Lat"], (double)r["Lng"]);
                    string art = (string)r["Art"];
                    GMapMarker marker;
                    // The kind chooses the marker type. Anything other than "Rot", "Grün" or
                    // "Gelb" is read as an image path, and a missing file throws into the catch
                    // below.
                    if (art == "Rot")
                        marker = new GMapMarkerGoogleRed(p);
                    else if (art == "Grün")
                        marker = new GMapMarkerGoogleGreen(p);
                    else
                        marker = new GMapMarkerCustom(p, art == "Gelb" ? Operator.Properties.Resources.yellow : Image.FromFile(art));
                    marker.Size = new System.Drawing.Size(30, 50);
                    marker.TooltipMode = MarkerTooltipMode.OnMouseOver;
                    if (r["Name"] != DBNull.Value)
                        this.SetTooltip(ref marker, (string)r["Name"], p, true, true, true);
                    this.AddHandMarker(marker, art);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Cannot read markers.xml: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Only positive configuration values replace the GpsRaster defaults; zero or negative
        /// values keep them.
        /// </summary>
        private void SetGpsRaster()
        {
            int l1 = Globals.Config.Settings["GpsRaster"]["L1"].intValue;
            if (l1 > 0)
                this._raster.OffsetLaenge1 = l1;

            int l2 = Globals.Config.Settings["GpsRaster"]["L2"].intValue;
            if (l2 > 0)
                this._raster.OffsetLaenge2 = l2;

            int b1 = Globals.Config.Settings["GpsRaster"]["B1"].intValue;
            if (b1 > 0)
                this._raster.OffsetBreite1 = b1;

            int b2 = Globals.Config.Settings["GpsRaster"]["B2"].intValue;
            if (b2 > 0)
                this._raster.OffsetBreite2 = b2;
        }

        private void GoToLocationHandler(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem mi = (ToolStripMenuItem)sender;
                // The menu item's Tag holds the row Id set when the dropdown was built. No
                // matching row throws at [0], and the catch only logs it.
                DataRow loc = this.RecentLocations.Select(string.Format("Id='{0}'", mi.Tag))[0];
                this.gMapMain.CurrentPosition = (PointLatLng)loc["Coordinate"];
                this.goToMarker.Position = (PointLatLng)loc["Coordinate"];
                this.gMapMain.Zoom = (int)loc["Zoom"];
                // Updating LastUsed fires RowChanged, which rebuilds the dropdown with this
                // location first.
                loc["LastUsed"] = DateTime.Now;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Cannot jump to stored location: {0}", ex.Message);
                logger.DebugFormat("Stack Trace: {0}", ex.StackTrace);
            }
        }

        #region Rechtsklick

        private void MenuMarkerRed_Klick(object sender, EventArgs e)
        {
            // Nothing is placed until a right-click has stored a position; a click exactly at the
            // default 0,0 point is also skipped.
            if (this.lastClickPos != default(PointLatLng))
            {
                GMapMarker marker = new GMapMarkerGoogleRed(lastClickPos);
                marker.Size = new System.Drawing.Size(30, 50);
                marker.TooltipMode = MarkerTooltipMode.OnMouseOver;

                PromptDialog pd = new PromptDialog("Name:");
                // Cancelling the name prompt still places the marker, only without a tooltip.
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    this.SetTooltip(ref marker, pd.EnteredText, lastClickPos, true, true, true);
                }
                this.AddHandMarker(marker, "Rot");
            }
        }

        private void MenuMarkerGreen_Klick(object sender, EventArgs e)
        {
            if (this.lastClickPos != default(PointLatLng))
            {
                GMapMarker marker = new GMapMarkerGoogleGreen(lastClickPos);
                marker.Size = new System.Drawing.Size(30, 50);
                marker.TooltipMode = MarkerTooltipMode.OnMouseOver;

                PromptDialog pd = new PromptDialog("Name:");
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    this.SetTooltip(ref marker, pd.EnteredText, lastClickPos, true, true, true);
                }
                this.AddHandMarker(marker, "Grün");
            }
        }

        private void MenuMarkerMore_Klick(object sender, EventArgs e)
        {
            if (this.lastClickPos != default(PointLatLng))
            {
                List<MarkerModel> markers = new List<MarkerModel>();
                // The built-in yellow marker is always in the list, so the dialog always opens,
                // even without a marker folder.
                markers.Add(new MarkerModel(Operator.Properties.Resources.yellow, "Punkt"));

                string markerDir = Path.Combine(Application.StartupPath, "marker");
                if (Directory.Exists(markerDir))
                {
                    string[] files = Directory.GetFiles(markerDir, "*.png");
                    foreach (string f in files)
                    {
                        markers.Add(new MarkerModel(f, null));
                    }
                }

                if (markers.Count > 0)
                {
                    MarkerDialog md = new MarkerDialog(markers);
                    if (DialogResult.OK == md.ShowDialog())
                    {
                        MarkerModel m = md.CurrentMarker;
                        GMapMarker marker = new GMapMarkerCustom(lastClickPos, m.Img);
                        marker.Size = new System.Drawing.Size(30, 50);
                        marker.TooltipMode = MarkerTooltipMode.OnMouseOver;

                        PromptDialog pd = new PromptDialog("Name:");
                        if (pd.ShowDialog() == DialogResult.OK)
                        {
                            this.SetTooltip(ref marker, pd.EnteredText, lastClickPos, true, true, true);
                        }
                        // The built-in resource has no file name, so it is stored as "Gelb", which
                        // LoadMarkers maps back to the yellow resource. Folder images are stored
                        // by their path.
                        this.AddHandMarker(marker, m.FileName ?? "Gelb");
                    }
                }
            }
        }

        private void MenuMarkerTakt_Klick(object sender, EventArgs e)
        {
            if (this.lastClickPos != default(PointLatLng))
            {
                List<MarkerModel> markers = new List<MarkerModel>();

                // Only GIF files from this folder are offered; an empty or missing folder opens no
                // dialog.
                string markerDir = Path.Combine(Application.StartupPath, "taktische zeichen");
                if (Directory.Exists(markerDir))
                {
                    string[] files = Directory.GetFiles(markerDir, "*.gif");
                    foreach (string f in files)
                    {
                        markers.Add(new MarkerModel(f, null));
                    }
                }

                if (markers.Count > 0)
                {
                    MarkerDialog md = new MarkerDialog(markers);
                    if (DialogResult.OK == md.ShowDialog())
                    {
                        MarkerModel m = md.CurrentMarker;
                        GMapMarker marker = new GMapMarkerCustom(lastClickPos, m.Img);
                        marker.Size = new System.Drawing.Size(30, 50);
                        marker.TooltipMode = MarkerTooltipMode.OnMouseOver;

                        // The name prompt is prefilled with the chosen symbol's name.
                        PromptDialog pd = new PromptDialog("Name:", m.Name);
                        if (pd.ShowDialog() == DialogResult.OK)
                        {
                            this.SetTooltip(ref marker, pd.EnteredText, lastClickPos, true, true, true);
                        }
                        this.AddHandMarker(marker, m.FileName);
                    }
                }
            }
        }

        private void MenuMarkerDelete_Klick(object sender, EventArgs e)
        {
            // Deletion happens in steps: this marks the marker under the right-click,
            // OnMarkerLeave hides it when the mouse leaves, and the next right-click removes it
            // from the overlay.
            deleteMarkerOnMouseout = overMarker;
        }

        #endregion

        private void DummyMapWindow_Resize(object sender, EventArgs e)
        {
        }

        private void tsbGoTo_Click(object sender, EventArgs e)
        {
            GoToPointDialog dlg = new GoToPointDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                double lat = dlg.Coordinate.Latitude;
                double lng = dlg.Coordinate.Longitude;
                PointLatLng p = new PointLatLng(lat, lng);
                if (dlg.LocationName != string.Empty)
                {
                    this.RecentLocations.Rows.Add(new object[] { Guid.NewGuid(), dlg.LocationName, p, DateTime.Now, this.gMapMain.Zoom });
                }
                this.GoToPoint(p);
            }
        }

        private void gMapMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The right-click position is saved for the marker menu handlers that run after
                // this event.
                lastClickPos = this.gMapMain.FromLocalToLatLng(e.X, e.Y);

                // A pending deletion from the previous menu choice is carried out on the next
                // right-click.
                if (this.deleteMarkerOnMouseout != null)
                {
                    this.overlay.Markers.Remove(this.deleteMarkerOnMouseout);
                    this.deleteMarkerOnMouseout = null;
                }

                this.deleteMarker.Visible = false;
                // If several markers report the mouse over them, the last one in overlay order
                // becomes the delete target.
                foreach (GMapMarker m in this.overlay.Markers)
                {
                    if (m.IsMouseOver)
                    {
                        this.overMarker = m;
                        this.deleteMarker.Visible = true;
                    }
                }
            }
        }

        private void tsbPin_Click(object sender, EventArgs e)
        {
            MapDataManager dlgManager = new MapDataManager(this.RecentLocations, this);           
            dlgManager.ShowDialog();
            // After the dialog closes, the field is replaced by the table the dialog returns.
            this.RecentLocations = dlgManager.GetDataTable();
        }

        private void gMapMain_KeyDown(object sender, KeyEventArgs e)
        {
            // The plus key or Page Up zooms in by one level; minus or Page Down zooms out.
            if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Prior)
            {
                this.gMapMain.Zoom += 1;
            }
            else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Next)
            {
                this.gMapMain.Zoom -= 1;
            }
        }

        /// <summary>
        /// löschen mit Rechtsklick
        /// </summary>
        /// <param name="item"></param>
        private void gMapMain_OnMarkerLeave(GMapMarker item)
        {
            // Hides the marker marked for deletion, not necessarily the one just left. It stays in
            // the overlay until the next right-click removes it.
            if (this.deleteMarkerOnMouseout != null)
            {
                this.overMarker.Visible = false;
            }
        }

        private void RecentLocations_RowChangedDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Rebuilt from scratch on every row change or deletion, newest first. Each item's Tag
            // carries the row Id that GoToLocationHandler looks up.
            this.tsbGoTo.DropDownItems.Clear();
            DataRow[] orderedTbl = this.RecentLocations.Select("1=1", "LastUsed DESC");
            ToolStripItem subMenu;
            foreach (DataRow x in orderedTbl)
            {
                subMenu = this.tsbGoTo.DropDownItems.Add((string)x["Name"], null, this.GoToLocationHandler);
                subMenu.Tag = x["Id"];
            }
        }

        private void tsbZoomIn_Click(object sender, EventArgs e)
        {
            this.gMapMain.Zoom++;
        }

        private void tsbZoomOut_Click(object sender, EventArgs e)
        {
            this.gMapMain.Zoom--;
        }

        private void tsbAutoJump_Click(object sender, EventArgs e)
        {
            // The toggle is saved to configuration right away, so it survives a restart.
            Globals.Config.Settings["Map"]["Auto"].boolValue = this.tsbAutoJump.Checked;
            Globals.Config.Commit();
        }

        /// <summary>
        /// The options are checked in order text, GPS, then UTM, and each earlier branch returns.
        /// With textShow true, only the plain text is set. GPS truncates each value's string to 7
        /// characters, so 49.450641 becomes "49.4506". UTM adds band, zone, and the first 3
        /// characters of east and north. Errors while converting to UTM are swallowed.
        /// </summary>
        private void SetTooltip(ref GMapMarker marker, string text, PointLatLng lastClickPos, bool textShow, bool gpsShow, bool utmShow)
        {
            if (textShow)
            {
                marker.ToolTipText = text;
                return;
            }
            if (gpsShow)
            {
                int lat = lastClickPos.Lat.ToString().Length < 7 ? lastClickPos.Lat.ToString().Length : 7;
                int lng = lastClickPos.Lng.ToString().Length < 7 ? lastClickPos.Lng.ToString().Length : 7;
                marker.ToolTipText += string.Format("\n GPS: {0}°N {1}°O", lastClickPos.Lat.ToString().Substring(0, lat), lastClickPos.Lng.ToString().Substring(0, lng));
                return;
            }
            if (utmShow)
            {
                UTM utm = null;
                int east = 0;
                int north = 0;
                try
                {
                    Geographic geo = new Geographic(lastClickPos.Lng, lastClickPos.Lat);
                    utm = (UTM)geo;
                    east = utm.EastString.Length < 3 ? utm.EastString.Length : 3;
                    north = utm.NorthString.Length < 3 ? utm.NorthString.Length : 3;
                    marker.ToolTipText += string.Format("\n UTM: {0}{1} {2} {3}", utm.Band, utm.Zone,
                    utm.EastString.Substring(0, east), utm.NorthString.Substring(0, north));
                }
                catch { }
                if (utm != null)
                {
                    try
                    {
                        marker.ToolTipText += string.Format("\n UTM: {0}{1} {2} {3}", utm.Band, utm.Zone,
                        utm.EastString.Substring(0, east), utm.NorthString.Substring(0, north));
                    }
                    catch { }
                }
            }
        }

        private void DummyMapWindow_DragDrop(object sender, DragEventArgs e)
        {
            // Only text drops are handled, matching what DragOver accepts.
            if (!e.Data.GetDataPresent(typeof(String)))
                return;
            
            string addr = (string)e.Data.GetData(typeof(String));
            if (addr != null && addr != "")
            {
                GoToAdresseInMapDlg adrInMapDlg = new GoToAdresseInMapDlg();
                adrInMapDlg.Adresse = addr;
                // The dialog turns the dropped text into coordinates. On OK, the address becomes a
                // recent location, which refreshes the dropdown, and the map jumps there with the
                // go-to marker.
                if (DialogResult.OK == adrInMapDlg.ShowDialog())
                {
                    double lat = adrInMapDlg.Coordinate.Latitude;
                    double lng = adrInMapDlg.Coordinate.Longitude;
                    PointLatLng p = new PointLatLng(lat, lng);
                    string aName = adrInMapDlg.Adresse;

                    this.RecentLocations.Rows.Add(new object[] { Guid.NewGuid(), aName, p, DateTime.Now, this.gMapMain.Zoom });

                    this.GoToPoint(p);
                }
            }
        }

        private void DummyMapWindow_DragOver(object sender, DragEventArgs e)
        {
            // Text drops show the Move effect; everything else is refused.
            if (e.Data.GetDataPresent(typeof(String)))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void tsbAutoJumpFrz_Click(object sender, EventArgs e)
        {
            // The vehicle-position toggle is saved to configuration immediately, like the
            // incident-site toggle.
            Globals.Config.Settings["Map"]["FahrzeugAuto"].boolValue = this.tsbAutoJumpFrz.Checked;
            Globals.Config.Commit();
        }
    }
}
