/*
 * Handlers for the operator main window: an upgrade dialog, two optional serial receivers, a
 * hidden-window menu, a periodic web ping and list settings under Extras. Each serial port is
 * opened only when its config section is activated and the pro check passes, and both feed one
 * DataReceived handler. That handler keeps a separate line buffer per port and sends each group of
 * four lines to SerialOutput. SerialOutput parses the group into a DataPoc, looks up its RIC in
 * dmedict and adds it to the pager lists before tray tip and rule execution. Drop-down items open
 * hidden dock contents by matching their tab text.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Text;
using System.Windows.Forms;

using DataAssembly;
using WeifenLuo.WinFormsUI.Docking;

using Helper;

using VAkos;

using log4net;

namespace Operator
{
    using ExtensionMethods;

    public partial class BosFrame : Form
    {
        private void upgradeAufProVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally; the dialog result is not used here.
            Licensing.UpgradeProDlg d = new Licensing.UpgradeProDlg();
            d.ShowDialog();
        }

        private void InitSerialPort_2()
        {
            // The field is assigned before any check, so it refers to a port object even when the
            // second port is disabled or has no name.
            _serialPort2 = new SerialPort(components);
            if (xconfig.Settings["SerialPort2"]["Activated"].boolValue && Globals.IsProVersion())
            {
                logger.Info("InitSerialPort_2");
                string portName = xconfig.Settings["SerialPort2"]["Name"].Value;
                if (!(string.IsNullOrEmpty(portName)))
                {
                    logger.InfoFormat("for 2nd port {0}", portName);
                    // Same line settings as the first port: 9600 baud, 8 data bits, no parity, one
                    // stop bit, no handshake.
                    _serialPort2 = new SerialPort();
                    _serialPort2.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                    _serialPort2.PortName = portName;
                    _serialPort2.BaudRate = 9600;
                    _serialPort2.Parity = Parity.None;
                    _serialPort2.StopBits = StopBits.One;
                    _serialPort2.DataBits = 8;
                    _serialPort2.Handshake = Handshake.None;
                    // Reads never time out on their own.
                    _serialPort2.ReadTimeout = SerialPort.InfiniteTimeout;
                    // Text is decoded with the system default encoding.
                    _serialPort2.Encoding = Encoding.Default;
                    try
                    {
                        logger.Debug("Opening 2nd serial port...");
                        _serialPort2.Open();
                        logger.Debug("2nd Serial port opened");
                    }
                    catch (Exception ex)
                    {
                        // A failed Open is only logged; the configured but closed port object
                        // stays in the field.
                        logger.Error(ex.Message);
                        logger.Debug(ex.StackTrace);
                    }
                }
            }
        }

        private void InitSerialPort()
        {
            // Both the config switch and the pro check must be true, otherwise _serialPort is left
            // untouched.
            if (xconfig.Settings["SerialPort"]["Activated"].boolValue && Globals.IsProVersion())
            {
                logger.Info("InitSerialPort");
                string portName = xconfig.Settings["SerialPort"]["Name"].Value;
                // An empty name skips creating the port entirely.
                if (!(string.IsNullOrEmpty(portName)))
                {
                    logger.InfoFormat("for port {0}", portName);
                    _serialPort = new SerialPort();
                    // Shares the handler with the second port, which tells the ports apart by the
                    // sender.
                    _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                    _serialPort.PortName = portName;
                    _serialPort.BaudRate = 9600;
                    _serialPort.Parity = Parity.None;
                    _serialPort.StopBits = StopBits.One;
                    _serialPort.DataBits = 8;
                    _serialPort.Handshake = Handshake.None;
                    _serialPort.ReadTimeout = SerialPort.InfiniteTimeout;
                    _serialPort.Encoding = Encoding.Default;
                    try
                    {
                        logger.Debug("Opening serial port...");
                        _serialPort.Open();
                        logger.Debug("Serial port opened");
                    }
                    catch (Exception ex)
                    {
                        // Open failures such as a missing or busy port are logged and not
                        // rethrown, so window start-up continues.
                        logger.Error(ex.Message);
                        logger.Debug(ex.StackTrace);
                    }
                }
            }
        }

        // lines of the second port not yet passed on
        private string _serialLine2 = "";

        /// <summary>
        /// reads data from usb serial interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            logger.Debug("Serial port data recieved");
            try
            {
                // Falls back to the first port if the sender is not a SerialPort.
                SerialPort port = sender as SerialPort ?? _serialPort;
                // With an infinite ReadTimeout, this blocks on a thread-pool thread until a newline
                // arrives.
                string Line = port.ReadLine();
                logger.DebugFormat("Serial port line: {0}", Line);
                // Both ports feed this one handler; each port has a buffer of its own, so lines
                // of the two receivers arriving at the same time are not mixed into one message.
                ref string serialLine = ref (port == _serialPort2 ? ref _serialLine2 : ref _serialLine);
                // Each received line is appended with a '|' separator, so the buffer counts lines
                // by counting separators.
                serialLine = serialLine + Line + "|";
                int x = serialLine.CountOccurencesOfChar('|');
                logger.DebugFormat("Test Number: {0}", x);
                // Four separators complete a message, counted across all lines, so a '|' inside a
                // line also counts toward the four.
                if (serialLine.CountOccurencesOfChar('|') >= 4)
                {
                    logger.DebugFormat("SerialLine {0}", serialLine);
                    // Cuts the last two characters: the trailing '|' and the final character of
                    // the last line. Example: lines "a","b","c","de" build "a|b|c|de|", which is
                    // sent as "a|b|c|d".
                    serialLine = serialLine.Substring(0, serialLine.Length - 2);
                    SerialOutput(serialLine);
                    // Reset only after a complete group is handed on; partial groups wait for
                    // further lines.
                    serialLine = "";
                }
            }
            catch (System.TimeoutException tex)
            {
                // Recovery closes, disposes and reinitialises the first port, which re-reads its
                // config and attaches the handler again.
                logger.WarnFormat("Serial Port TimeoutException: {0}", tex.Message);
                try
                {
                    if (_serialPort != null)
                    {
                        if (_serialPort.IsOpen)
                        {
                            _serialPort.Close();
                        }
                        _serialPort.Dispose();

                        InitSerialPort();
                    }
                }
                catch (System.Exception ex)
                {
                    logger.ErrorFormat("Serial Port Re-Open Exception: {0}", ex.Message);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Serial Port DataRecieved: {0}", ex.Message);
                logger.Debug(ex.StackTrace);
            }
        }

        private void SerialOutput(string line)
        {
            // Overwritten by CheckIfProbealarm on the next line. Only NoAuswertung stops output
            // here; the whole result is passed on to ExecuteRules.
            Demo.ProbeIgnorances i = new Demo.ProbeIgnorances() { NoActions = false, NoAuswertung = false, NoStatics = false };
            i = CheckIfProbealarm();
            if (i.NoAuswertung)
            {
                logger.Debug("No Serial Output because Probealarm");
                return;
            }

            DataPoc p = null;
            try
            {
                // The split is only used for debug logging; parsing below works on the whole line.
                String[] po = line.Split('|');
                logger.DebugFormat("test#0 {0}", po.Length);
                for (int n = 0; n < po.Length; n++)
                {
                    logger.DebugFormat("test#{0} {1}", n, po[n]);
                }

                p = DataPoc.Parse(sourcetype.Serial, line);
                // An all-zero RIC is only warned about; processing goes on.
                if (p.Ric == "0000000")
                {
                    logger.Warn("RIC not in DME Table");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Serial DataPoc.Parse failed: {0}", ex.Message);
                logger.Debug(ex.StackTrace);
            }
            // Reached with null when Parse threw, so no list entry, tray tip or rule runs for that
            // line.
            if (p == null)
            {
                logger.ErrorFormat("p is null: {0}", line);
                return;
            }
            // A telegram reported by IsWithinLastSeconds is dropped before it reaches any list.
            if (this.IsWithinLastSeconds(p))
            {
                logger.Debug("No Serial Output because IsWithinLastSeconds");
                return;
            }

            logger.DebugFormat("Trying to get {0} from DME Source", p.Ric);
            Demo.DME dme = null;
            // If the RIC has no entry, dme stays null and is passed on as null.
            bool trykey = dmedict.TryGetValue(p.Ric, out dme);

            logger.Debug("Show in List");
            // This handler runs on a serial port thread, not the UI thread, so list updates are
            // marshalled through ExecuteThreadSafe.
            m_PocsagList.ExecuteThreadSafe(() => m_PocsagList.Add(p, dme));
            foreach (var pocsagdl in this.m_PocsagListMore)
            {
                pocsagdl.ExecuteThreadSafe(() => pocsagdl.Add(p, dme));
            }

            // Only RICs without a dmedict entry are passed to Collect.
            if (!trykey)
            {
                this.Collect(p);
            }
            this.SetTrayTip(p, dme);
            this.ExecuteRules(p, i);
        }

        /// <summary>
        /// show hidden windows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbHiddenWindows_DropDownOpening(object sender, EventArgs e)
        {
            // A fresh drop-down is built on every opening so it reflects the current hidden state.
            tsbHiddenWindows.DropDown.Items.Clear();
            ToolStripDropDown list = new ToolStripDropDown();
            bool _bFound = false;
            // Walks the dock contents from last to first; each hidden content becomes one item
            // labelled with its tab text.
            for (int i = (this.dockPanel.Contents.Count - 1); (i >= 0); i--)
            {
                if ((this.dockPanel.Contents[i] != null))
                {
                    IDockContent dc = this.dockPanel.Contents[i];
                    if (dc.DockHandler.IsHidden)
                    {
                        ToolStripItem tsi = new ToolStripMenuItem(dc.DockHandler.TabText);
                        tsi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        tsi.Image = global::Operator.Properties.Resources.application;
                        tsi.Click += new EventHandler(this.tsi_Click);
                        list.Items.Add(tsi);
                        _bFound = true;
                    }
                }
            }
            if ((_bFound == false))
            {
                // The placeholder item, "no hidden windows", has no click handler.
                list.Items.Add("Keine verborgenen Fenster");
            }
            ToolStripDropDown old = this.tsbHiddenWindows.DropDown;
            this.tsbHiddenWindows.DropDown = list;
            // The replaced drop-down is freed, so repeated openings leave no windows behind.
            old.Dispose();
        }

        private void tsi_Click(object sender, EventArgs e)
        {
            if ((sender != null))
            {
                // Only menu items created in tsbHiddenWindows_DropDownOpening are wired here, so
                // the cast matches them.
                ToolStripMenuItem tsi = ((ToolStripMenuItem)(sender));
                string title = tsi.Text;
                // Every content whose tab text equals the item text is shown, so contents with
                // duplicate titles open together.
                for (int i = (this.dockPanel.Contents.Count - 1); (i >= 0); i--)
                {
                    if ((this.dockPanel.Contents[i] != null))
                    {
                        IDockContent dc = this.dockPanel.Contents[i];
                        if ((dc.DockHandler.TabText == title))
                        {
                            dc.DockHandler.Show(this.dockPanel);
                        }
                    }
                }
            }
        }

        private void PingToWebTimer_Tick(object sender, EventArgs e)
        {
            string url = "https://web.alertping.example/session/ping/1.xml?interval={0}";
            // Integer seconds from the timer interval in milliseconds, e.g. 60000 ms gives
            // interval=60, so the service learns the ping period.
            url = string.Format(url, (PingToWebTimer.Interval / 1000));
            NetworkCredential myCred = new NetworkCredential(_webUser, _webPassword);
            WebRequest request = WebRequest.Create(url);
            request.Credentials = myCred;
            // Sends the credentials with the first request instead of waiting for an
            // authentication challenge.
            request.PreAuthenticate = true;
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // An HTTP error status still yields a response to log; with no response at all,
                // such as a failed connection, this is null.
                response = (HttpWebResponse)ex.Response;
            }

            if (response == null)
            {
                logger.Error("PingToWeb: result is null");
                return;
            }

            logger.DebugFormat("PingToWeb: StatusCode is {0}",
                Enum.GetName(typeof(HttpStatusCode), response.StatusCode));
            // frees the connection for the next ping
            response.Close();
        }

        #region Extras

        private void speichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveLayout();
        }

        private void listenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A missing or non-positive setting falls back to 8.25, the usual WinForms default
            // size.
            float fontSize = Globals.Config.Settings["ListViews"]["FontSize"].floatValue;
            if (fontSize <= 0)
            {
                fontSize = 8.25F;
            }
            ListVisualizationDlg listwin = new ListVisualizationDlg();
            listwin.SetFontSize(fontSize);
            // The new size is stored and applied only when the dialog closes with OK.
            if (DialogResult.OK == listwin.ShowDialog())
            {
                float fontSizeNew = listwin.GetFontSize();
                Globals.Config.Settings["ListViews"]["FontSize"].floatValue = fontSizeNew;
                SetFontSizeForLists(fontSizeNew);
            }
        }

        private void SetFontSizeForLists(float size)
        {
            // Applies to the four main lists and every additional list of each kind.
            m_TelegrammList.SetFontSize(size);
            m_ZveiList.SetFontSize(size);
            m_PocsagList.SetFontSize(size);
            m_tetraList.SetFontSize(size);
            foreach (var item in m_TelegrammListMore)
            {
                item.SetFontSize(size);
            }
            foreach (var item in m_ZveiListMore)
            {
                item.SetFontSize(size);
            }
            foreach (var item in m_PocsagListMore)
            {
                item.SetFontSize(size);
            }
            foreach (var item in m_tetraListMore)
            {
                item.SetFontSize(size);
            }
        }

        private void TetraListetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            string msg = "Soll die Tetra-Liste wirklich geleert werden?";
            // With extra Tetra lists present, the question uses the plural wording; either answer
            // applies to all of them.
            if (m_tetraListMore.Count > 0)
            {
                msg = "Sollen wirklich alle Tetra-Listen geleert werden?";
            }
            if (MessageBox.Show(msg, System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The main list and every additional Tetra list are cleared together.
                this.m_tetraList.ClearItems();
                foreach (var item in m_tetraListMore)
                {
                    item.ClearItems();
                }
            }
        }

        private void toolStripMenuTetraListe_Click(object sender, EventArgs e)
        {
            // Show re-docks the window even if it was hidden or closed to its tab.
            this.m_tetraList.Show(this.dockPanel);
        }

        private void tsWebBrowser_Click(object sender, EventArgs e)
        {
            this.m_WebBrowser.Show(this.dockPanel);
        }

        private void tsTimeWin_Click(object sender, EventArgs e)
        {
            this.m_TimeWin.Show(this.dockPanel);
        }

        #endregion
    }
}
