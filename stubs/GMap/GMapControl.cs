// Stands in for the map control of the outside map library GMap.NET 1.x. It keeps its overlays of
// markers and projects them with the Web Mercator projection of web maps (256 pixel tiles, the world
// 256 * 2^Zoom pixels wide) around CurrentPosition, the point in the middle of the control. No tiles
// are fetched: the background stays plain. The map is dragged with DragButton; a marker's
// ToolTipText shows while the mouse is over it, and OnMarkerLeave tells when the mouse leaves it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.ToolTips;

namespace GMap.NET.WindowsForms
{
    public delegate void MarkerLeave(GMapMarker item);
}

namespace System.Windows.Forms
{
    public class GMapControl : UserControl
    {
        private const double MaxLatitude = 85.05112878;
        private PointLatLng currentPosition;
        private int zoom = 1;
        private bool dragging;
        private Point dragStart;
        private PointF dragCenter;

        public GMapControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.WhiteSmoke;
            MinZoom = 1;
            MaxZoom = 17;
            DragButton = MouseButtons.Left;
            CanDragMap = true;
            MarkersEnabled = true;
            Overlays = new ObservableCollection<GMapOverlay>();
            Overlays.CollectionChanged += delegate { Invalidate(); };
        }

        public event MarkerLeave OnMarkerLeave;

        public ObservableCollection<GMapOverlay> Overlays { get; private set; }

        public int MinZoom { get; set; }
        public int MaxZoom { get; set; }

        /// <summary>Zoom level; values outside MinZoom..MaxZoom are held at the nearer limit.</summary>
        public int Zoom
        {
            get { return this.zoom; }
            set
            {
                this.zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                Invalidate();
            }
        }

        /// <summary>The point shown in the middle of the control.</summary>
        public PointLatLng CurrentPosition
        {
            get { return this.currentPosition; }
            set
            {
                this.currentPosition = value;
                Invalidate();
            }
        }

        public MouseButtons DragButton { get; set; }
        public bool CanDragMap { get; set; }
        public bool MarkersEnabled { get; set; }
        public bool ShowTileGridLines { get; set; }

        /// <summary>Kept only: no tiles are drawn.</summary>
        public MapType MapType { get; set; }
        /// <summary>Kept only: no tiles are drawn.</summary>
        public bool GrayScaleMode { get; set; }
        /// <summary>Kept only: there are no routes.</summary>
        public bool RoutesEnabled { get; set; }

        /// <summary>The geographic point under the control pixel x, y.</summary>
        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            PointF center = ToPixel(this.currentPosition);
            return FromPixel(new PointF(center.X + x - Width / 2f, center.Y + y - Height / 2f));
        }

        private Point FromLatLngToLocal(PointLatLng p)
        {
            PointF center = ToPixel(this.currentPosition);
            PointF px = ToPixel(p);
            return new Point((int)Math.Round(px.X - center.X + Width / 2f), (int)Math.Round(px.Y - center.Y + Height / 2f));
        }

        /// <summary>Web Mercator: the point's pixel in the whole world map at the current zoom.</summary>
        private PointF ToPixel(PointLatLng p)
        {
            double size = 256.0 * (1 << this.zoom);
            double lat = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, p.Lat)) * Math.PI / 180;
            double sin = Math.Sin(lat);
            double x = (p.Lng + 180) / 360 * size;
            double y = (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size;
            return new PointF((float)x, (float)y);
        }

        private PointLatLng FromPixel(PointF px)
        {
            double size = 256.0 * (1 << this.zoom);
            double lng = px.X / size * 360 - 180;
            double lat = 90 - 360 * Math.Atan(Math.Exp((px.Y / size - 0.5) * 2 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, lng);
        }

        /// <summary>Places each marker (LocalPosition) for the current view.</summary>
        private void PlaceMarkers()
        {
            foreach (GMapOverlay o in Overlays)
                foreach (GMapMarker m in o.Markers)
                {
                    Point p = FromLatLngToLocal(m.Position);
                    m.LocalPosition = new Point(p.X + m.Offset.X, p.Y + m.Offset.Y);
                }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (ShowTileGridLines)
            {
                PointF origin = FromLatLngToLocal(new PointLatLng(MaxLatitude, -180));
                for (float x = (origin.X % 256 + 256) % 256; x < Width; x += 256)
                    g.DrawLine(Pens.LightGray, x, 0, x, Height);
                for (float y = (origin.Y % 256 + 256) % 256; y < Height; y += 256)
                    g.DrawLine(Pens.LightGray, 0, y, Width, y);
            }
            if (!MarkersEnabled)
                return;
            PlaceMarkers();
            foreach (GMapOverlay o in Overlays)
                foreach (GMapMarker m in o.Markers)
                    if (m.Visible && m.LocalArea.IntersectsWith(ClientRectangle))
                        m.OnRender(g);
            foreach (GMapOverlay o in Overlays)
                foreach (GMapMarker m in o.Markers)
                    if (m.Visible && m.IsMouseOver && m.TooltipMode == MarkerTooltipMode.OnMouseOver && !string.IsNullOrEmpty(m.ToolTipText))
                        GMapToolTip.Draw(g, m, Font, ClientSize);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (CanDragMap && e.Button == DragButton)
            {
                this.dragging = true;
                this.dragStart = e.Location;
                this.dragCenter = ToPixel(this.currentPosition);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == DragButton)
                this.dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.dragging)
                CurrentPosition = FromPixel(new PointF(this.dragCenter.X - (e.X - this.dragStart.X), this.dragCenter.Y - (e.Y - this.dragStart.Y)));
            UpdateMouseOver(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            UpdateMouseOver(new Point(-1, -1));
            base.OnMouseLeave(e);
        }

        /// <summary>Sets each marker's IsMouseOver for the mouse at pt and raises OnMarkerLeave for those the mouse left.</summary>
        private void UpdateMouseOver(Point pt)
        {
            PlaceMarkers();
            bool changed = false;
            foreach (GMapOverlay o in Overlays)
                foreach (GMapMarker m in new List<GMapMarker>(o.Markers))
                {
                    bool over = MarkersEnabled && m.Visible && m.LocalArea.Contains(pt);
                    if (over == m.IsMouseOver)
                        continue;
                    m.IsMouseOver = over;
                    changed = true;
                    if (!over && OnMarkerLeave != null)
                        OnMarkerLeave(m);
                }
            if (changed)
                Invalidate();
        }
    }
}
