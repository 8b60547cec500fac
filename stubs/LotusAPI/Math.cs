// Stand-in for the maker's LotusAPI.Math (no registry serves it): 2-D points and vectors.
using System.Drawing;

namespace LotusAPI.Math
{
	public struct Point2f
	{
		public float X { get; set; }
		public float Y { get; set; }

		public Point2f(float x, float y) { X = x; Y = y; }

		public static Point2f operator +(Point2f a, Point2f b) => new Point2f(a.X + b.X, a.Y + b.Y);
		public static Point2f operator -(Point2f a, Point2f b) => new Point2f(a.X - b.X, a.Y - b.Y);
		public static double Norm(Point2f p) => System.Math.Sqrt(p.X * p.X + p.Y * p.Y);
		public static explicit operator Point2f(PointF p) => new Point2f(p.X, p.Y);
	}

	public struct Vector2f
	{
		public float X { get; set; }
		public float Y { get; set; }

		public Vector2f(float x, float y) { X = x; Y = y; }

		public static Vector2f operator *(int k, Vector2f v) => new Vector2f(k * v.X, k * v.Y);
		public Point2f ToPoint2f() => new Point2f(X, Y);
	}
}
