using System.Drawing;
using GMap.NET;
using GMap.NET.WindowsForms;

namespace Operator
{
    /// <summary>
    /// Marker mit eigenem Bild (Fahrzeug, GPS-Mic, Tetra-Funkgerät, gewähltes Zeichen), mittig über
    /// dem Punkt in der Größe des Markers gezeichnet.
    /// </summary>
    public class GMapMarkerCustom : GMapMarker
    {
        private readonly Image _img;

        public GMapMarkerCustom(PointLatLng p, Image img)
            : base(p)
        {
            _img = img;
            Size = img.Size;
        }

        public override Point Offset
        {
            get { return new Point(-Size.Width / 2, -Size.Height / 2); }
        }

        public override void OnRender(Graphics g)
        {
            g.DrawImage(_img, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);
        }
    }
}
