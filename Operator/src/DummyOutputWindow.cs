using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Operator
{
    /// <summary>
    /// Ausgabefenster: zeigt die Meldungen des Logs (log4net), die OutputWindowAppender sammelt.
    /// </summary>
    public class DummyOutputWindow : ToolWindow
    {
        private System.ComponentModel.IContainer components;
        private TextBox txtAusgabe;
        private Timer timerAusgabe;
        // so viele Zeilen des Logs zeigt das Fenster schon
        private int _gezeigt;

        public DummyOutputWindow()
        {
            InitializeComponent();
            this.TabText = "Ausgabe";
        }

        /// <summary>
        /// Zeigt die seit dem letzten Aufruf geloggten Zeilen; der Timer läuft im UI-Thread, so
        /// greift kein Thread des Logs auf die TextBox zu.
        /// </summary>
        private void timerAusgabe_Tick(object sender, EventArgs e)
        {
            string neu = OutputWindowAppender.GetLines(ref _gezeigt);
            if (neu.Length > 0)
            {
                txtAusgabe.AppendText(neu);
            }
        }

        public string GetText()
        {
            return txtAusgabe.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtAusgabe = new TextBox();
            this.timerAusgabe = new Timer(this.components);
            this.SuspendLayout();
            // 
            // txtAusgabe
            // 
            this.txtAusgabe.Dock = DockStyle.Fill;
            this.txtAusgabe.Multiline = true;
            this.txtAusgabe.ReadOnly = true;
            this.txtAusgabe.ScrollBars = ScrollBars.Both;
            this.txtAusgabe.WordWrap = false;
            this.txtAusgabe.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtAusgabe.Name = "txtAusgabe";
            // 
            // timerAusgabe
            // 
            this.timerAusgabe.Enabled = true;
            this.timerAusgabe.Interval = 500;
            this.timerAusgabe.Tick += new EventHandler(this.timerAusgabe_Tick);
            // 
            // DummyOutputWindow
            // 
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.txtAusgabe);
            this.HideOnClose = true;
            this.Name = "DummyOutputWindow";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottomAutoHide;
            this.ShowIcon = false;
            this.Text = "Ausgabe";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// log4net-Appender des Ausgabefensters: sammelt jede Meldung für das Fenster.
    /// Er hängt am Root-Logger; eine neue Konfiguration des Logs schließt und entfernt dessen
    /// Appender, danach wird ein neuer angehängt.
    /// </summary>
    public class OutputWindowAppender : AppenderSkeleton
    {
        private static readonly List<string> _zeilen = new List<string>();
        private static bool _registered;

        public static void Register()
        {
            if (_registered)
            {
                return;
            }
            _registered = true;
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.ConfigurationChanged += (s, e) => Attach(hierarchy);
            Attach(hierarchy);
        }

        private static void Attach(Hierarchy hierarchy)
        {
            if (hierarchy.Root.GetAppender("Ausgabefenster") == null)
            {
                OutputWindowAppender appender = new OutputWindowAppender();
                appender.Name = "Ausgabefenster";
                appender.Layout = new PatternLayout("%date{HH:mm:ss} %-5level %logger - %message%newline");
                appender.ActivateOptions();
                hierarchy.Root.AddAppender(appender);
            }
            hierarchy.Configured = true;
        }

        /// <summary>
        /// Die Zeilen ab der Nummer gezeigt; gezeigt wird dann die Anzahl aller Zeilen.
        /// </summary>
        public static string GetLines(ref int gezeigt)
        {
            lock (_zeilen)
            {
                string s = string.Join("", _zeilen.Skip(gezeigt));
                gezeigt = _zeilen.Count;
                return s;
            }
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            string zeile = RenderLoggingEvent(loggingEvent);
            lock (_zeilen)
            {
                _zeilen.Add(zeile);
            }
        }
    }
}
