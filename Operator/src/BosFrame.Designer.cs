using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Operator
{
	public partial class BosFrame : Form
	{
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BosFrame));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin3 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin3 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient10 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient5 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient12 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient13 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient14 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient6 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient15 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient16 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.alleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.telegrammlisteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zVEIListeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pocsagListeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TetraListetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fahrzeugübersichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gPSMicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCloseAllButThisOne = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.minimierenInTrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.exitWithoutSavingLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOutputWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFahrzeuge = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTelegrammList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuZveiListe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuPocsagListe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuTetraListe = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPropertyWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMap = new System.Windows.Forms.ToolStripMenuItem();
            this.filterbareListenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fmsListeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pocsagListeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.zveiListeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tetraListeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.werSprichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WetterToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemGps = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEinheiten = new System.Windows.Forms.ToolStripMenuItem();
            this.tsWebBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTimeWin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLockLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDockingMdi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDockingSdi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDockingWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSystemMdi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.showRightToLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.speichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aufnameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funkaufzeichnungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funkschlüsselToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fahrzeugstatusabfrageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standAnWebSendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webseiteAufrufenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aktionsverlaufToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zugriffsschutzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.benutzerverwaltungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kurzhilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeAufProVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusbar1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslRecordTimer = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarConsole = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.toolBarButtonOutputWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButtonFahrzeuge = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonPropertyWindow = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonTetraWindow = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonTetraMore = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonZvei = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonZveiMore = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonFme = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonFmsMore = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonPocsag = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonPocMore = new System.Windows.Forms.ToolStripButton();
            this.tsbHiddenWindows = new System.Windows.Forms.ToolStripDropDownButton();
            this.fenster1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarButtonGpsMic = new System.Windows.Forms.ToolStripButton();
            this.toolbarButtonGpsMicEinheiten = new System.Windows.Forms.ToolStripButton();
            this.toolBarButtonMap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDate = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripClock = new System.Windows.Forms.ToolStripLabel();
            this.toolstripStatus = new System.Windows.Forms.ToolStripButton();
            this.toolstripSoundcard = new System.Windows.Forms.ToolStripButton();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.bgw2 = new System.ComponentModel.BackgroundWorker();
            this.bgw3 = new System.ComponentModel.BackgroundWorker();
            this.bgwLoader = new System.ComponentModel.BackgroundWorker();
            this.bgwConnWatcher = new System.ComponentModel.BackgroundWorker();
            this.bgw4 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerRecord = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateCheck = new System.Windows.Forms.Timer(this.components);
            this._serialPort = new System.IO.Ports.SerialPort(this.components);
            this.timerKillRecorder = new System.Windows.Forms.Timer(this.components);
            this.timerWeather = new System.Windows.Forms.Timer(this.components);
            this.bgw5 = new System.ComponentModel.BackgroundWorker();
            this.timerSaveLists = new System.Windows.Forms.Timer(this.components);
            this.PingToWebTimer = new System.Windows.Forms.Timer(this.components);
            this.bgw6 = new System.ComponentModel.BackgroundWorker();



            this.mainMenu.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.cmsTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemView,
            this.ansichtToolStripMenuItem,
            this.menuItemTools,
            this.toolsToolStripMenuItem,
            this.zugriffsschutzToolStripMenuItem,
            this.menuItemHelp});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(782, 24);
            this.mainMenu.TabIndex = 7;
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNeu,
            this.toolStripSeparator2,
            this.menuItemClose,
            this.menuItemCloseAll,
            this.menuItemCloseAllButThisOne,
            this.menuItem4,
            this.minimierenInTrayToolStripMenuItem,
            this.toolStripSeparator3,
            this.menuItemExit,
            this.exitWithoutSavingLayout});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(46, 20);
            this.menuItemFile.Text = "&Datei";
            this.menuItemFile.DropDownOpening += new System.EventHandler(this.menuItemFile_Popup);
            // 
            // tsNeu
            // 
            this.tsNeu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alleToolStripMenuItem,
            this.toolStripSeparator6,
            this.telegrammlisteToolStripMenuItem,
            this.zVEIListeToolStripMenuItem,
            this.pocsagListeToolStripMenuItem,
            this.TetraListetoolStripMenuItem,
            this.fahrzeugübersichtToolStripMenuItem,
            this.gPSMicToolStripMenuItem});
            this.tsNeu.Image = global::Operator.Properties.Resources.arrow_refresh;
            this.tsNeu.Name = "tsNeu";
            this.tsNeu.Size = new System.Drawing.Size(262, 22);
            this.tsNeu.Text = "&Leeren";
            // 
            // alleToolStripMenuItem
            // 
            this.alleToolStripMenuItem.Image = global::Operator.Properties.Resources.table_multiple;
            this.alleToolStripMenuItem.Name = "alleToolStripMenuItem";
            this.alleToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.alleToolStripMenuItem.Text = "Alle";
            this.alleToolStripMenuItem.Click += new System.EventHandler(this.alleToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(168, 6);
            // 
            // telegrammlisteToolStripMenuItem
            // 
            this.telegrammlisteToolStripMenuItem.Image = global::Operator.Properties.Resources.table;
            this.telegrammlisteToolStripMenuItem.Name = "telegrammlisteToolStripMenuItem";
            this.telegrammlisteToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.telegrammlisteToolStripMenuItem.Text = "&Telegrammliste";
            this.telegrammlisteToolStripMenuItem.Click += new System.EventHandler(this.telegrammlisteToolStripMenuItem_Click);
            // 
            // zVEIListeToolStripMenuItem
            // 
            this.zVEIListeToolStripMenuItem.Image = global::Operator.Properties.Resources.table;
            this.zVEIListeToolStripMenuItem.Name = "zVEIListeToolStripMenuItem";
            this.zVEIListeToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.zVEIListeToolStripMenuItem.Text = "&ZVEI Liste";
            this.zVEIListeToolStripMenuItem.Click += new System.EventHandler(this.zVEIListeToolStripMenuItem_Click);
            // 
            // pocsagListeToolStripMenuItem
            // 
            this.pocsagListeToolStripMenuItem.Image = global::Operator.Properties.Resources.table;
            this.pocsagListeToolStripMenuItem.Name = "pocsagListeToolStripMenuItem";
            this.pocsagListeToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.pocsagListeToolStripMenuItem.Text = "&Pocsag Liste";
            this.pocsagListeToolStripMenuItem.Click += new System.EventHandler(this.pocsagListeToolStripMenuItem_Click);
            // 
            // TetraListetoolStripMenuItem
            // 
            this.TetraListetoolStripMenuItem.Image = global::Operator.Properties.Resources.table;
            this.TetraListetoolStripMenuItem.Name = "TetraListetoolStripMenuItem";
            this.TetraListetoolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.TetraListetoolStripMenuItem.Text = "&Tetra Liste";
            this.TetraListetoolStripMenuItem.Click += new System.EventHandler(this.TetraListetoolStripMenuItem_Click);
            // 
            // fahrzeugübersichtToolStripMenuItem
            // 
            this.fahrzeugübersichtToolStripMenuItem.Image = global::Operator.Properties.Resources.lorry;
            this.fahrzeugübersichtToolStripMenuItem.Name = "fahrzeugübersichtToolStripMenuItem";
            this.fahrzeugübersichtToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.fahrzeugübersichtToolStripMenuItem.Text = "&Fahrzeugübersicht";
            this.fahrzeugübersichtToolStripMenuItem.Click += new System.EventHandler(this.fahrzeugübersichtToolStripMenuItem_Click);
            // 
            // gPSMicToolStripMenuItem
            // 
            this.gPSMicToolStripMenuItem.Image = global::Operator.Properties.Resources.phone_add;
            this.gPSMicToolStripMenuItem.Name = "gPSMicToolStripMenuItem";
            this.gPSMicToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.gPSMicToolStripMenuItem.Text = "GPS-Mic";
            this.gPSMicToolStripMenuItem.Click += new System.EventHandler(this.gPSMicToolStripMenuItem_Click);



            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(259, 6);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.Size = new System.Drawing.Size(262, 22);
            this.menuItemClose.Text = "&Fenster schließen";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // menuItemCloseAll
            // 
            this.menuItemCloseAll.Name = "menuItemCloseAll";
            this.menuItemCloseAll.Size = new System.Drawing.Size(262, 22);
            this.menuItemCloseAll.Text = "&Alle Fenster schließen";
            this.menuItemCloseAll.Click += new System.EventHandler(this.menuItemCloseAll_Click);
            // 
            // menuItemCloseAllButThisOne
            // 
            this.menuItemCloseAllButThisOne.Name = "menuItemCloseAllButThisOne";
            this.menuItemCloseAllButThisOne.Size = new System.Drawing.Size(262, 22);
            this.menuItemCloseAllButThisOne.Text = "Alle Fenster außer &diesem schließen";
            this.menuItemCloseAllButThisOne.Click += new System.EventHandler(this.menuItemCloseAllButThisOne_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(259, 6);
            // 
            // minimierenInTrayToolStripMenuItem
            // 
            this.minimierenInTrayToolStripMenuItem.Image = global::Operator.Properties.Resources.application_side_expand;
            this.minimierenInTrayToolStripMenuItem.Name = "minimierenInTrayToolStripMenuItem";
            this.minimierenInTrayToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.minimierenInTrayToolStripMenuItem.Text = "Minimieren in Tray";
            this.minimierenInTrayToolStripMenuItem.Click += new System.EventHandler(this.minimierenInTrayToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(259, 6);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Image = global::Operator.Properties.Resources.door_in;
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Size = new System.Drawing.Size(262, 22);
            this.menuItemExit.Text = "&Schließen";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // exitWithoutSavingLayout
            // 
            this.exitWithoutSavingLayout.Image = global::Operator.Properties.Resources.door_in;
            this.exitWithoutSavingLayout.Name = "exitWithoutSavingLayout";
            this.exitWithoutSavingLayout.Size = new System.Drawing.Size(262, 22);
            this.exitWithoutSavingLayout.Text = "Schließen &ohne Layoutspeicherung";
            this.exitWithoutSavingLayout.Click += new System.EventHandler(this.exitWithoutSavingLayout_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOutputWindow,
            this.menuItemFahrzeuge,
            this.menuItemTelegrammList,
            this.toolStripMenuZveiListe,
            this.toolStripMenuPocsagListe,
            this.toolStripMenuTetraListe,
            this.menuItemPropertyWindow,
            this.menuItemMap,
            this.filterbareListenToolStripMenuItem,
            this.werSprichtToolStripMenuItem,
            this.WetterToolStrip,
            this.menuItemGps,
            this.tsEinheiten,
            this.tsWebBrowser,
            this.tsTimeWin,
            this.menuItem1,
            this.menuItemToolBar,
            this.menuItemStatusBar});
            this.menuItemView.MergeIndex = 1;
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.Size = new System.Drawing.Size(57, 20);
            this.menuItemView.Text = "&Fenster";
            //
            // menuItemOutputWindow
            // 
            this.menuItemOutputWindow.Image = global::Operator.Properties.Resources.application_osx_terminal;
            this.menuItemOutputWindow.Name = "menuItemOutputWindow";
            this.menuItemOutputWindow.Size = new System.Drawing.Size(214, 22);
            this.menuItemOutputWindow.Text = "&Ausgabe";
            this.menuItemOutputWindow.Visible = false;
            this.menuItemOutputWindow.Click += new System.EventHandler(this.menuItemOutputWindow_Click);
            // 
            // menuItemFahrzeuge
            // 
            this.menuItemFahrzeuge.Image = global::Operator.Properties.Resources.lorry;
            this.menuItemFahrzeuge.Name = "menuItemFahrzeuge";
            this.menuItemFahrzeuge.Size = new System.Drawing.Size(214, 22);
            this.menuItemFahrzeuge.Text = "&Fahrzeugübersicht";
            this.menuItemFahrzeuge.Click += new System.EventHandler(this.menuItemFahrzeuge_Click);
            // 
            // menuItemTelegrammList
            // 
            this.menuItemTelegrammList.Image = global::Operator.Properties.Resources.application_add;
            this.menuItemTelegrammList.Name = "menuItemTelegrammList";
            this.menuItemTelegrammList.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.menuItemTelegrammList.Size = new System.Drawing.Size(214, 22);
            this.menuItemTelegrammList.Text = "&FMS Telegrammliste";
            this.menuItemTelegrammList.Click += new System.EventHandler(this.menuItemTelegrammList_Click);
            // 
            // toolStripMenuZveiListe
            // 
            this.toolStripMenuZveiListe.Image = global::Operator.Properties.Resources.application_add;
            this.toolStripMenuZveiListe.Name = "toolStripMenuZveiListe";
            this.toolStripMenuZveiListe.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.toolStripMenuZveiListe.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuZveiListe.Text = "&ZVEI Liste";
            this.toolStripMenuZveiListe.Click += new System.EventHandler(this.menuItemZveiList_Click);
            // 
            // toolStripMenuPocsagListe
            // 
            this.toolStripMenuPocsagListe.Image = global::Operator.Properties.Resources.application_add;
            this.toolStripMenuPocsagListe.Name = "toolStripMenuPocsagListe";
            this.toolStripMenuPocsagListe.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.toolStripMenuPocsagListe.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuPocsagListe.Text = "&Pocsag Liste";
            this.toolStripMenuPocsagListe.Click += new System.EventHandler(this.menuItemPocsagList_Click);
            // 
            // toolStripMenuTetraListe
            // 
            this.toolStripMenuTetraListe.Image = global::Operator.Properties.Resources.application_add;
            this.toolStripMenuTetraListe.Name = "toolStripMenuTetraListe";
            this.toolStripMenuTetraListe.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift)));
            this.toolStripMenuTetraListe.Size = new System.Drawing.Size(214, 22);
            this.toolStripMenuTetraListe.Text = "&Tetra Liste";
            this.toolStripMenuTetraListe.Click += new System.EventHandler(this.toolStripMenuTetraListe_Click);
            // 
            // menuItemPropertyWindow
            // 
            this.menuItemPropertyWindow.Image = global::Operator.Properties.Resources.application;
            this.menuItemPropertyWindow.Name = "menuItemPropertyWindow";
            this.menuItemPropertyWindow.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.menuItemPropertyWindow.Size = new System.Drawing.Size(214, 22);
            this.menuItemPropertyWindow.Text = "&Details";
            this.menuItemPropertyWindow.Click += new System.EventHandler(this.menuItemPropertyWindow_Click);
            // 
            // menuItemMap
            // 
            this.menuItemMap.Image = global::Operator.Properties.Resources.map1;
            this.menuItemMap.Name = "menuItemMap";
            this.menuItemMap.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.menuItemMap.Size = new System.Drawing.Size(214, 22);
            this.menuItemMap.Text = "&Karte";
            this.menuItemMap.Click += new System.EventHandler(this.menuItemKarte_Click);
            // 
            // filterbareListenToolStripMenuItem
            // 
            this.filterbareListenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fmsListeToolStripMenuItem1,
            this.pocsagListeToolStripMenuItem1,
            this.zveiListeToolStripMenuItem1,
            this.tetraListeToolStripMenuItem1});
            this.filterbareListenToolStripMenuItem.Image = global::Operator.Properties.Resources.application_cascade;
            this.filterbareListenToolStripMenuItem.Name = "filterbareListenToolStripMenuItem";
            this.filterbareListenToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.filterbareListenToolStripMenuItem.Text = "&Filterbare Listen";
            // 
            // fmsListeToolStripMenuItem1
            // 
            this.fmsListeToolStripMenuItem1.Image = global::Operator.Properties.Resources.application_add;
            this.fmsListeToolStripMenuItem1.Name = "fmsListeToolStripMenuItem1";
            this.fmsListeToolStripMenuItem1.Size = new System.Drawing.Size(182, 22);
            this.fmsListeToolStripMenuItem1.Text = "&FMS Telegrammliste";
            this.fmsListeToolStripMenuItem1.Click += new System.EventHandler(this.fmsListeToolStripMenuItem1_Click);
            // 
            // pocsagListeToolStripMenuItem1
            // 
            this.pocsagListeToolStripMenuItem1.Image = global::Operator.Properties.Resources.application_add;
            this.pocsagListeToolStripMenuItem1.Name = "pocsagListeToolStripMenuItem1";
            this.pocsagListeToolStripMenuItem1.Size = new System.Drawing.Size(182, 22);
            this.pocsagListeToolStripMenuItem1.Text = "&Pocsag Liste";
            this.pocsagListeToolStripMenuItem1.Click += new System.EventHandler(this.pocsagListeToolStripMenuItem1_Click);
            // 
            // zveiListeToolStripMenuItem1
            // 
            this.zveiListeToolStripMenuItem1.Image = global::Operator.Properties.Resources.application_add;
            this.zveiListeToolStripMenuItem1.Name = "zveiListeToolStripMenuItem1";
            this.zveiListeToolStripMenuItem1.Size = new System.Drawing.Size(182, 22);
            this.zveiListeToolStripMenuItem1.Text = "&Zvei Liste";
            this.zveiListeToolStripMenuItem1.Click += new System.EventHandler(this.zveiListeToolStripMenuItem1_Click_1);
            // 
            // tetraListeToolStripMenuItem1
            // 
            this.tetraListeToolStripMenuItem1.Image = global::Operator.Properties.Resources.application_add;
            this.tetraListeToolStripMenuItem1.Name = "tetraListeToolStripMenuItem1";
            this.tetraListeToolStripMenuItem1.Size = new System.Drawing.Size(182, 22);
            this.tetraListeToolStripMenuItem1.Text = "&Tetra Liste";
            this.tetraListeToolStripMenuItem1.Click += new System.EventHandler(this.tetraListeToolStripMenuItem1_Click);
            // 
            // werSprichtToolStripMenuItem
            // 
            this.werSprichtToolStripMenuItem.Image = global::Operator.Properties.Resources.user_comment;
            this.werSprichtToolStripMenuItem.Name = "werSprichtToolStripMenuItem";
            this.werSprichtToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.werSprichtToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.werSprichtToolStripMenuItem.Text = "Wer spricht gerade?";
            this.werSprichtToolStripMenuItem.Click += new System.EventHandler(this.menuItemToolbox_Click);
            // 
            // WetterToolStrip
            // 
            this.WetterToolStrip.Image = global::Operator.Properties.Resources.weather_lightning;
            this.WetterToolStrip.Name = "WetterToolStrip";
            this.WetterToolStrip.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.WetterToolStrip.Size = new System.Drawing.Size(214, 22);
            this.WetterToolStrip.Text = "Unwetterwarnungen";
            this.WetterToolStrip.Click += new System.EventHandler(this.WetterToolStrip_Click);
            // 
            // menuItemGps
            // 
            this.menuItemGps.Image = global::Operator.Properties.Resources.phone_add;
            this.menuItemGps.Name = "menuItemGps";
            this.menuItemGps.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.menuItemGps.Size = new System.Drawing.Size(214, 22);
            this.menuItemGps.Text = "GPS-Mic Liste";
            this.menuItemGps.Click += new System.EventHandler(this.menuItemGps_Click);
            // 
            // tsEinheiten
            // 
            this.tsEinheiten.Image = global::Operator.Properties.Resources.user;
            this.tsEinheiten.Name = "tsEinheiten";
            this.tsEinheiten.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Alt)));
            this.tsEinheiten.Size = new System.Drawing.Size(214, 22);
            this.tsEinheiten.Text = "GPS-Mic Einheiten";
            this.tsEinheiten.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // tsWebBrowser
            // 
            this.tsWebBrowser.Image = global::Operator.Properties.Resources.world1;
            this.tsWebBrowser.Name = "tsWebBrowser";
            this.tsWebBrowser.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.tsWebBrowser.Size = new System.Drawing.Size(214, 22);
            this.tsWebBrowser.Text = "Web Browser";
            this.tsWebBrowser.Click += new System.EventHandler(this.tsWebBrowser_Click);
            // 
            // tsTimeWin
            // 
            this.tsTimeWin.Image = global::Operator.Properties.Resources.time;
            this.tsTimeWin.Name = "tsTimeWin";
            this.tsTimeWin.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.tsTimeWin.Size = new System.Drawing.Size(214, 22);
            this.tsTimeWin.Text = "Zeitfenster";
            this.tsTimeWin.Click += new System.EventHandler(this.tsTimeWin_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Size = new System.Drawing.Size(211, 6);
            // 
            // menuItemToolBar
            // 
            this.menuItemToolBar.Checked = true;
            this.menuItemToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemToolBar.Name = "menuItemToolBar";
            this.menuItemToolBar.Size = new System.Drawing.Size(214, 22);
            this.menuItemToolBar.Text = "Tool&bar";
            this.menuItemToolBar.Click += new System.EventHandler(this.menuItemToolBar_Click);
            // 
            // menuItemStatusBar
            // 
            this.menuItemStatusBar.Checked = true;
            this.menuItemStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemStatusBar.Name = "menuItemStatusBar";
            this.menuItemStatusBar.Size = new System.Drawing.Size(214, 22);
            this.menuItemStatusBar.Text = "Status&leiste";
            this.menuItemStatusBar.Click += new System.EventHandler(this.menuItemStatusBar_Click);
            // 
            // ansichtToolStripMenuItem
            // 
            this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listenToolStripMenuItem});
            this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
            this.ansichtToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.ansichtToolStripMenuItem.Text = "&Ansicht";
            // 
            // listenToolStripMenuItem
            // 
            this.listenToolStripMenuItem.Name = "listenToolStripMenuItem";
            this.listenToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.listenToolStripMenuItem.Text = "Listen";
            this.listenToolStripMenuItem.Click += new System.EventHandler(this.listenToolStripMenuItem_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLockLayout,
            this.toolStripSeparator8,
            this.menuItem6,
            this.menuItemDockingMdi,
            this.menuItemDockingSdi,
            this.menuItemDockingWindow,
            this.menuItemSystemMdi,
            this.menuItem5,
            this.showRightToLeft,
            this.toolStripSeparator7,
            this.speichernToolStripMenuItem});
            this.menuItemTools.MergeIndex = 2;
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new System.Drawing.Size(55, 20);
            this.menuItemTools.Text = "&Layout";
            this.menuItemTools.DropDownOpening += new System.EventHandler(this.menuItemTools_Popup);
            // 
            // menuItemLockLayout
            // 
            this.menuItemLockLayout.Image = global::Operator.Properties.Resources.arrow_in;
            this.menuItemLockLayout.Name = "menuItemLockLayout";
            this.menuItemLockLayout.Size = new System.Drawing.Size(255, 22);
            this.menuItemLockLayout.Text = "Layout &fixieren";
            this.menuItemLockLayout.Click += new System.EventHandler(this.menuItemLockLayout_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(252, 6);
            this.toolStripSeparator8.Visible = false;
            // 
            // menuItem6
            // 
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Size = new System.Drawing.Size(252, 6);
            this.menuItem6.Visible = false;
            // 
            // menuItemDockingMdi
            // 
            this.menuItemDockingMdi.Checked = true;
            this.menuItemDockingMdi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemDockingMdi.Name = "menuItemDockingMdi";
            this.menuItemDockingMdi.Size = new System.Drawing.Size(255, 22);
            this.menuItemDockingMdi.Text = "Document Style: Docking &MDI";
            this.menuItemDockingMdi.Visible = false;
            this.menuItemDockingMdi.Click += new System.EventHandler(this.SetDocumentStyle);
            // 
            // menuItemDockingSdi
            // 
            this.menuItemDockingSdi.Name = "menuItemDockingSdi";
            this.menuItemDockingSdi.Size = new System.Drawing.Size(255, 22);
            this.menuItemDockingSdi.Text = "Document Style: Docking &SDI";
            this.menuItemDockingSdi.Visible = false;
            this.menuItemDockingSdi.Click += new System.EventHandler(this.SetDocumentStyle);
            // 
            // menuItemDockingWindow
            // 
            this.menuItemDockingWindow.Name = "menuItemDockingWindow";
            this.menuItemDockingWindow.Size = new System.Drawing.Size(255, 22);
            this.menuItemDockingWindow.Text = "Document Style: Docking &Window";
            this.menuItemDockingWindow.Visible = false;
            this.menuItemDockingWindow.Click += new System.EventHandler(this.SetDocumentStyle);
            // 
            // menuItemSystemMdi
            // 
            this.menuItemSystemMdi.Name = "menuItemSystemMdi";
            this.menuItemSystemMdi.Size = new System.Drawing.Size(255, 22);
            this.menuItemSystemMdi.Text = "Document Style: S&ystem MDI";
            this.menuItemSystemMdi.Visible = false;
            this.menuItemSystemMdi.Click += new System.EventHandler(this.SetDocumentStyle);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(252, 6);
            this.menuItem5.Visible = false;
            // 
            // showRightToLeft
            //             
            this.showRightToLeft.Name = "showRightToLeft";
            this.showRightToLeft.Size = new System.Drawing.Size(255, 22);
            this.showRightToLeft.Text = "&Rechts-Links anzeigen";
            this.showRightToLeft.Click += new System.EventHandler(this.showRightToLeft_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(252, 6);
            // 
            // speichernToolStripMenuItem
            // 
            this.speichernToolStripMenuItem.Image = global::Operator.Properties.Resources.action_save;
            this.speichernToolStripMenuItem.Name = "speichernToolStripMenuItem";
            this.speichernToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.speichernToolStripMenuItem.Text = "Speichern";
            this.speichernToolStripMenuItem.Click += new System.EventHandler(this.speichernToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aufnameToolStripMenuItem,
            this.funkaufzeichnungenToolStripMenuItem,
            this.funkschlüsselToolStripMenuItem,
            this.fahrzeugstatusabfrageToolStripMenuItem,
            this.webToolStripMenuItem,
            this.aktionsverlaufToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.toolsToolStripMenuItem.Text = "&Funktionen";
            // 
            // aufnameToolStripMenuItem
            // 
            this.aufnameToolStripMenuItem.Image = global::Operator.Properties.Resources.sound;
            this.aufnameToolStripMenuItem.Name = "aufnameToolStripMenuItem";
            this.aufnameToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.aufnameToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.aufnameToolStripMenuItem.Text = "&Aufnahme";
            this.aufnameToolStripMenuItem.Click += new System.EventHandler(this.aufnameToolStripMenuItem_Click);
            // 
            // funkaufzeichnungenToolStripMenuItem
            // 
            this.funkaufzeichnungenToolStripMenuItem.Image = global::Operator.Properties.Resources.folder_bell;
            this.funkaufzeichnungenToolStripMenuItem.Name = "funkaufzeichnungenToolStripMenuItem";
            this.funkaufzeichnungenToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.funkaufzeichnungenToolStripMenuItem.Text = "Funkaufzeichnungen";
            this.funkaufzeichnungenToolStripMenuItem.Click += new System.EventHandler(this.funkaufzeichnungenToolStripMenuItem_Click);
            // 
            // funkschlüsselToolStripMenuItem
            // 
            this.funkschlüsselToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("funkschlüsselToolStripMenuItem.Image")));
            this.funkschlüsselToolStripMenuItem.Name = "funkschlüsselToolStripMenuItem";
            this.funkschlüsselToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.funkschlüsselToolStripMenuItem.Text = "Funkschlüssel für Rettungsdienst";
            this.funkschlüsselToolStripMenuItem.Click += new System.EventHandler(this.funkschlüsselToolStripMenuItem_Click);
            // 
            // fahrzeugstatusabfrageToolStripMenuItem
            // 
            this.fahrzeugstatusabfrageToolStripMenuItem.Image = global::Operator.Properties.Resources.lorry;
            this.fahrzeugstatusabfrageToolStripMenuItem.Name = "fahrzeugstatusabfrageToolStripMenuItem";
            this.fahrzeugstatusabfrageToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.fahrzeugstatusabfrageToolStripMenuItem.Text = "Fahrzeugstatusabfrage";
            this.fahrzeugstatusabfrageToolStripMenuItem.Click += new System.EventHandler(this.fahrzeugstatusabfrageToolStripMenuItem_Click);
            // 
            // webToolStripMenuItem
            // 
            this.webToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.standAnWebSendenToolStripMenuItem,
            this.webseiteAufrufenToolStripMenuItem1});
            this.webToolStripMenuItem.Image = global::Operator.Properties.Resources.world;
            this.webToolStripMenuItem.Name = "webToolStripMenuItem";
            this.webToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.webToolStripMenuItem.Text = "Web";
            // 
            // standAnWebSendenToolStripMenuItem
            // 
            this.standAnWebSendenToolStripMenuItem.Image = global::Operator.Properties.Resources.resultset_next;
            this.standAnWebSendenToolStripMenuItem.Name = "standAnWebSendenToolStripMenuItem";
            this.standAnWebSendenToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.standAnWebSendenToolStripMenuItem.Text = "Stand an Web senden";
            this.standAnWebSendenToolStripMenuItem.Click += new System.EventHandler(this.standAnWebSendenToolStripMenuItem_Click);

            // 
            // webseiteAufrufenToolStripMenuItem1
            // 
            this.webseiteAufrufenToolStripMenuItem1.Image = global::Operator.Properties.Resources.layout_content;
            this.webseiteAufrufenToolStripMenuItem1.Name = "webseiteAufrufenToolStripMenuItem1";
            this.webseiteAufrufenToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.webseiteAufrufenToolStripMenuItem1.Text = "Webseite aufrufen";
            this.webseiteAufrufenToolStripMenuItem1.Click += new System.EventHandler(this.webseiteAufrufenToolStripMenuItem1_Click);
            // 
            // aktionsverlaufToolStripMenuItem
            // 
            this.aktionsverlaufToolStripMenuItem.Image = global::Operator.Properties.Resources.hourglass_go;
            this.aktionsverlaufToolStripMenuItem.Name = "aktionsverlaufToolStripMenuItem";
            this.aktionsverlaufToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.aktionsverlaufToolStripMenuItem.Text = "Aktionsverlauf";
            this.aktionsverlaufToolStripMenuItem.Click += new System.EventHandler(this.aktionsverlaufToolStripMenuItem_Click);
            // 
            // zugriffsschutzToolStripMenuItem
            // 
            this.zugriffsschutzToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.benutzerverwaltungToolStripMenuItem});
            this.zugriffsschutzToolStripMenuItem.Name = "zugriffsschutzToolStripMenuItem";
            this.zugriffsschutzToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.zugriffsschutzToolStripMenuItem.Text = "Zugriffsschutz";
            // 
            // benutzerverwaltungToolStripMenuItem
            // 
            this.benutzerverwaltungToolStripMenuItem.Image = global::Operator.Properties.Resources.user_orange;
            this.benutzerverwaltungToolStripMenuItem.Name = "benutzerverwaltungToolStripMenuItem";
            this.benutzerverwaltungToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.benutzerverwaltungToolStripMenuItem.Text = "Benutzerverwaltung";
            this.benutzerverwaltungToolStripMenuItem.Click += new System.EventHandler(this.benutzerverwaltungToolStripMenuItem_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.kurzhilfeToolStripMenuItem,
            this.menuItemAbout,
            this.upgradeAufProVersionToolStripMenuItem});
            this.menuItemHelp.MergeIndex = 3;
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "&Hilfe";
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Image = global::Operator.Properties.Resources._new;
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.updateToolStripMenuItem.Text = "&Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // kurzhilfeToolStripMenuItem
            // 
            this.kurzhilfeToolStripMenuItem.Image = global::Operator.Properties.Resources.help;
            this.kurzhilfeToolStripMenuItem.Name = "kurzhilfeToolStripMenuItem";
            this.kurzhilfeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.kurzhilfeToolStripMenuItem.Text = "&Hilfe";
            this.kurzhilfeToolStripMenuItem.Click += new System.EventHandler(this.kurzhilfeToolStripMenuItem_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Image = global::Operator.Properties.Resources.information;
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.menuItemAbout.Size = new System.Drawing.Size(204, 22);
            this.menuItemAbout.Text = "Ü&ber Radio Operator";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // upgradeAufProVersionToolStripMenuItem
            // 
            this.upgradeAufProVersionToolStripMenuItem.Image = Properties.Resources.star;
            this.upgradeAufProVersionToolStripMenuItem.Name = "upgradeAufProVersionToolStripMenuItem";
            this.upgradeAufProVersionToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.upgradeAufProVersionToolStripMenuItem.Text = "Upgrade auf Pro-Version";
            this.upgradeAufProVersionToolStripMenuItem.Click += new System.EventHandler(this.upgradeAufProVersionToolStripMenuItem_Click);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusbar1,
            this.toolStripStatusLabel2,
            this.tslRecordTimer,
            this.statusBarConsole});
            this.statusBar.Location = new System.Drawing.Point(0, 395);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(782, 22);
            this.statusBar.TabIndex = 4;
            // 
            // statusbar1
            // 
            this.statusbar1.Name = "statusbar1";
            this.statusbar1.Size = new System.Drawing.Size(37, 17);
            this.statusbar1.Text = "Bereit";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(714, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // tslRecordTimer
            // 
            this.tslRecordTimer.Image = global::Operator.Properties.Resources.progress;
            this.tslRecordTimer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tslRecordTimer.Name = "tslRecordTimer";
            this.tslRecordTimer.Size = new System.Drawing.Size(59, 17);
            this.tslRecordTimer.Text = "00:00:00";
            this.tslRecordTimer.Visible = false;
            this.tslRecordTimer.Click += new System.EventHandler(this.tslRecordTimer_Click);
            // 
            // statusBarConsole
            // 
            this.statusBarConsole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statusBarConsole.Image = global::Operator.Properties.Resources.application_osx_terminal;
            this.statusBarConsole.Name = "statusBarConsole";
            this.statusBarConsole.Size = new System.Drawing.Size(16, 17);
            this.statusBarConsole.Text = "Konsole";
            this.statusBarConsole.ToolTipText = "Log Konsole";
            this.statusBarConsole.Click += new System.EventHandler(this.statusBarConsole_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "green.png");
            this.imageList.Images.SetKeyName(10, "red.png");
            // 
            // toolBar
            // 
            this.toolBar.ImageList = this.imageList;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarButtonOutputWindow,
            this.toolStripSeparator5,
            this.toolBarButtonFahrzeuge,
            this.toolBarButtonPropertyWindow,
            this.toolBarButtonTetraWindow,
            this.toolBarButtonTetraMore,
            this.toolBarButtonZvei,
            this.toolBarButtonZveiMore,
            this.toolBarButtonFme,
            this.toolBarButtonFmsMore,
            this.toolBarButtonPocsag,
            this.toolBarButtonPocMore,
            this.tsbHiddenWindows,
            this.toolbarButtonGpsMic,
            this.toolbarButtonGpsMicEinheiten,
            this.toolBarButtonMap,
            this.toolStripSeparator4,
            this.toolStripDate,
            this.toolStripSeparator1,
            this.toolStripClock,
            this.toolstripStatus,
            this.toolstripSoundcard});
            this.toolBar.Location = new System.Drawing.Point(0, 24);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(782, 25);
            this.toolBar.TabIndex = 6;
            this.toolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ButtonClick);
            // 
            // toolBarButtonOutputWindow
            // 
            this.toolBarButtonOutputWindow.Image = global::Operator.Properties.Resources.application_osx_terminal;
            this.toolBarButtonOutputWindow.Name = "toolBarButtonOutputWindow";
            this.toolBarButtonOutputWindow.Size = new System.Drawing.Size(23, 22);
            this.toolBarButtonOutputWindow.ToolTipText = "Ausgabefenster";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.Visible = false;
            // 
            // toolBarButtonFahrzeuge
            // 
            this.toolBarButtonFahrzeuge.Image = global::Operator.Properties.Resources.lorry;
            this.toolBarButtonFahrzeuge.Name = "toolBarButtonFahrzeuge";
            this.toolBarButtonFahrzeuge.Size = new System.Drawing.Size(92, 22);
            this.toolBarButtonFahrzeuge.Text = "FAHRZEUGE";
            this.toolBarButtonFahrzeuge.ToolTipText = "Fahrzeugübersicht";
            // 
            // toolBarButtonPropertyWindow
            // 
            this.toolBarButtonPropertyWindow.Image = global::Operator.Properties.Resources.application;
            this.toolBarButtonPropertyWindow.Name = "toolBarButtonPropertyWindow";
            this.toolBarButtonPropertyWindow.Size = new System.Drawing.Size(65, 22);
            this.toolBarButtonPropertyWindow.Text = "DETAIL";
            this.toolBarButtonPropertyWindow.ToolTipText = "Detailfenster";
            // 
            // toolBarButtonTetraWindow
            // 
            this.toolBarButtonTetraWindow.Image = global::Operator.Properties.Resources.application;
            this.toolBarButtonTetraWindow.Name = "toolBarButtonTetraWindow";
            this.toolBarButtonTetraWindow.Size = new System.Drawing.Size(62, 22);
            this.toolBarButtonTetraWindow.Text = "TETRA";
            this.toolBarButtonTetraWindow.ToolTipText = "Tetra Liste";
            this.toolBarButtonTetraWindow.Click += new System.EventHandler(this.menuItemTetraWindow_Click);
            this.toolBarButtonTetraWindow.MouseLeave += new System.EventHandler(this.toolBarButtonTetraWindow_MouseLeave);
            this.toolBarButtonTetraWindow.MouseHover += new System.EventHandler(this.toolBarButtonTetraWindow_MouseHover);
            // 
            // toolBarButtonTetraMore
            // 
            this.toolBarButtonTetraMore.Image = global::Operator.Properties.Resources.application_cascade;
            this.toolBarButtonTetraMore.Name = "toolBarButtonTetraMore";
            this.toolBarButtonTetraMore.Size = new System.Drawing.Size(70, 22);
            this.toolBarButtonTetraMore.Text = "TETRA+";
            this.toolBarButtonTetraMore.ToolTipText = "Weitere Tetra Liste";
            this.toolBarButtonTetraMore.Click += new System.EventHandler(this.toolBarButtonTetraMore_Click);
            // 
            // toolBarButtonZvei
            // 
            this.toolBarButtonZvei.Image = global::Operator.Properties.Resources.application_add;
            this.toolBarButtonZvei.Name = "toolBarButtonZvei";
            this.toolBarButtonZvei.Size = new System.Drawing.Size(50, 22);
            this.toolBarButtonZvei.Text = "ZVEI";
            this.toolBarButtonZvei.ToolTipText = "5-Ton Liste";
            this.toolBarButtonZvei.MouseLeave += new System.EventHandler(this.toolBarButtonZvei_MouseLeave);
            this.toolBarButtonZvei.MouseHover += new System.EventHandler(this.toolBarButtonZvei_MouseHover);
            // 
            // toolBarButtonZveiMore
            // 
            this.toolBarButtonZveiMore.Image = global::Operator.Properties.Resources.application_cascade;
            this.toolBarButtonZveiMore.Name = "toolBarButtonZveiMore";
            this.toolBarButtonZveiMore.Size = new System.Drawing.Size(58, 22);
            this.toolBarButtonZveiMore.Text = "ZVEI+";
            this.toolBarButtonZveiMore.ToolTipText = "Weitere 5-Ton Liste";
            // 
            // toolBarButtonFme
            // 
            this.toolBarButtonFme.Image = global::Operator.Properties.Resources.application_add;
            this.toolBarButtonFme.Name = "toolBarButtonFme";
            this.toolBarButtonFme.Size = new System.Drawing.Size(50, 22);
            this.toolBarButtonFme.Text = "FMS";
            this.toolBarButtonFme.ToolTipText = "Telegrammliste";
            this.toolBarButtonFme.MouseLeave += new System.EventHandler(this.toolBarButtonFmsi_MouseLeave);
            this.toolBarButtonFme.MouseHover += new System.EventHandler(this.toolBarButtonFmsi_MouseHover);
            // 
            // toolBarButtonFmsMore
            // 
            this.toolBarButtonFmsMore.Image = global::Operator.Properties.Resources.application_cascade;
            this.toolBarButtonFmsMore.Name = "toolBarButtonFmsMore";
            this.toolBarButtonFmsMore.Size = new System.Drawing.Size(58, 22);
            this.toolBarButtonFmsMore.Text = "FMS+";
            this.toolBarButtonFmsMore.ToolTipText = "Weitere Telegrammliste mit Filter";
            this.toolBarButtonFmsMore.MouseLeave += new System.EventHandler(this.toolBarButtonFmsMore_MouseLeave);
            this.toolBarButtonFmsMore.MouseHover += new System.EventHandler(this.toolBarButtonFmsMore_MouseHover);
            // 
            // toolBarButtonPocsag
            // 
            this.toolBarButtonPocsag.Image = global::Operator.Properties.Resources.application_add;
            this.toolBarButtonPocsag.Name = "toolBarButtonPocsag";
            this.toolBarButtonPocsag.Size = new System.Drawing.Size(73, 22);
            this.toolBarButtonPocsag.Text = "POCSAG";
            this.toolBarButtonPocsag.ToolTipText = "Pocsag Liste";
            this.toolBarButtonPocsag.MouseLeave += new System.EventHandler(this.toolBarButtonPocsag_MouseLeave);
            this.toolBarButtonPocsag.MouseHover += new System.EventHandler(this.toolBarButtonPocsag_MouseHover);
            // 
            // toolBarButtonPocMore
            // 
            this.toolBarButtonPocMore.Image = global::Operator.Properties.Resources.application_cascade;
            this.toolBarButtonPocMore.Name = "toolBarButtonPocMore";
            this.toolBarButtonPocMore.Size = new System.Drawing.Size(81, 22);
            this.toolBarButtonPocMore.Text = "POCSAG+";
            this.toolBarButtonPocMore.ToolTipText = "Weitere Pocsagliste mit Filter";
            this.toolBarButtonPocMore.MouseLeave += new System.EventHandler(this.toolBarButtonPocsagMore_MouseLeave);
            this.toolBarButtonPocMore.MouseHover += new System.EventHandler(this.toolBarButtonPocsagMore_MouseHover);
            // 
            // tsbHiddenWindows
            // 
            this.tsbHiddenWindows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHiddenWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fenster1ToolStripMenuItem});
            this.tsbHiddenWindows.Image = ((System.Drawing.Image)(resources.GetObject("tsbHiddenWindows.Image")));
            this.tsbHiddenWindows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHiddenWindows.Name = "tsbHiddenWindows";
            this.tsbHiddenWindows.Size = new System.Drawing.Size(29, 22);
            this.tsbHiddenWindows.Text = "Verborgene Fenster";
            this.tsbHiddenWindows.DropDownOpening += new System.EventHandler(this.tsbHiddenWindows_DropDownOpening);

            // 
            // fenster1ToolStripMenuItem
            // 
            this.fenster1ToolStripMenuItem.Name = "fenster1ToolStripMenuItem";
            this.fenster1ToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.fenster1ToolStripMenuItem.Text = "Fenster 1";
            // 
            // toolbarButtonGpsMic
            // 
            this.toolbarButtonGpsMic.Image = global::Operator.Properties.Resources.phone_add;
            this.toolbarButtonGpsMic.Name = "toolbarButtonGpsMic";
            this.toolbarButtonGpsMic.Size = new System.Drawing.Size(73, 20);
            this.toolbarButtonGpsMic.Text = "GPS-Mic";
            this.toolbarButtonGpsMic.ToolTipText = "GPS-Mic Liste";
            // 
            // toolbarButtonGpsMicEinheiten
            // 
            this.toolbarButtonGpsMicEinheiten.Image = global::Operator.Properties.Resources.user;
            this.toolbarButtonGpsMicEinheiten.Name = "toolbarButtonGpsMicEinheiten";
            this.toolbarButtonGpsMicEinheiten.Size = new System.Drawing.Size(125, 20);
            this.toolbarButtonGpsMicEinheiten.Text = "GPS-Mic Einheiten";
            this.toolbarButtonGpsMicEinheiten.ToolTipText = "GPS-Mic GPS-Mic Einheiten";
            this.toolbarButtonGpsMicEinheiten.MouseLeave += new System.EventHandler(this.toolbarButtonGpsMic_MouseLeave);
            this.toolbarButtonGpsMicEinheiten.MouseHover += new System.EventHandler(this.toolbarButtonGpsMic_MouseHover);
            // 
            // toolBarButtonMap
            // 
            this.toolBarButtonMap.Image = global::Operator.Properties.Resources.map1;
            this.toolBarButtonMap.Name = "toolBarButtonMap";
            this.toolBarButtonMap.Size = new System.Drawing.Size(62, 20);
            this.toolBarButtonMap.Text = "KARTE";
            this.toolBarButtonMap.ToolTipText = "Karte";
            this.toolBarButtonMap.MouseLeave += new System.EventHandler(this.toolBarButtonMap_MouseLeave);
            this.toolBarButtonMap.MouseHover += new System.EventHandler(this.toolBarButtonMap_MouseHover);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDate
            // 
            this.toolStripDate.Name = "toolStripDate";
            this.toolStripDate.Size = new System.Drawing.Size(61, 15);
            this.toolStripDate.Text = "01.01.1970";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripClock
            // 
            this.toolStripClock.Name = "toolStripClock";
            this.toolStripClock.Size = new System.Drawing.Size(34, 15);
            this.toolStripClock.Text = "00:00";
            this.toolStripClock.Click += new System.EventHandler(this.toolStripClock_Click);
            // 
            // toolstripStatus
            // 
            this.toolstripStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolstripStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolstripStatus.Image = global::Operator.Properties.Resources.connect;
            this.toolstripStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolstripStatus.Name = "toolstripStatus";
            this.toolstripStatus.Size = new System.Drawing.Size(23, 20);
            this.toolstripStatus.Text = "Verbindungen";
            this.toolstripStatus.ToolTipText = "Verbindungen";
            this.toolstripStatus.Click += new System.EventHandler(this.toolstripStatus_Click);
            // 
            // toolstripSoundcard
            // 
            this.toolstripSoundcard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolstripSoundcard.Image = global::Operator.Properties.Resources.sound_none;
            this.toolstripSoundcard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolstripSoundcard.Name = "toolstripSoundcard";
            this.toolstripSoundcard.Size = new System.Drawing.Size(23, 20);
            this.toolstripSoundcard.Text = "toolStripButton1";
            this.toolstripSoundcard.ToolTipText = "Auswertung über Soundkarte inaktiv";
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dockPanel.DockBottomPortion = 150;
            this.dockPanel.DockLeftPortion = 200;
            this.dockPanel.DockRightPortion = 200;
            this.dockPanel.DockTopPortion = 150;
            this.dockPanel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.dockPanel.Location = new System.Drawing.Point(0, 49);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.RightToLeftLayout = true;
            this.dockPanel.Size = new System.Drawing.Size(782, 346);



            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin3.DockStripGradient = dockPanelGradient3;
            tabGradient9.EndColor = System.Drawing.SystemColors.Control;
            tabGradient9.StartColor = System.Drawing.SystemColors.Control;
            tabGradient9.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin3.TabGradient = tabGradient9;
            dockPanelSkin2.AutoHideStripSkin = autoHideStripSkin3;
            tabGradient10.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient10.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient10.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient3.ActiveTabGradient = tabGradient10;
            dockPanelGradient5.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient5.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient3.DockStripGradient = dockPanelGradient5;
            tabGradient12.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient12.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient12.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient3.InactiveTabGradient = tabGradient12;
            dockPaneStripSkin3.DocumentGradient = dockPaneStripGradient3;
            tabGradient13.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient13.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient13.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient13.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient3.ActiveCaptionGradient = tabGradient13;
            tabGradient14.EndColor = System.Drawing.SystemColors.Control;
            tabGradient14.StartColor = System.Drawing.SystemColors.Control;
            tabGradient14.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient3.ActiveTabGradient = tabGradient14;
            dockPanelGradient6.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient6.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient3.DockStripGradient = dockPanelGradient6;
            tabGradient15.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient15.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient15.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient15.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient3.InactiveCaptionGradient = tabGradient15;
            tabGradient16.EndColor = System.Drawing.Color.Transparent;
            tabGradient16.StartColor = System.Drawing.Color.Transparent;
            tabGradient16.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient3.InactiveTabGradient = tabGradient16;
            dockPaneStripSkin3.ToolWindowGradient = dockPaneStripToolWindowGradient3;
            dockPanelSkin2.DockPaneStripSkin = dockPaneStripSkin3;
            this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2005Theme();
            this.dockPanel.TabIndex = 0;
            // 
            // bgw
            // 
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.cmsTray;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Radio Operator";
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // cmsTray
            // 
            this.cmsTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmShow,
            this.tsmExit});
            this.cmsTray.Name = "cmsTray";
            this.cmsTray.Size = new System.Drawing.Size(124, 48);
            // 
            // tsmShow
            // 
            this.tsmShow.Image = global::Operator.Properties.Resources.application_view_icons;
            this.tsmShow.Name = "tsmShow";
            this.tsmShow.Size = new System.Drawing.Size(123, 22);
            this.tsmShow.Text = "&Anzeigen";
            this.tsmShow.Click += new System.EventHandler(this.tsmShow_Click);
            // 
            // tsmExit
            // 
            this.tsmExit.Image = global::Operator.Properties.Resources.door_in;
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(123, 22);
            this.tsmExit.Text = "&Beenden";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // bgw2
            // 
            this.bgw2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw2_DoWork);
            // 
            // bgw3
            // 
            this.bgw3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw3_DoWork);
            // 
            // bgwLoader
            // 
            this.bgwLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoader_DoWork);
            this.bgwLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoader_RunWorkerCompleted);
            // 
            // bgwConnWatcher
            // 
            this.bgwConnWatcher.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwConnWatcher_DoWork);

            // 
            // bgw4
            // 
            this.bgw4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw4_DoWork);
            // 
            // timerRecord
            // 
            this.timerRecord.Interval = 1000;
            this.timerRecord.Tick += new System.EventHandler(this.timerRecord_Tick);
            // 
            // timerUpdateCheck
            // 
            this.timerUpdateCheck.Enabled = true;
            this.timerUpdateCheck.Interval = 900000;
            this.timerUpdateCheck.Tick += new System.EventHandler(this.timerUpdateCheck_Tick);
            //
            // timerKillRecorder
            //             
            this.timerKillRecorder.Tick += new System.EventHandler(this.timerKillRecorder_Tick);
            // 
            // timerWeather
            // 
            this.timerWeather.Tick += new System.EventHandler(this.timerWeather_Tick);
            // 
            // bgw5
            // 
            this.bgw5.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw5_DoWork);
            // 
            // timerSaveLists
            // 
            this.timerSaveLists.Tick += new System.EventHandler(this.timerSaveLists_Tick);
            // 
            // PingToWebTimer
            // 
            this.PingToWebTimer.Tick += new System.EventHandler(this.PingToWebTimer_Tick);
            // 
            // bgw6
            // 
            this.bgw6.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw6_DoWork);
            // 
            // BosFrame
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(782, 417);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(770, 444);
            this.Name = "BosFrame";
            this.Text = "Radio Operator";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BosFrame_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.BosFrame_Resize);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.cmsTray.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
