using System.Drawing;
using System.IO;

namespace Operator
{
    /// <summary>
    /// Holds the path or the file source as an image and describes this image through a name - the tooltip.
    /// </summary>
    public class MarkerModel
    {
        public MarkerModel(Image img, string name)
        {
            Img = img;
            Name = name;
        }

        public MarkerModel(string file, string name = null)
        {
            // GDI+ keeps the file locked while the image is in use.
            Img = Image.FromFile(file);
            FileName = file;
            // Default tooltip: "fire_truck.png" becomes "fire truck".
            Name = name ?? Path.GetFileNameWithoutExtension(file).Replace("_", " ");
        }

        /// <summary>
        /// Image itself loaded from file. 
        /// </summary>
        public Image Img { get; set; }

        /// <summary>
        /// Tooltip of the image
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The file the image was loaded from; null for an image from the resources.
        /// </summary>
        public string FileName { get; private set; }
    }
}
