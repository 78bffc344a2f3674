/*
 * Puts the map, the GPS-Mic message list, the GPS-Mic unit list and the vehicle overview into the
 * main frame. InitMapWindows creates each window once and links both mic lists to the same map,
 * and GetMapContent returns those same instances when the dock layout is restored. After the data
 * is loaded, FillVehicleOverview fills the vehicle tiles. In the pro version, InitGpsMic also
 * loads the units from the object database and opens a TCP link, whose lines a background thread
 * parses. FMS statuses and mic messages reach the windows through ExecuteThreadSafe, and closing
 * the form saves the map state and closes the socket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using Db4objects.Db4o;
using WeifenLuo.WinFormsUI.Docking;

using Demo;
using GpsMicData;
using GpsMicSerial;

namespace Operator
{
    using ExtensionMethods;

    /// <summary>
    /// Fahrzeugübersicht, Karte und GPS-Mic-Fenster des Hauptfensters.
    /// </summary>
    public partial class BosFrame
    {
        private DummyMapWindow m_MapWin;
        private DummyMicList m_MicList;
        private DummyMicEinheitenList m_MicEinheitenList;
        private DummyFahrzeugWindow m_FahrzeugWin;
        /// <summary>
        /// Stays null unless InitGpsMic connected, so the close handler has to check it.
        /// </summary>
        private TcpClient _gpsMicClient;

        /// <summary>
        /// Must run before the layout is restored and before FillVehicleOverview, because both use
        /// these fields and would otherwise get null.
        /// </summary>
        private void InitMapWindows()
        {
            m_MapWin = new DummyMapWindow();
            m_MicList = new DummyMicList();
            m_MicEinheitenList = new DummyMicEinheitenList();
            m_FahrzeugWin = new DummyFahrzeugWindow();
            // Both lists get the same map instance, so markers from either list end up in one
            // window.
            m_MicList._mapWin = m_MapWin;
            m_MicEinheitenList._mapWin = m_MapWin;
            // Anzeige-Seite des Admins: Gitternetzlinien der GPS-Mic-Liste
            m_MicList.GetListView().GridLines = xconfig.Settings["Gridlines"]["Mic"].boolValue;
            // letzte Orte und von Hand gesetzte Marker der Karte bleiben für den nächsten Start
            FormClosed += delegate
            {
                if (m_MapWin.IsInitialized())
                {
                    m_MapWin.RecentLocations.WriteXml(m_MapWin._file);
                    m_MapWin.SaveMarkers();
                }
                // The client is null if the version is not pro, if host or port is missing, or if
                // the connect threw.
                if (_gpsMicClient != null)
                    _gpsMicClient.Close();
            };
        }

        private IDockContent GetMapContent(string persistString)
        {
            // Matches the full type name stored in the layout; any other string gives null.
            if (persistString == typeof(DummyMapWindow).ToString())
                return m_MapWin;
            if (persistString == typeof(DummyMicList).ToString())
                return m_MicList;
            if (persistString == typeof(DummyMicEinheitenList).ToString())
                return m_MicEinheitenList;
            if (persistString == typeof(DummyFahrzeugWindow).ToString())
                return m_FahrzeugWin;
            return null;
        }

        /// <summary>
        /// Nach dem Laden der Daten: Kacheln der Fahrzeuge; mit Pro-Version die GPS-Mic-Einheiten
        /// und die Verbindung zur GPS-Mic-Basisstation.
        /// </summary>
        private void FillVehicleOverview()
        {
            m_FahrzeugWin.Fill(fmsdict, orte);
            if (Globals.IsProVersion())
                InitGpsMic();
        }

        /// <summary>
        /// Status eines FMS-Telegramms auf die Kacheln (dezimal, wie die Kachel ihn liest: "15" der
        /// Leitstelle ist die Quittung), ein Sprechwunsch mit Ton; eine Position im Text des
        /// Fahrzeugs auf die Karte.
        /// </summary>
        private void SetVehicleStatus(DataFms f)
        {
            this.ExecuteThreadSafe(() =>
            {
                // The return value of SetStatus decides the sound, and the status number goes in
                // as a decimal string, for example 5 becomes "5".
                bool sprechwunsch = m_FahrzeugWin.SetStatus(f.Kennung, f.GetStatusNumber().ToString(), f.Richtung);
                string sound = xconfig.Settings["Sprechwunsch"]["SoundFile"].Value;
                // All three checks must pass: a speech request, sound enabled in the config, and a
                // sound file that exists.
                if (sprechwunsch && xconfig.Settings["Sprechwunsch"]["PlaySound"].boolValue && File.Exists(sound))
                    new SoundPlayer(sound).Play();
                // Only telegrams with Richtung 0 whose text the map reads as a position are used,
                // and the map is shown first if it is hidden or not yet initialized.
                if (f.Richtung == 0 && xconfig.Settings["Map"]["FahrzeugAuto"].boolValue && m_MapWin.HasPosition(f.Text))
                {
                    if (!m_MapWin.IsInitialized() || m_MapWin.IsHidden)
                        m_MapWin.Show(dockPanel);
                    FMS fz;
                    // The marker label is the vehicle's Bezeichnung if fmsdict holds the Kennung
                    // with a non-empty one; otherwise it is the Kennung, also when fmsdict is
                    // null.
                    m_MapWin.AddMarker(f.Text, fmsdict != null && fmsdict.TryGetValue(f.Kennung, out fz) && !string.IsNullOrEmpty(fz.Bezeichnung) ? fz.Bezeichnung : f.Kennung);
                }
            });
        }

        /// <summary>
        /// Einheiten aus data.db4o, dann die Basisstation unter GpsMic/Host und GpsMic/Port: jede
        /// Zeile, die sie schickt, ist eine Meldung; Befehle gehen über GpsStream zurück.
        /// </summary>
        private void InitGpsMic()
        {
            try
            {
                using (IObjectContainer db = Db4oFactory.OpenFile(Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.DBPath)))
                {
                    // Sorted by group and then name, so the unit list keeps that order. With a
                    // duplicate Identifier, micdict keeps the later unit, but both are added to
                    // the unit list.
                    foreach (Mic mic in db.Query<Mic>().OrderBy(m => m.GroupName).ThenBy(m => m.Name))
                    {
                        m_MicList.micdict[mic.Identifier] = mic;
                        m_MicEinheitenList.Add(mic);
                    }
                }
                string host = xconfig.Settings["GpsMic"]["Host"].Value;
                int port = xconfig.Settings["GpsMic"]["Port"].intValue;
                // Without a host or with a port of zero or less, only the units are loaded and no
                // connection is opened.
                if (host == "" || port <= 0)
                    return;
                // Connects synchronously; a failure goes to the catch below and leaves
                // _gpsMicClient null.
                _gpsMicClient = new TcpClient(host, port);
                m_MicEinheitenList.GpsStream = _gpsMicClient.GetStream();
                // A background thread does not keep the process alive after the form closes. The
                // unit list writes commands to the same stream that this thread reads.
                Thread reader = new Thread(ReadGpsMic);
                reader.IsBackground = true;
                reader.Start(m_MicEinheitenList.GpsStream);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GPS-Mic: {0}", ex.Message);
                logger.Debug(ex.StackTrace);
            }
        }

        private void ReadGpsMic(object stream)
        {
            try
            {
                StreamReader reader = new StreamReader((Stream)stream);
                string line;
                // ReadLine returns null at the end of the stream, which ends the loop and the
                // thread.
                while ((line = reader.ReadLine()) != null)
                {
                    MicMessage m;
                    try
                    {
                        m = MicMessage.Parse(line);
                    }
                    catch (InvalidOperationException ex)
                    {
                        // A line that cannot be parsed is logged and skipped, and the connection
                        // stays open; other exceptions end the loop through the outer catch.
                        logger.WarnFormat("GPS-Mic: keine Meldung: {0} ({1})", line, ex.Message);
                        continue;
                    }
                    // m is declared inside the loop, so each queued call sees its own message.
                    this.ExecuteThreadSafe(() => ShowMicMessage(m));
                }
            }
            catch (Exception ex)
            {
                // After any read error the thread ends, and nothing here reconnects.
                logger.ErrorFormat("GPS-Mic: Verbindung beendet: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Meldung in die GPS-Mic-Liste, Kontakt und Panik in die Einheiten, Position auf die Karte.
        /// </summary>
        private void ShowMicMessage(MicMessage m)
        {
            Mic mic;
            // An unknown UID leaves mic null; the message is still listed and mapped, but contact
            // time and panic are not updated.
            m_MicList.micdict.TryGetValue(m.UID, out mic);
            m_MicList.Add(m, mic);
            if (mic != null)
            {
                m_MicEinheitenList.UpdateLastContactTime(m.UID, MicStatics.GetMethod(m.Method.ToString()));
                // Panic sets the panic flag and RstPanic clears it; other methods only update the
                // contact time.
                if (m.Method == Enums.MethodType.Panic)
                    m_MicEinheitenList.SetPanic(m.UID, true);
                else if (m.Method == Enums.MethodType.RstPanic)
                    m_MicEinheitenList.SetPanic(m.UID, false);
            }
            // Only messages of type MicGpsReport carry a position, so only they add a marker.
            MicGpsReport report = m as MicGpsReport;
            if (report != null)
            {
                if (!m_MapWin.IsInitialized() || m_MapWin.IsHidden)
                    m_MapWin.Show(dockPanel);
                m_MapWin.AddMarker(report, mic);
            }
        }

        private void menuItemFahrzeuge_Click(object sender, EventArgs e)
        {
            m_FahrzeugWin.Show(dockPanel);
        }

        private void menuItemKarte_Click(object sender, EventArgs e)
        {
            m_MapWin.Show(dockPanel);
        }

        private void menuItemGps_Click(object sender, EventArgs e)
        {
            m_MicList.Show(dockPanel);
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_MicEinheitenList.Show(dockPanel);
        }

        private void fahrzeugübersichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the overview is done only after the user confirms with Yes.
            if (MessageBox.Show("Soll die Fahrzeugübersicht wirklich geleert werden?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_FahrzeugWin.ClearItems();
            }
        }

        private void gPSMicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears only the message list; the units and micdict are kept.
            if (MessageBox.Show("Soll die GPS-Mic Liste wirklich geleert werden?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_MicList.ClearItems();
            }
        }
    }
}
