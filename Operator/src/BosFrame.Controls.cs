/*
 * Declares the main window's menu strip, status strip, toolbar, docking panel, background workers,
 * timers, serial port and tray icon as private fields, and releases them when the form is
 * disposed. Dispose first releases everything registered with the components container, then lets
 * Form.Dispose release the child controls, so the two steps together free both kinds of object.
 */
using System;
using System.Windows.Forms;

namespace Operator
{
    /// <summary>
    /// Felder und Aufräumen der Steuerelemente, die InitializeComponent (BosFrame.Designer.cs) anlegt.
    /// </summary>
    public partial class BosFrame
    {
        /// <summary>
        /// Components constructed with this container are disposed along with it. Controls placed
        /// in the form's Controls collection are disposed by base.Dispose instead.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The menu strip and the ToolStripMenuItem and ToolStripSeparator fields below it are the
        /// main menu and its entries; a separator only draws a line between groups.
        /// </summary>
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem tsNeu;
        private System.Windows.Forms.ToolStripMenuItem alleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem telegrammlisteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zVEIListeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pocsagListeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TetraListetoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fahrzeugübersichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gPSMicToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuItemClose;
        private System.Windows.Forms.ToolStripMenuItem menuItemCloseAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemCloseAllButThisOne;
        private System.Windows.Forms.ToolStripSeparator menuItem4;
        private System.Windows.Forms.ToolStripMenuItem minimierenInTrayToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem exitWithoutSavingLayout;
        private System.Windows.Forms.ToolStripMenuItem menuItemView;
        private System.Windows.Forms.ToolStripMenuItem menuItemOutputWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemFahrzeuge;
        private System.Windows.Forms.ToolStripMenuItem menuItemTelegrammList;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuZveiListe;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuPocsagListe;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuTetraListe;
        private System.Windows.Forms.ToolStripMenuItem menuItemPropertyWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemMap;
        private System.Windows.Forms.ToolStripMenuItem filterbareListenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fmsListeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pocsagListeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem zveiListeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tetraListeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem werSprichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WetterToolStrip;
        private System.Windows.Forms.ToolStripMenuItem menuItemGps;
        private System.Windows.Forms.ToolStripMenuItem tsEinheiten;
        private System.Windows.Forms.ToolStripMenuItem tsWebBrowser;
        private System.Windows.Forms.ToolStripMenuItem tsTimeWin;
        private System.Windows.Forms.ToolStripSeparator menuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolBar;
        private System.Windows.Forms.ToolStripMenuItem menuItemStatusBar;
        private System.Windows.Forms.ToolStripMenuItem ansichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemLockLayout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator menuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuItemDockingMdi;
        private System.Windows.Forms.ToolStripMenuItem menuItemDockingSdi;
        private System.Windows.Forms.ToolStripMenuItem menuItemDockingWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemSystemMdi;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem showRightToLeft;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem speichernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aufnameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem funkaufzeichnungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem funkschlüsselToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fahrzeugstatusabfrageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem standAnWebSendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webseiteAufrufenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aktionsverlaufToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zugriffsschutzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem benutzerverwaltungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kurzhilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
        private System.Windows.Forms.ToolStripMenuItem upgradeAufProVersionToolStripMenuItem;
        /// <summary>
        /// A StatusStrip with four ToolStripStatusLabel fields, whose shown text changes by setting
        /// Text.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusbar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tslRecordTimer;
        private System.Windows.Forms.ToolStripStatusLabel statusBarConsole;
        /// <summary>
        /// Holds images that other controls reference by index or key.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// A ToolStrip with ToolStripButton entries, a drop-down button with one item, separators
        /// and two ToolStripLabel fields that only display text.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton toolBarButtonOutputWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolBarButtonFahrzeuge;
        private System.Windows.Forms.ToolStripButton toolBarButtonPropertyWindow;
        private System.Windows.Forms.ToolStripButton toolBarButtonTetraWindow;
        private System.Windows.Forms.ToolStripButton toolBarButtonTetraMore;
        private System.Windows.Forms.ToolStripButton toolBarButtonZvei;
        private System.Windows.Forms.ToolStripButton toolBarButtonZveiMore;
        private System.Windows.Forms.ToolStripButton toolBarButtonFme;
        private System.Windows.Forms.ToolStripButton toolBarButtonFmsMore;
        private System.Windows.Forms.ToolStripButton toolBarButtonPocsag;
        private System.Windows.Forms.ToolStripButton toolBarButtonPocMore;
        /// <summary>
        /// A ToolStripDropDownButton opens its DropDownItems when clicked;
        /// fenster1ToolStripMenuItem is one such item.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton tsbHiddenWindows;
        private System.Windows.Forms.ToolStripMenuItem fenster1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolbarButtonGpsMic;
        private System.Windows.Forms.ToolStripButton toolbarButtonGpsMicEinheiten;
        private System.Windows.Forms.ToolStripButton toolBarButtonMap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripDate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripClock;
        private System.Windows.Forms.ToolStripButton toolstripStatus;
        private System.Windows.Forms.ToolStripButton toolstripSoundcard;
        /// <summary>
        /// A DockPanel from the DockPanel Suite library hosts dockable content windows inside the
        /// frame.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread. When started from the UI thread,
        /// it raises ProgressChanged and RunWorkerCompleted back on that thread, so only those
        /// handlers may touch controls directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgw;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so its handler may update controls
        /// but blocks the window while it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// A visible NotifyIcon stays in the notification area until it is hidden or disposed.
        /// cmsTray, with tsmShow and tsmExit, is a ContextMenuStrip.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip cmsTray;
        private System.Windows.Forms.ToolStripMenuItem tsmShow;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        /// <summary>
        /// Calling RunWorkerAsync on a BackgroundWorker while IsBusy is true throws
        /// InvalidOperationException, so each worker runs one job at a time.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgw2;
        private System.ComponentModel.BackgroundWorker bgw3;
        private System.ComponentModel.BackgroundWorker bgwLoader;
        private System.ComponentModel.BackgroundWorker bgwConnWatcher;
        private System.ComponentModel.BackgroundWorker bgw4;
        /// <summary>
        /// A single ToolTip component can supply tooltip text for any number of controls.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Forms timers tick only while Enabled is true, with Interval given in milliseconds.
        /// </summary>
        private System.Windows.Forms.Timer timerRecord;
        private System.Windows.Forms.Timer timerUpdateCheck;
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so handlers must marshal to the UI
        /// thread before touching controls. An open port is held exclusively until it is closed or
        /// disposed.
        /// </summary>
        private System.IO.Ports.SerialPort _serialPort;
        private System.Windows.Forms.Timer timerKillRecorder;
        private System.Windows.Forms.Timer timerWeather;
        private System.ComponentModel.BackgroundWorker bgw5;
        private System.Windows.Forms.Timer timerSaveLists;
        private System.Windows.Forms.Timer PingToWebTimer;
        private System.ComponentModel.BackgroundWorker bgw6;
        private System.Drawing.Size ClientSize;
        private System.Drawing.Size MinimumSize;

        /// <summary>
        /// disposing is true when called through Dispose() and false when called from the
        /// finalizer, and only in the first case are managed components released. base.Dispose runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Form's Dispose also disposes its child controls, including any of these fields that
            // were added to Controls.
            base.Dispose(disposing);
        }
    }
}
