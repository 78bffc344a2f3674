/*
 * Builds and runs the main window's frame. The constructor sets up log4net, loads the user
 * settings into Xmlconfig, publishes them through Globals and creates every dock window.
 * MainForm_Load then restores the dock layout from DockPanel.config, using
 * GetContentFromPersistString to map each saved entry back to an existing window, or falls back to
 * a default layout; after that it opens the serial ports, starts the clock and starts the
 * background loader. On closing, the layout is saved unless the user skipped it, then the lists,
 * ports and settings are handled. Many handlers branch on SystemMdi because in that style
 * documents are MDI children, not dock documents.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using log4net;
using VAkos;

namespace Operator
{
    /// <summary>
    /// Rahmen des Hauptfensters: Start, Andock-Layout (DockPanel.config), Menüs Datei, Fenster,
    /// Layout und Hilfe, Symbolleiste, Uhr und Tray.
    /// </summary>
    public partial class BosFrame
    {
        /// <summary>
        /// Created in the constructor right after log4net reads its configuration, so every later
        /// handler can log through it.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// The user settings, written back with Commit in BosFrame_FormClosing so changes made
        /// while running reach the file on exit.
        /// </summary>
        private Xmlconfig xconfig;
        /// <summary>
        /// The only web browser and time window instances; GetContentFromPersistString hands back
        /// these same objects when a layout is loaded, so no second copy is created.
        /// </summary>
        private DummyWebBrowser m_WebBrowser;
        private DummyTimeWindow m_TimeWin;
        /// <summary>
        /// Built once in the constructor and passed to every LoadFromXml call as the lookup from
        /// persist string to window.
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;
        // false nach "Schließen ohne Layoutspeicherung"
        private bool m_bSaveLayout = true;
        /// <summary>
        /// Starts as Maximized so a window first hidden to the tray, before any resize has been
        /// seen, comes back maximized.
        /// </summary>
        private FormWindowState _lastWindowState = FormWindowState.Maximized;
        /// <summary>
        /// The updater process last started; StartUpdater checks it so a second updater is not
        /// launched while this one is still running.
        /// </summary>
        private Process _updater;

        /// <summary>
        /// The order matters: logging is configured before anything logs, and the settings must be
        /// set into Globals before the Init calls, because GetWebSender, reached from
        /// InitListWindows, reads Globals.Config.
        /// </summary>
        public BosFrame()
        {
            InitializeComponent();
            log4net.Config.XmlConfigurator.Configure();
            logger = LogManager.GetLogger(typeof(BosFrame));
            logger.InfoFormat("Radio Operator {0} startet", typeof(BosFrame).Assembly.GetName().Version);

            // Die Einstellungen schreibt das Admin-Programm in den Benutzerordner.
            string configPath = Path.Combine(Globals.GetUserDataPath(), Properties.Settings.Default.ConfigPath);
            xconfig = new Xmlconfig(configPath, true);
            Globals.SetConfig(xconfig);

            InitMapWindows();
            InitListWindows();
            InitToolWindows();
            m_WebBrowser = new DummyWebBrowser();
            // Restores the address stored in the WebBrowser section so the browser window opens
            // where it was left.
            m_WebBrowser.SetLastUrl(xconfig.Settings["WebBrowser"]["lastUrl"].Value);
            m_TimeWin = new DummyTimeWindow();

            // Bound to this instance's method, so the lookup can return the window fields held by
            // this form.
            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // Mono: Dokumente als MDI-Kindfenster (Docking MDI) werden nicht gezeichnet.
            if (Type.GetType("Mono.Runtime") != null)
                SetDocumentStyle(menuItemDockingWindow, EventArgs.Empty);
            // The tray icon is visible for the whole session, not only while the window is hidden;
            // BosFrame_FormClosing turns it off again.
            notifyIcon1.Visible = true;
        }

        /// <summary>
        /// Load and save both call this, so they always use the same file in the user data folder
        /// next to the settings.
        /// </summary>
        private string GetLayoutFile()
        {
            return Path.Combine(Globals.GetUserDataPath(), "DockPanel.config");
        }

        /// <summary>
        /// Built-in single windows are matched by Type.ToString, which gives the
        /// namespace-qualified name such as "Operator.DummyTimeWindow". Any other string is offered
        /// to the list, map and tool lookups in that order, and the first non-null answer wins; if
        /// none matches, null is returned.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(DummyWebBrowser).ToString())
                return m_WebBrowser;
            if (persistString == typeof(DummyTimeWindow).ToString())
                return m_TimeWin;
            IDockContent content = GetListContent(persistString);
            if (content == null)
                content = GetMapContent(persistString);
            if (content == null)
                content = GetToolContent(persistString);
            return content;
        }

        /// <summary>
        /// Runs once when the form loads; the layout is restored before the ports, timers and
        /// loader start.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            string layoutFile = GetLayoutFile();
            bool loaded = false;
            if (File.Exists(layoutFile))
            {
                try
                {
                    // Errors raised while parsing a list's persist string in GetListContent
                    // surface here as well, so a damaged entry also leads to the default layout.
                    dockPanel.LoadFromXml(layoutFile, m_deserializeDockContent);
                    loaded = true;
                }
                catch (Exception ex)
                {
                    // A missing layout is normal on first start; an unreadable one is only logged,
                    // and loaded stays false so the default layout below is used.
                    logger.ErrorFormat("Layout {0} nicht lesbar: {1}", layoutFile, ex.Message);
                    logger.Debug(ex.StackTrace);
                }
            }
            if (!loaded)
            {
                // Standardlayout: die vier Listen als Dokumente, Details rechts
                m_TelegrammList.Show(dockPanel, DockState.Document);
                m_ZveiList.Show(dockPanel, DockState.Document);
                m_PocsagList.Show(dockPanel, DockState.Document);
                m_tetraList.Show(dockPanel, DockState.Document);
                m_PropertyWindow.Show(dockPanel, DockState.DockRight);
                // Makes the FMS list the selected document tab of the default layout.
                m_TelegrammList.Activate();
            }

            InitSerialPort();
            InitSerialPort_2();
            // Calling the tick handler directly fills date and clock at once instead of leaving
            // them empty until the first timer interval.
            timer1_Tick(this, EventArgs.Empty);
            timer1.Start();
            // The loader reads the data files on a worker thread; its completion handler starts
            // the list-saving timer and the connection watcher, so sources are only opened after
            // the data is in.
            bgwLoader.RunWorkerAsync();

            if (xconfig.Settings["RO"]["StartMinimized"].boolValue)
            {
                // Posted with BeginInvoke so it runs after Load has finished and the form has been
                // shown; a Hide during Load would be followed by the form becoming visible anyway.
                BeginInvoke(new MethodInvoker(MinimizeToTray));
            }
        }

        private void SaveLayout()
        {
            dockPanel.SaveAsXml(GetLayoutFile());
        }

        /// <summary>
        /// A failing save is logged and does not stop the window from closing.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            if (m_bSaveLayout)
            {
                try
                {
                    SaveLayout();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Layout nicht gespeichert: {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Does nothing when a handler has already cancelled the close. Lists are saved first,
        /// which may ask a question; after that the clock timer stops, both ports close, the
        /// settings are committed and the tray icon is removed.
        /// </summary>
        private void BosFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
                return;
            logger.Info("Radio Operator wird beendet");
            SaveLists();
            timer1.Stop();
            // Both ports go through the same null and IsOpen check, each in its own try, so a
            // failure closing one still lets the other close.
            foreach (System.IO.Ports.SerialPort port in new[] { _serialPort, _serialPort2 })
            {
                try
                {
                    if (port != null && port.IsOpen)
                        port.Close();
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }
            }
            xconfig.Commit();
            notifyIcon1.Visible = false;
        }

        /// <summary>
        /// Records the last non-minimized state, so minimizing to the taskbar never overwrites the
        /// state ShowFromTray restores.
        /// </summary>
        private void BosFrame_Resize(object sender, EventArgs e)
        {
            // merkt sich den Zustand, der beim Anzeigen aus dem Tray wiederhergestellt wird
            if (WindowState != FormWindowState.Minimized)
                _lastWindowState = WindowState;
        }

        #region Datei

        /// <summary>
        /// Enables the close items just before the File menu opens, so they always match the
        /// current windows.
        /// </summary>
        private void menuItemFile_Popup(object sender, EventArgs e)
        {
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                // In SystemMdi all three depend only on whether an MDI child is active.
                menuItemClose.Enabled = menuItemCloseAll.Enabled = menuItemCloseAllButThisOne.Enabled = (ActiveMdiChild != null);
            }
            else
            {
                menuItemClose.Enabled = (GetActiveDocument() != null);
                // With dock documents, "close" needs a selected document, while the other two need
                // at least one document to exist.
                menuItemCloseAll.Enabled = menuItemCloseAllButThisOne.Enabled = (dockPanel.DocumentsCount > 0);
            }
        }

        private void menuItemClose_Click(object sender, EventArgs e)
        {
            IDockContent active = GetActiveDocument();
            if (active != null)
                CloseContent(active);
        }

        private void menuItemCloseAll_Click(object sender, EventArgs e)
        {
            // Null keeps nothing, so every document is closed or hidden.
            CloseDocuments(null);
        }

        private void menuItemCloseAllButThisOne_Click(object sender, EventArgs e)
        {
            IDockContent active = GetActiveDocument();
            if (active != null)
                CloseDocuments(active);
        }

        /// <summary>
        /// Schließt alle Dokumentfenster außer keep (null: alle).
        /// </summary>
        private void CloseDocuments(IDockContent keep)
        {
            // In SystemMdi the documents are the MDI child forms; each is cast to IDockContent for
            // CloseContent.
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form form in MdiChildren)
                {
                    if (form != keep)
                        CloseContent((IDockContent)form);
                }
                return;
            }
            // DocumentsToArray takes a snapshot, so closing documents inside the loop does not
            // change the collection being walked.
            foreach (IDockContent document in dockPanel.DocumentsToArray())
            {
                if (document != keep)
                    CloseContent(document);
            }
        }

        /// <summary>
        /// Das gewählte Dokument. Unter Mono folgt DockPanel.ActiveDocument keinem Klick auf einen
        /// Reiter (DockPanelSuite verfolgt dort den Fokus nicht), der Dokumentbereich kennt ihn.
        /// </summary>
        private IDockContent GetActiveDocument()
        {
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
                return ActiveMdiChild as IDockContent;
            // Null when no document pane is active, as when no documents are open.
            return dockPanel.ActiveDocumentPane == null ? null : dockPanel.ActiveDocumentPane.ActiveContent;
        }

        /// <summary>
        /// Schließt ein Fenster wie das Kreuz seines Reiters: ein Fenster mit HideOnClose (die
        /// Listen) wird nur verborgen und bleibt im Layout und über "Fenster" zu öffnen.
        /// </summary>
        private static void CloseContent(IDockContent content)
        {
            // Uses the same choice the tab's close button makes, so menu and tab behave alike.
            if (content.DockHandler.HideOnClose)
                content.DockHandler.Hide();
            else
                content.DockHandler.Close();
        }

        private void minimierenInTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MinimizeToTray();
        }

        /// <summary>
        /// Only hides the form; its WindowState is left alone and restored from _lastWindowState
        /// when shown again.
        /// </summary>
        private void MinimizeToTray()
        {
            notifyIcon1.Visible = true;
            Hide();
        }

        /// <summary>
        /// Show comes first so the saved state, for example Normal after the user had restored the
        /// window, is applied to a visible form; Activate then brings it to the front.
        /// </summary>
        private void ShowFromTray()
        {
            Show();
            WindowState = _lastWindowState;
            Activate();
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button toggles between tray and window; other buttons are ignored
            // here.
            if (e.Button == MouseButtons.Left)
            {
                if (Visible)
                    MinimizeToTray();
                else
                    ShowFromTray();
            }
        }

        private void tsmShow_Click(object sender, EventArgs e)
        {
            ShowFromTray();
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void exitWithoutSavingLayout_Click(object sender, EventArgs e)
        {
            // The flag is read in MainForm_Closing during Close, so it has to be false before
            // Close runs.
            m_bSaveLayout = false;
            Close();
            // abgebrochenes Schließen: das Layout wird beim nächsten Beenden wieder gespeichert
            m_bSaveLayout = true;
        }

        #endregion

        #region Fenster und Layout

        private void menuItemToolBar_Click(object sender, EventArgs e)
        {
            // The chained assignment flips the check mark and copies the new value to the
            // toolbar's visibility in one step.
            toolBar.Visible = menuItemToolBar.Checked = !menuItemToolBar.Checked;
        }

        private void menuItemStatusBar_Click(object sender, EventArgs e)
        {
            statusBar.Visible = menuItemStatusBar.Checked = !menuItemStatusBar.Checked;
        }

        private void menuItemTools_Popup(object sender, EventArgs e)
        {
            // The lock entry is checked whenever end-user docking is switched off.
            menuItemLockLayout.Checked = !dockPanel.AllowEndUserDocking;
        }

        private void menuItemLockLayout_Click(object sender, EventArgs e)
        {
            try
            {
                dockPanel.AllowEndUserDocking = !dockPanel.AllowEndUserDocking;
            }
            catch (InvalidOperationException ex)
            {
                // Mono: DockPanelSuite lässt dort kein Andocken durch den Benutzer zu, das Layout
                // bleibt fixiert.
                logger.Warn(ex.Message);
            }
        }

        /// <summary>
        /// Chooses the new style from the menu item that sent the event; any other sender,
        /// including menuItemSystemMdi, means SystemMdi. The constructor also calls it with
        /// menuItemDockingWindow. Nothing happens when the style does not change.
        /// </summary>
        private void SetDocumentStyle(object sender, EventArgs e)
        {
            DocumentStyle oldStyle = dockPanel.DocumentStyle;
            DocumentStyle newStyle;
            if (sender == menuItemDockingMdi)
                newStyle = DocumentStyle.DockingMdi;
            else if (sender == menuItemDockingWindow)
                newStyle = DocumentStyle.DockingWindow;
            else if (sender == menuItemDockingSdi)
                newStyle = DocumentStyle.DockingSdi;
            else
                newStyle = DocumentStyle.SystemMdi;

            if (oldStyle == newStyle)
                return;

            // Zwischen System-MDI und den Andock-Stilen lassen sich offene Dokumente nicht umhängen.
            if (oldStyle == DocumentStyle.SystemMdi || newStyle == DocumentStyle.SystemMdi)
                CloseDocuments(null);

            // After the switch, exactly one style item is checked, and the lock item is disabled
            // in SystemMdi.
            dockPanel.DocumentStyle = newStyle;
            menuItemDockingMdi.Checked = (newStyle == DocumentStyle.DockingMdi);
            menuItemDockingWindow.Checked = (newStyle == DocumentStyle.DockingWindow);
            menuItemDockingSdi.Checked = (newStyle == DocumentStyle.DockingSdi);
            menuItemSystemMdi.Checked = (newStyle == DocumentStyle.SystemMdi);
            menuItemLockLayout.Enabled = (newStyle != DocumentStyle.SystemMdi);
        }

        private void showRightToLeft_Click(object sender, EventArgs e)
        {
            // The check mark still shows the old state here: checked means right-to-left is on and
            // is now being turned off.
            if (showRightToLeft.Checked)
            {
                RightToLeft = RightToLeft.No;
                // RightToLeft and RightToLeftLayout are set together, so both the text direction
                // and the mirrored layout change.
                RightToLeftLayout = false;
            }
            else
            {
                RightToLeft = RightToLeft.Yes;
                RightToLeftLayout = true;
            }
            showRightToLeft.Checked = !showRightToLeft.Checked;
        }

        /// <summary>
        /// Routes each toolbar button to the menu handler with the same job, so toolbar and menu
        /// act the same; buttons not listed do nothing here.
        /// </summary>
        private void toolBar_ButtonClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // TETRA und TETRA+ haben eigene Click-Handler.
            ToolStripItem item = e.ClickedItem;
            if (item == toolBarButtonOutputWindow)
                menuItemOutputWindow_Click(sender, e);
            else if (item == toolBarButtonFahrzeuge)
                menuItemFahrzeuge_Click(sender, e);
            else if (item == toolBarButtonPropertyWindow)
                menuItemPropertyWindow_Click(sender, e);
            else if (item == toolBarButtonZvei)
                menuItemZveiList_Click(sender, e);
            else if (item == toolBarButtonZveiMore)
                zveiListeToolStripMenuItem1_Click_1(sender, e);
            else if (item == toolBarButtonFme)
                menuItemTelegrammList_Click(sender, e);
            else if (item == toolBarButtonFmsMore)
                fmsListeToolStripMenuItem1_Click(sender, e);
            else if (item == toolBarButtonPocsag)
                menuItemPocsagList_Click(sender, e);
            else if (item == toolBarButtonPocMore)
                pocsagListeToolStripMenuItem1_Click(sender, e);
            else if (item == toolbarButtonGpsMic)
                menuItemGps_Click(sender, e);
            else if (item == toolbarButtonGpsMicEinheiten)
                toolStripMenuItem1_Click(sender, e);
            else if (item == toolBarButtonMap)
                menuItemKarte_Click(sender, e);
        }

        #endregion

        #region Symbolleiste: Hinweis in der Statusleiste

        private void ShowButtonHint(object sender)
        {
            // Only tool strip items carry a ToolTipText; any other sender leaves the status text
            // unchanged.
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
                statusbar1.Text = item.ToolTipText;
        }

        private void ClearButtonHint()
        {
            // Restores the idle text the status bar shows when no button is under the mouse.
            statusbar1.Text = "Bereit";
        }

        /// <summary>
        /// Hover and leave handlers come in pairs per button: hover shows that button's tooltip in
        /// the status bar and leave restores the idle text.
        /// </summary>
        private void toolBarButtonFmsMore_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonFmsMore_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolBarButtonFmsi_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonFmsi_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolBarButtonMap_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonMap_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolBarButtonPocsagMore_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonPocsagMore_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolBarButtonPocsag_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonPocsag_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolBarButtonTetraWindow_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonTetraWindow_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolBarButtonZvei_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolBarButtonZvei_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }
        private void toolbarButtonGpsMic_MouseHover(object sender, EventArgs e) { ShowButtonHint(sender); }
        private void toolbarButtonGpsMic_MouseLeave(object sender, EventArgs e) { ClearButtonHint(); }

        #endregion

        #region Uhr

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Date and time come from one DateTime.Now reading so they cannot disagree at
            // midnight. The clock shows 24-hour hours and minutes without seconds.
            DateTime now = DateTime.Now;
            toolStripDate.Text = now.ToString("dd.MM.yyyy");
            toolStripClock.Text = now.ToString("HH:mm");
        }

        private void toolStripClock_Click(object sender, EventArgs e)
        {
            // Clicking the clock opens the time window through the same handler as its menu item.
            tsTimeWin_Click(sender, e);
        }

        #endregion

        #region Hilfe

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Started by hand without arguments, unlike the timer's call, which passes -quiet.
            StartUpdater(null);
        }

        /// <summary>
        /// Alle 15 Minuten still nach Updates sehen, außer es ist im Admin abgeschaltet.
        /// </summary>
        private void timerUpdateCheck_Tick(object sender, EventArgs e)
        {
            // Reads the switch from HKCU; a missing key or value counts as "False", so checks run
            // unless the value's text is exactly "True".
            Microsoft.Win32.RegistryKey registry = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\RadioOperator\Settings");
            if (registry != null && registry.GetValue("NoUpdateOnStart", "False").ToString() == "True")
                return;
            StartUpdater("-quiet");
        }

        /// <summary>
        /// Returns without action while an updater started here is still running. A missing program
        /// file is logged instead of raising an error, null arguments become an empty string, and
        /// UseShellExecute false starts the file directly as a process.
        /// </summary>
        private void StartUpdater(string arguments)
        {
            if (_updater != null && !_updater.HasExited)
                return;
            string filename = Path.Combine(Globals.GetAppDir(), "RadioOperator Updater.exe");
            if (!File.Exists(filename))
            {
                logger.ErrorFormat("Updater {0} nicht gefunden", filename);
                return;
            }
            ProcessStartInfo pInfo = new ProcessStartInfo(filename, arguments ?? string.Empty);
            pInfo.UseShellExecute = false;
            _updater = Process.Start(pInfo);
        }

        private void kurzhilfeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Asks before leaving the program, so nothing opens unless the user answers Yes.
            DialogResult d = MessageBox.Show("Die Hilfe ist online verfügbar. Soll die Webseite dazu aufgerufen werden?", "Hilfe", MessageBoxButtons.YesNo);
            if (d == DialogResult.Yes)
            {
                // Explorer gibt die Adresse an den Browser (Mono startet eine Adresse nicht selbst).
                Process.Start("explorer.exe", "http://wiki.product-help.example");
            }
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            // The edition text depends on Globals.IsProVersion; version and licence text are read
            // when the dialog opens.
            string edition = Globals.IsProVersion() ? "Pro-Version" : "Standard-Version";
            MessageBox.Show(string.Format("Radio Operator {0}\n{1}\nLizenz: {2}", Globals.GetVersion(), edition, Globals.UserLicence.GetInfo()),
                "Über Radio Operator", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
