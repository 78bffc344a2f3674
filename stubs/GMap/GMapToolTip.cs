// Stands in for the marker tooltip of the outside map library GMap.NET 1.x: a framed box with the
// marker's ToolTipText, drawn by the map control beside the marker under the mouse.
using System.Drawing;

namespace GMap.NET.WindowsForms.ToolTips
{
    public static class GMapToolTip
    {
        internal static void Draw(Graphics g, GMapMarker marker, Font font, Size area)
        {
            SizeF text = g.MeasureString(marker.ToolTipText, font);
            Rectangle box = new Rectangle(marker.LocalPosition.X + marker.Size.Width + 4, marker.LocalPosition.Y,
                (int)text.Width + 8, (int)text.Height + 6);
            // kept inside the control where it fits
            if (box.Right > area.Width)
                box.X = System.Math.Max(0, marker.LocalPosition.X - box.Width - 4);
            if (box.Bottom > area.Height)
                box.Y = System.Math.Max(0, area.Height - box.Height);
            g.FillRectangle(Brushes.White, box);
            g.DrawRectangle(Pens.DimGray, box);
            g.DrawString(marker.ToolTipText, font, Brushes.Black, box.X + 4, box.Y + 3);
        }
    }
}
