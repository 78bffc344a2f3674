/*
 * A level bar control that fills a share of its client area, proportional to Value between
 * MinimumValue and MaximumValue, with a colour gradient. Every property setter ends in Redraw,
 * which invalidates on the control's own thread, so Value can change from elsewhere. OnPaint fills
 * from the left, or from the bottom when vertical. With MouseInteractive on, clicks and
 * left-button drags turn the pointer position back into Value through the same clamping setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace User.Windows.Forms {
	/// <summary>
	/// Level bar filled with a colour gradient from MinimumColor over MidColor (at MidColorPosition,
	/// 0..1, when ShowMidColor) to MaximumColor. Value may be set from any thread.
	/// </summary>
	public class ProgressBarGradient : Control {
		/// <summary>
		/// Volatile because Value may be written on another thread than the one that paints.
		/// </summary>
		private volatile int value;
		private int minimumValue;
		private int maximumValue = 100;
		private Color minimumColor = Color.Lime;
		private Color midColor = Color.Gold;
		private Color maximumColor = Color.Crimson;
		private float midColorPosition = 0.5F;
		private bool showMidColor = true;
		private bool mouseInteractive;
		private Orientation orientation = Orientation.Horizontal;
		private BorderStyle borderStyle = BorderStyle.None;

		public ProgressBarGradient() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// Kept between MinimumValue and MaximumValue.
		/// </summary>
		public int Value {
			get { return value; }
			set {
				// Clamped into range, e.g. with 0..100 a set of 150 stores 100; an unchanged value
				// skips the redraw.
				int v = Math.Max(minimumValue, Math.Min(maximumValue, value));
				if (v == this.value)
					return;
				this.value = v;
				Redraw();
			}
		}

		public int MinimumValue {
			get { return minimumValue; }
			// Raising the minimum above the maximum drags the maximum along, and reassigning Value
			// pulls the current value into the new range.
			set { minimumValue = value; if (maximumValue < value) maximumValue = value; Value = this.value; Redraw(); }
		}

		public int MaximumValue {
			get { return maximumValue; }
			set { maximumValue = value; if (minimumValue > value) minimumValue = value; Value = this.value; Redraw(); }
		}

		public Color MinimumColor { get { return minimumColor; } set { minimumColor = value; Redraw(); } }
		public Color MidColor { get { return midColor; } set { midColor = value; Redraw(); } }
		public Color MaximumColor { get { return maximumColor; } set { maximumColor = value; Redraw(); } }

		public float MidColorPosition {
			get { return midColorPosition; }
			// ColorBlend positions must lie within 0..1, hence the clamp.
			set { midColorPosition = Math.Max(0F, Math.Min(1F, value)); Redraw(); }
		}

		public bool ShowMidColor { get { return showMidColor; } set { showMidColor = value; Redraw(); } }

		/// <summary>
		/// When true, pressing or dragging the mouse on the bar sets Value.
		/// </summary>
		public bool MouseInteractive { get { return mouseInteractive; } set { mouseInteractive = value; } }

		public Orientation Orientation { get { return orientation; } set { orientation = value; Redraw(); } }

		public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Redraw(); } }

		/// <summary>
		/// Invalidate on the control's own thread, whichever thread sets Value.
		/// </summary>
		private void Redraw() {
			// Without a handle there is nothing to invalidate, and BeginInvoke would throw.
			if (!IsHandleCreated || IsDisposed)
				return;
			if (!InvokeRequired) {
				Invalidate();
				return;
			}
			try {
				BeginInvoke(new MethodInvoker(Invalidate));
			} catch (InvalidOperationException) {
				// The handle went away between the check and the call: nothing left to paint.
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			if (borderStyle == BorderStyle.Fixed3D) {
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Sunken);
				r.Inflate(-2, -2);
			} else if (borderStyle == BorderStyle.FixedSingle) {
				ControlPaint.DrawBorder(e.Graphics, r, Color.Black, ButtonBorderStyle.Solid);
				r.Inflate(-1, -1);
			}
			// A zero-size interior left by the border, or an empty range that would divide by zero
			// below, paints nothing more.
			if (r.Width <= 0 || r.Height <= 0 || maximumValue == minimumValue)
				return;

			// E.g. range 0..200 with value 50 gives 0.25, so a 200-pixel bar fills 50 pixels.
			float part = (float)(value - minimumValue) / (maximumValue - minimumValue);
			bool horizontal = orientation == Orientation.Horizontal;
			// The gradient spans the whole bar; only the part up to Value is filled.
			using (LinearGradientBrush brush = new LinearGradientBrush(r, minimumColor, maximumColor,
					horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical)) {
				ColorBlend blend = new ColorBlend();
				if (showMidColor) {
					blend.Colors = new Color[] { minimumColor, midColor, maximumColor };
					blend.Positions = new float[] { 0F, midColorPosition, 1F };
				} else {
					blend.Colors = new Color[] { minimumColor, maximumColor };
					blend.Positions = new float[] { 0F, 1F };
				}
				if (!horizontal) {
					// Vertical bars grow from the bottom, so the gradient runs upwards.
					Array.Reverse(blend.Colors);
					// Positions are mirrored and reordered with the colours, e.g. 0, 0.3, 1
					// becomes 0, 0.7, 1 with max, mid, min, so the top of the brush shows the
					// maximum colour.
					for (int i = 0; i < blend.Positions.Length; i++)
						blend.Positions[i] = 1F - blend.Positions[i];
					Array.Reverse(blend.Positions);
				}
				brush.InterpolationColors = blend;

				Rectangle fill = r;
				if (horizontal) {
					fill.Width = (int)Math.Round(r.Width * part);
				} else {
					fill.Height = (int)Math.Round(r.Height * part);
					// The fill is anchored to the bottom edge of the interior.
					fill.Y = r.Bottom - fill.Height;
				}
				// Rounding can leave zero pixels, e.g. 0.004 of a 100-pixel bar.
				if (fill.Width > 0 && fill.Height > 0)
					e.Graphics.FillRectangle(brush, fill);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			SetValueFromMouse(e);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			// Only left-button drags change the value; plain hovering does not.
			if (e.Button == MouseButtons.Left)
				SetValueFromMouse(e);
		}

		private void SetValueFromMouse(MouseEventArgs e) {
			if (!mouseInteractive)
				return;
			// E.g. width 100 and X 25 gives 0.25; vertically the top maps to the maximum. Max(1,
			// …) guards a zero size, and a pointer outside the bar is clamped by the Value setter.
			float part = orientation == Orientation.Horizontal
				? (float)e.X / Math.Max(1, ClientSize.Width)
				: 1F - (float)e.Y / Math.Max(1, ClientSize.Height);
			Value = minimumValue + (int)Math.Round(part * (maximumValue - minimumValue));
		}
	}
}
