// Stands in for the marker base class of the outside map library GMap.NET 1.x: a point on the map
// with a size in pixels, a tag, a tooltip text and a Visible flag. The control places it: LocalPosition
// is the top left corner of its area, the point's pixel plus Offset. Subclasses draw it in OnRender.
using System.Drawing;

namespace GMap.NET.WindowsForms
{
    /// <summary>When a marker's ToolTipText is shown.</summary>
    public enum MarkerTooltipMode
    {
        OnMouseOver
    }

    public abstract class GMapMarker
    {
        private PointLatLng position;
        private Size size;
        private bool visible = true;

        /// <summary>The overlay that holds the marker; set by GMapOverlay.Markers.</summary>
        internal GMapOverlay Overlay;

        protected GMapMarker(PointLatLng pos)
        {
            this.position = pos;
        }

        public PointLatLng Position
        {
            get { return this.position; }
            set { this.position = value; Redraw(); }
        }

        public Size Size
        {
            get { return this.size; }
            set { this.size = value; Redraw(); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; Redraw(); }
        }

        /// <summary>Distance in pixels from the point to the top left corner of the marker.</summary>
        public virtual Point Offset { get; set; }

        /// <summary>Top left corner in the control's pixels, set by the control before drawing and hit tests.</summary>
        public Point LocalPosition { get; internal set; }

        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        public MarkerTooltipMode TooltipMode { get; set; }

        /// <summary>True while the mouse is over the marker's area.</summary>
        public bool IsMouseOver { get; internal set; }

        internal Rectangle LocalArea
        {
            get { return new Rectangle(LocalPosition, Size); }
        }

        /// <summary>Draws the marker at LocalPosition with Size.</summary>
        public virtual void OnRender(Graphics g)
        {
        }

        private void Redraw()
        {
            if (Overlay != null)
                Overlay.Control.Invalidate();
        }
    }
}
