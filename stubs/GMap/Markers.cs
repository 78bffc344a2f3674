// Stands in for the built-in red and green pin markers of the outside map library GMap.NET 1.x: a
// plain drawn pin whose tip stands on the marker's point.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GMap.NET.WindowsForms.Markers
{
    public abstract class GMapMarkerGooglePin : GMapMarker
    {
        private readonly Color color;

        protected GMapMarkerGooglePin(PointLatLng p, Color color) : base(p)
        {
            this.color = color;
            this.Size = new Size(20, 34);
        }

        /// <summary>The tip (bottom middle) of the pin is the point.</summary>
        public override Point Offset
        {
            get { return new Point(-Size.Width / 2, -Size.Height); }
        }

        public override void OnRender(Graphics g)
        {
            int x = LocalPosition.X, y = LocalPosition.Y, w = Size.Width, h = Size.Height;
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath pin = new GraphicsPath())
            using (Brush fill = new SolidBrush(this.color))
            {
                // round head over the upper part, tapering to the tip at the bottom middle
                pin.AddArc(x, y, w - 1, w - 1, 150, 240);
                pin.AddLine(x + w - 1 - (w - 1) * 0.067f, y + (w - 1) * 0.75f, x + w / 2f, y + h - 1);
                pin.CloseFigure();
                g.FillPath(fill, pin);
                g.DrawPath(Pens.Black, pin);
                g.FillEllipse(Brushes.Black, x + w * 0.35f, y + w * 0.35f, w * 0.3f, w * 0.3f);
            }
            g.SmoothingMode = old;
        }
    }

    public class GMapMarkerGoogleRed : GMapMarkerGooglePin
    {
        public GMapMarkerGoogleRed(PointLatLng p) : base(p, Color.Red)
        {
        }
    }

    public class GMapMarkerGoogleGreen : GMapMarkerGooglePin
    {
        public GMapMarkerGoogleGreen(PointLatLng p) : base(p, Color.LimeGreen)
        {
        }
    }
}
