// Stand-in for the maker's LotusAPI.MV machine-vision library (no registry serves it): images
// over System.Drawing, rotated rectangle regions and the sealer (bead) width detector.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using LotusAPI.Math;

namespace LotusAPI.MV
{
	public class Image
	{
		internal Bitmap Bitmap { get; }
		internal int Width => Bitmap.Width;
		internal int Height => Bitmap.Height;

		internal Image(Bitmap bitmap) { Bitmap = bitmap; }

		/// <summary>
		/// Copies the file's pixels, so the file is not kept open.
		/// </summary>
		public static Image FromFile(string path)
		{
			using (var bmp = new Bitmap(path))
				return new Image(new Bitmap(bmp));
		}
		public Image Clone() => new Image(new Bitmap(Bitmap));
		public Image ToBGR() => Clone();
		public Image ToGray()
		{
			var gray = ReadGray();
			var argb = gray.Select(v => unchecked((int)0xFF000000) | (v << 16) | (v << 8) | v).ToArray();
			var bmp = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
			var data = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < Height; y++)
				Marshal.Copy(argb, y * Width, data.Scan0 + y * data.Stride, Width);
			bmp.UnlockBits(data);
			return new Image(bmp);
		}
		public void Save(string path) => Bitmap.Save(path, ImageFormat.Png);

		/// <summary>
		/// Luminance of every pixel, row by row.
		/// </summary>
		internal byte[] ReadGray()
		{
			var argb = new int[Width * Height];
			var data = Bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			for (int y = 0; y < Height; y++)
				Marshal.Copy(data.Scan0 + y * data.Stride, argb, y * Width, Width);
			Bitmap.UnlockBits(data);
			return argb.Select(c => (byte)((((c >> 16) & 0xFF) * 299 + ((c >> 8) & 0xFF) * 587 + (c & 0xFF) * 114) / 1000)).ToArray();
		}
		internal void Draw(Color color, float thickness, Action<Graphics, Pen> draw)
		{
			using (var g = Graphics.FromImage(Bitmap))
			using (var pen = new Pen(color, thickness))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				draw(g, pen);
			}
		}
	}

	/// <summary>
	/// A rotated rectangle whose axis runs from P1 to P2; Height is the axis length and Width the
	/// size across it.
	/// </summary>
	public class RectangleRegion
	{
		public Point2f P1 { get; set; }
		public Point2f P2 { get; set; }
		public float Width { get; set; }
		[JsonSkip]
		public float Height => (float)Point2f.Norm(P2 - P1);
		[JsonSkip]
		public Vector2f DirectionVector => Height > 0 ? new Vector2f((P2.X - P1.X) / Height, (P2.Y - P1.Y) / Height) : new Vector2f(0, 0);

		public RectangleRegion() { }
		public RectangleRegion(Point2f p1, Point2f p2, float halfWidth)
		{
			P1 = p1;
			P2 = p2;
			Width = 2 * halfWidth;
		}

		/// <summary>
		/// The image point at a distance along the axis from P1 and across it (positive to the
		/// axis' right in image coordinates).
		/// </summary>
		internal PointF At(double along, double across)
		{
			var d = DirectionVector;
			return new PointF((float)(P1.X + along * d.X - across * d.Y), (float)(P1.Y + along * d.Y + across * d.X));
		}
		public bool Contains(Point2f p)
		{
			var d = DirectionVector;
			var v = p - P1;
			double along = v.X * d.X + v.Y * d.Y;
			double across = v.Y * d.X - v.X * d.Y;
			return along >= 0 && along <= Height && System.Math.Abs(across) <= Width / 2;
		}
		public void Draw(Image img, Color color) => Draw(img, color, 1, false);
		public void Draw(Image img, Color color, int thickness, bool dashed)
		{
			var corners = new[] { At(0, -Width / 2), At(Height, -Width / 2), At(Height, Width / 2), At(0, Width / 2) };
			img.Draw(color, thickness, (g, pen) =>
			{
				pen.DashStyle = dashed ? DashStyle.Dash : DashStyle.Solid;
				g.DrawPolygon(pen, corners);
			});
		}
	}

	/// <summary>
	/// One measurement across a region: the bead's width in pixels at a place along the axis.
	/// </summary>
	public class Sealer
	{
		/// <summary>
		/// Place along the region's axis, as a fraction 0..1 of its length.
		/// </summary>
		public double Position { get; internal set; }
		public double Length { get; internal set; }
		/// <summary>
		/// Where the bead starts, across the axis.
		/// </summary>
		internal double Start { get; set; }

		public void Draw(Image img, RectangleRegion region, Color color, int thickness)
		{
			var along = Position * region.Height;
			img.Draw(color, thickness, (g, pen) => g.DrawLine(pen, region.At(along, Start), region.At(along, Start + Length)));
		}
	}

	/// <summary>
	/// Scans across each region every Step pixels along its axis; on each scan line the bead is the
	/// longest run of pixels brighter than Threshold.
	/// </summary>
	public class SealerDetector
	{
		public int Step { get; set; } = 10;
		public int Threshold { get; set; } = 128;
		public bool Debug { get; set; } = false;
		public bool ShowSealerArea { get; set; } = false;

		public Sealer[][] Apply(Image img, RectangleRegion[] regions, Image drawImg)
		{
			var gray = img.ReadGray();
			return regions.Select(r => Scan(gray, img.Width, img.Height, r, drawImg)).ToArray();
		}

		Sealer[] Scan(byte[] gray, int w, int h, RectangleRegion region, Image drawImg)
		{
			var sealers = new List<Sealer>();
			int across = (int)region.Width;
			int step = System.Math.Max(1, Step);
			for (double along = step / 2.0; along < region.Height; along += step)
			{
				int best = 0, bestStart = 0, run = 0;
				for (int i = 0; i < across; i++)
				{
					var p = region.At(along, i + 0.5 - region.Width / 2);
					int x = (int)System.Math.Floor(p.X), y = (int)System.Math.Floor(p.Y);
					run = x >= 0 && y >= 0 && x < w && y < h && gray[y * w + x] > Threshold ? run + 1 : 0;
					if (run > best)
					{
						best = run;
						bestStart = i - run + 1;
					}
				}
				var sealer = new Sealer { Position = along / region.Height, Length = best, Start = bestStart - region.Width / 2 };
				sealers.Add(sealer);
				if (drawImg != null && ShowSealerArea && Debug && best > 0)
					sealer.Draw(drawImg, region, Color.Yellow, 1);
			}
			return sealers.ToArray();
		}
	}
}
