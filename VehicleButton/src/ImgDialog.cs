/*
 * Shows a single image in a plain form titled by the caller. The constructor builds the form,
 * stores the image and title, and turns on opaque, resize-redraw painting. OnPaint then stretches
 * the image over the whole client area each time, and Dispose releases only the designer
 * components, never the image.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VehicleButton
{
    public class ImgDialog : Form
    {
        private IContainer components = null;
        private Image _img;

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
            this.SuspendLayout();
            //
            // ImgDialog
            //

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.MinimizeBox = false;
            this.Name = "ImgDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ImgDialog";
            this.ResumeLayout(false);

        }

        public ImgDialog(Image img, string title)
        {
            InitializeComponent();

            // Opaque skips painting the background, so OnPaint must cover the whole client area,
            // and it does; ResizeRedraw repaints all of it at the new size on every resize.
            this.SetStyle(ControlStyles.Opaque | ControlStyles.ResizeRedraw, true);
            this._img = img;
            this.Text = title;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Stretches to the client size without keeping the aspect ratio; a null image makes
            // DrawImage throw.
            g.DrawImage(this._img, ClientRectangle);
        }
    }
}
