// Stand-in for the maker's Abeo.Controls (no registry serves them): flat WinForms controls, the
// palette and the image view the configurator draws on.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Abeo.Controls
{
	public static class SolarizedColorPalette
	{
		public static Color Red = Color.FromArgb(220, 50, 47);
		public static Color Green = Color.FromArgb(133, 153, 0);
		public static Color Blue = Color.FromArgb(38, 139, 210);
	}

	public class FlatPanel : Panel
	{
		public object Theme { get; set; }
	}

	public class FlatButton : Button
	{
		public object Theme { get; set; }
	}

	public class FlatLabel : Label
	{
		public object Theme { get; set; }
	}

	public class FlatComboBox : ComboBox
	{
		public Color BorderColor { get; set; }
		public Color ButtonBackColor { get; set; }
		public Color ButtonForeColor { get; set; }
	}

	/// <summary>
	/// Declares the colours that Mono's PropertyGrid lacks, so the designer's settings bind here.
	/// </summary>
	public class FlatPropertyGrid : PropertyGrid
	{
		public new Color CategorySplitterColor { get; set; }
		public new Color CommandsBorderColor { get; set; }
		public new Color DisabledItemForeColor { get; set; }
		public new Color HelpBorderColor { get; set; }
		public new Color SelectedItemWithFocusBackColor { get; set; }
		public new Color SelectedItemWithFocusForeColor { get; set; }
		public new Color ViewBorderColor { get; set; }
	}

	/// <summary>
	/// Shows an image scaled to fit and reports mouse events in image coordinates.
	/// </summary>
	public class AdvancedImageView : Control
	{
		public delegate void MouseEventHandler(AdvancedImageView sender, MouseEventArgs e);

		public class MouseEventArgs
		{
			public MouseButtons Button { get; }
			public PointF LocationF { get; }
			public int Delta { get; }

			public MouseEventArgs(MouseButtons button, PointF location, int delta)
			{
				Button = button;
				LocationF = location;
				Delta = delta;
			}
		}

		public new event MouseEventHandler MouseDown;
		public new event MouseEventHandler MouseUp;
		public new event MouseEventHandler MouseMove;
		public new event MouseEventHandler MouseDoubleClick;
		public new event MouseEventHandler MouseWheel;

		public InterpolationMode DefaultInterpolation { get; set; } = InterpolationMode.NearestNeighbor;
		public bool EnableZoomPan { get; set; }
		public bool ShowPixelColor { get; set; }
		public Keys ZoomPanModifierKey { get; set; }

		LotusAPI.MV.Image _image = null;

		public AdvancedImageView()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		public void SetImage(LotusAPI.MV.Image img)
		{
			_image = img;
			Invalidate();
		}
		/// <summary>
		/// Fits the image to the view again.
		/// </summary>
		public void AutoScale() => Invalidate();

		RectangleF ImageBounds
		{
			get
			{
				if (_image == null)
					return new RectangleF(0, 0, 1, 1);
				float scale = System.Math.Min((float)ClientSize.Width / _image.Bitmap.Width, (float)ClientSize.Height / _image.Bitmap.Height);
				float w = _image.Bitmap.Width * scale, h = _image.Bitmap.Height * scale;
				return new RectangleF((ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
			}
		}
		PointF ToImage(Point p)
		{
			var b = ImageBounds;
			float scale = _image == null ? 1 : b.Width / _image.Bitmap.Width;
			return new PointF((p.X - b.X) / scale, (p.Y - b.Y) / scale);
		}
		MouseEventArgs Args(System.Windows.Forms.MouseEventArgs e) => new MouseEventArgs(e.Button, ToImage(e.Location), e.Delta);

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_image == null)
				return;
			e.Graphics.InterpolationMode = DefaultInterpolation;
			e.Graphics.DrawImage(_image.Bitmap, ImageBounds);
		}
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			MouseDown?.Invoke(this, Args(e));
		}
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			MouseUp?.Invoke(this, Args(e));
		}
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			MouseMove?.Invoke(this, Args(e));
		}
		protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			MouseDoubleClick?.Invoke(this, Args(e));
		}
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			MouseWheel?.Invoke(this, Args(e));
		}
	}
}
