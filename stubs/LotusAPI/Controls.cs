// Stand-in for the maker's LotusAPI.Controls (no registry serves them): a line graph and two
// property-grid editors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace LotusAPI.Controls.Graph
{
	public enum Symbol
	{
		None,
	}

	public class Series
	{
		public string Name { get; }
		internal Color Color { get; }
		internal float Width { get; }
		internal DashStyle DashStyle { get; }
		internal List<PointF> Points { get; } = new List<PointF>();

		public Series(string name, Color color, float width, Symbol symbol, DashStyle dashStyle)
		{
			Name = name;
			Color = color;
			Width = width;
			DashStyle = dashStyle;
		}
		public void Add(double x, double y) => Points.Add(new PointF((float)x, (float)y));
		public void Clear() => Points.Clear();
	}

	public class Axis
	{
		public Color Color { get; set; } = Color.Gray;
		public bool EnableGrid { get; set; } = true;
		public bool FlipTextSide { get; set; }
		public Font Font { get; set; } = SystemFonts.DefaultFont;
		public Color GridColor { get; set; } = Color.DimGray;
		public DashStyle GridDashStyle { get; set; } = DashStyle.Dot;
		public float GridLineWidth { get; set; } = 1;
		public float LineWidth { get; set; } = 1;
		public float Max { get; set; } = 1;
		public float Min { get; set; } = -1;
		public int MinorTickCount { get; set; }
		public Font NumberFont { get; set; } = SystemFonts.DefaultFont;
		public bool RotateText { get; set; }
		public string Text { get; set; } = "";

		internal void Fit(IEnumerable<float> values)
		{
			if (!values.Any())
				return;
			Min = values.Min();
			Max = values.Max();
			var pad = Max > Min ? (Max - Min) * 0.05f : 1;
			Min -= pad;
			Max += pad;
		}
	}

	/// <summary>
	/// Draws each series as a line in its colour and dash over the axes, with a title and legend.
	/// </summary>
	public class GraphView : Control
	{
		public List<Series> Series { get; } = new List<Series>();
		public Axis Xaxis { get; } = new Axis();
		public Axis Yaxis { get; } = new Axis();
		public float BorderWidth { get; set; } = 1;
		public Color Color { get; set; } = Color.White;
		public Font TitleFont { get; set; } = SystemFonts.DefaultFont;
		public Font LegendFont { get; set; } = SystemFonts.DefaultFont;
		public int LegendLineLength { get; set; } = 50;
		public int LegendSpacingX { get; set; } = 20;
		public int LegendSpacingY { get; set; } = 6;
		public bool ShowLegend { get; set; } = true;

		public GraphView()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		public void AutoScaleAxes()
		{
			Xaxis.Fit(Series.SelectMany(x => x.Points).Select(p => p.X));
			Yaxis.Fit(Series.SelectMany(x => x.Points).Select(p => p.Y));
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			var plot = new RectangleF(60, TitleFont.Height + 10, Width - 80, Height - TitleFont.Height - 50);
			if (plot.Width <= 0 || plot.Height <= 0)
				return;
			Func<PointF, PointF> map = p => new PointF(plot.Left + (p.X - Xaxis.Min) / (Xaxis.Max - Xaxis.Min) * plot.Width, plot.Bottom - (p.Y - Yaxis.Min) / (Yaxis.Max - Yaxis.Min) * plot.Height);
			using (var title = new SolidBrush(Color))
			using (var numbers = new SolidBrush(ForeColor))
			using (var grid = new Pen(Yaxis.GridColor, Yaxis.GridLineWidth) { DashStyle = Yaxis.GridDashStyle })
			using (var border = new Pen(Yaxis.Color, BorderWidth))
			{
				g.DrawString(Text, TitleFont, title, plot.Left, 4);
				for (int i = 0; i <= 4; i++)
				{
					var y = plot.Bottom - i * plot.Height / 4;
					if (Yaxis.EnableGrid)
						g.DrawLine(grid, plot.Left, y, plot.Right, y);
					g.DrawString((Yaxis.Min + i * (Yaxis.Max - Yaxis.Min) / 4).ToString("0.#"), Yaxis.NumberFont, numbers, 2, y - Yaxis.NumberFont.Height / 2);
					var x = plot.Left + i * plot.Width / 4;
					g.DrawString((Xaxis.Min + i * (Xaxis.Max - Xaxis.Min) / 4).ToString("0.##"), Xaxis.NumberFont, numbers, x - 10, plot.Bottom + 4);
				}
				g.DrawRectangle(border, plot.X, plot.Y, plot.Width, plot.Height);
				float ly = plot.Top + LegendSpacingY;
				foreach (var s in Series)
				{
					using (var pen = new Pen(s.Color, s.Width) { DashStyle = s.DashStyle })
					{
						if (s.Points.Count > 1)
							g.DrawLines(pen, s.Points.Select(map).ToArray());
						if (!ShowLegend)
							continue;
						var lx = plot.Right - LegendLineLength - LegendSpacingX - g.MeasureString(s.Name, LegendFont).Width;
						g.DrawLine(pen, lx, ly + LegendFont.Height / 2, lx + LegendLineLength, ly + LegendFont.Height / 2);
						g.DrawString(s.Name, LegendFont, numbers, lx + LegendLineLength + 4, ly);
						ly += LegendFont.Height + LegendSpacingY;
					}
				}
			}
		}
	}
}

namespace LotusAPI.Controls.Editors
{
	/// <summary>
	/// Picks a folder for a string property in a property grid.
	/// </summary>
	public class DirectoryLocationEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var path = DialogUtils.ShowFolderDialog("Select a folder");
			return path == "" ? value : path;
		}
	}

	/// <summary>
	/// Picks an image file for a string property in a property grid.
	/// </summary>
	public class ImageFileLocationEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var path = DialogUtils.ShowOpenImageFileDialog("Select an image file");
			return path == "" ? value : path;
		}
	}
}
