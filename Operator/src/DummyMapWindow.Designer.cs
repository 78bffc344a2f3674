using System;

using System.Windows.Forms;

using System.Data;
using System.Drawing;

using GMap.NET;
using GMap.NET.WindowsForms;

using GeoUtility;
using GeoUtility.GeoSystem;

namespace Operator
{
    /// <summary>
    /// Dummy class for showing ChildDesign in designer
    /// </summary>
    public partial class DummyMapWindow : ToolWindow
    {
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbManage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Data.DataTable RecentLocations;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GMapControl gMapMain;
        private System.Windows.Forms.ToolStripDropDownButton tsbGoTo;
        private System.Data.DataSet RecentLoactionsDS;
        private System.Windows.Forms.ToolStripButton tsbZoomOut;
        private System.Windows.Forms.ToolStripButton tsbZoomIn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbAutoJump;
        private System.Windows.Forms.ToolStripButton tsbAutoJumpFrz;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;	
        private readonly log4net.ILog logger;
        private GMap.NET.PointLatLng lastClickPos;
        private GMap.NET.WindowsForms.GMapOverlay overlay;
        private GMap.NET.WindowsForms.GMapMarker overMarker;
        private GMap.NET.WindowsForms.GMapMarker deleteMarkerOnMouseout;
        private GMap.NET.WindowsForms.GMapMarker goToMarker;
        private System.Windows.Forms.MenuItem deleteMarker;
        private System.Drawing.Graphics _draw;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DummyMapWindow));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbGoTo = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbManage = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAutoJump = new System.Windows.Forms.ToolStripButton();
            this.tsbAutoJumpFrz = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.gMapMain = new System.Windows.Forms.GMapControl();
            this.RecentLoactionsDS = new System.Data.DataSet();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecentLoactionsDS)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbGoTo,
            this.toolStripSeparator1,
            this.tsbManage,
            this.tsbZoomOut,
            this.tsbZoomIn,
            this.toolStripSeparator2,
            this.tsbAutoJump,
            this.tsbAutoJumpFrz,
            this.toolStripSeparator3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(448, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbGoTo
            // 
            this.tsbGoTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbGoTo.Image = ((System.Drawing.Image)(resources.GetObject("tsbGoTo.Image")));
            this.tsbGoTo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGoTo.Name = "tsbGoTo";
            this.tsbGoTo.Size = new System.Drawing.Size(62, 22);
            this.tsbGoTo.Text = "Gehe zu";
            this.tsbGoTo.Click += new System.EventHandler(this.tsbGoTo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbManage
            // 
            this.tsbManage.Image = ((System.Drawing.Image)(resources.GetObject("tsbManage.Image")));
            this.tsbManage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbManage.Name = "tsbManage";
            this.tsbManage.Size = new System.Drawing.Size(79, 22);
            this.tsbManage.Text = "Verwalten";
            this.tsbManage.Click += new System.EventHandler(this.tsbPin_Click);
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomOut.Image")));
            this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomOut.Name = "tsbZoomOut";
            this.tsbZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomOut.ToolTipText = "Hinauszoomen";
            this.tsbZoomOut.Click += new System.EventHandler(this.tsbZoomOut_Click);
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomIn.Image")));
            this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomIn.ToolTipText = "Heranzoomen";
            this.tsbZoomIn.Click += new System.EventHandler(this.tsbZoomIn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAutoJump
            // 
            this.tsbAutoJump.CheckOnClick = true;
            this.tsbAutoJump.Image = Operator.Properties.Resources.building;
            this.tsbAutoJump.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoJump.Name = "tsbAutoJump";
            this.tsbAutoJump.Size = new System.Drawing.Size(78, 22);
            this.tsbAutoJump.Text = "Einsatzort";
            this.tsbAutoJump.ToolTipText = "Automatisch zu Einsatzort springen";
            this.tsbAutoJump.Click += new System.EventHandler(this.tsbAutoJump_Click);
            // 
            // tsbAutoJumpFrz
            // 
            this.tsbAutoJumpFrz.CheckOnClick = true;
            this.tsbAutoJumpFrz.Image = Operator.Properties.Resources.car;
            this.tsbAutoJumpFrz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoJumpFrz.Name = "tsbAutoJumpFrz";
            this.tsbAutoJumpFrz.Size = new System.Drawing.Size(118, 22);
            this.tsbAutoJumpFrz.Text = "Fahrzeugposition";
            this.tsbAutoJumpFrz.ToolTipText = "Automatisch zu Fahrzeugposition springen";
            this.tsbAutoJumpFrz.Click += new System.EventHandler(this.tsbAutoJumpFrz_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // gMapMain
            // 
            this.gMapMain.CanDragMap = true;
            this.gMapMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gMapMain.GrayScaleMode = false;
            this.gMapMain.Location = new System.Drawing.Point(0, 29);
            this.gMapMain.MapType = GMap.NET.MapType.GoogleMap;
            this.gMapMain.MarkersEnabled = true;
            this.gMapMain.Name = "gMapMain";
            this.gMapMain.RoutesEnabled = false;
            this.gMapMain.ShowTileGridLines = false;
            this.gMapMain.Size = new System.Drawing.Size(448, 364);
            this.gMapMain.TabIndex = 3;
            this.gMapMain.Zoom = 2;
            this.gMapMain.OnMarkerLeave += new GMap.NET.WindowsForms.MarkerLeave(this.gMapMain_OnMarkerLeave);
            this.gMapMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gMapMain_KeyDown);
            this.gMapMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gMapMain_MouseDown);
            // 
            // RecentLoactionsDS
            // 
            this.RecentLoactionsDS.DataSetName = "RecentLocations";
            // 
            // DummyMapWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(448, 393);
            this.Controls.Add(this.gMapMain);
            this.Controls.Add(this.toolStrip1);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DummyMapWindow";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.TabText = "Karte";
            this.Tag = "";
            this.Text = "Karte";
            this.Load += new System.EventHandler(this.DummyMapWindow_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DummyMapWindow_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.DummyMapWindow_DragOver);
            this.Resize += new System.EventHandler(this.DummyMapWindow_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecentLoactionsDS)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
