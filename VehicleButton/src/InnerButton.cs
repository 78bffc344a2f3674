using System.ComponentModel;
using System.Drawing;

namespace VehicleButton
{
    /// <summary>
    /// One lamp of the vehicle tile. It is no control of its own: ExtendedButton paints it at Bounds
    /// and uses Bounds to tell clicks on the lamp from clicks on the tile.
    /// </summary>
    public class InnerButton : Component
    {
        private string _text = "";
        private Color _backColor = Color.White;

        public string Text { get => _text; set => _text = value; }
        public Color BackColor { get => _backColor; set => _backColor = value; }
        public Rectangle Bounds { get; set; }
    }
}
