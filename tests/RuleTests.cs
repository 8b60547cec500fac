using System.IO;
using System.Linq;
using LotusAPI.Math;
using LotusAPI.MV;
using Xunit;
using WELDEFEN.App.FixedCamSealerInspection;

namespace Tests
{
	public class RuleTests : AppTest
	{
		[Fact]
		public void RegionGeometry()
		{
			// Axis from (10, 10) to (40, 50): length 50, running at an angle.
			var region = new RectangleRegion(new Point2f(10, 10), new Point2f(40, 50), 5);

			Assert.Equal(50, region.Height, 3);
			Assert.Equal(10, region.Width);
			Assert.True(region.Contains(new Point2f(25, 30)));
			Assert.True(region.Contains(new Point2f(25 + 3.9f * 0.8f, 30 - 3.9f * 0.6f)));
			Assert.False(region.Contains(new Point2f(25 + 5.1f * 0.8f, 30 - 5.1f * 0.6f)));
			Assert.False(region.Contains(new Point2f(10 - 0.6f, 10 - 0.8f)));
			Assert.False(region.Contains(new Point2f(40 + 0.6f, 50 + 0.8f)));

			// The limit rectangles share the region's axis and are as wide as the limits, at most
			// as wide as the region.
			var roi = new ROIConfig { ThresholdLower = 12, ThresholdUpper = 200 };
			roi.Validate();
			roi.Region.P2 = new Point2f(0, 30);
			Assert.Equal(12, roi.MinRangeRect.Width);
			Assert.Equal(80, roi.MaxRangeRect.Width);
			Assert.Equal(30, roi.MaxRangeRect.Height);
		}

		[Fact]
		public void DetectorMeasuresTheBeadWidthEveryStep()
		{
			var path = Path.Combine(Dir, "shot.png");
			DrawShot(path, 13);
			var gray = Image.FromFile(path).ToGray();
			var detector = new SealerDetector { Step = 10 };
			// Along the bead from y = 0 to 100, 60 pixels wide.
			var region = new RectangleRegion(new Point2f(96, 0), new Point2f(96, 100), 30);

			var sealers = detector.Apply(gray, new[] { region, new RectangleRegion(new Point2f(30, 0), new Point2f(30, 100), 30) }, null);

			Assert.Equal(2, sealers.Length);
			Assert.Equal(10, sealers[0].Length);
			Assert.All(sealers[0], x => Assert.Equal(13, x.Length));
			Assert.Equal(Enumerable.Range(0, 10).Select(i => 0.05 + i * 0.1), sealers[0].Select(x => x.Position), new DoubleTolerance());
			// No bead in the second region, and none brighter than the threshold in the first.
			Assert.All(sealers[1], x => Assert.Equal(0, x.Length));
			detector.Threshold = 255;
			Assert.All(detector.Apply(gray, new[] { region }, null)[0], x => Assert.Equal(0, x.Length));
		}

		class DoubleTolerance : System.Collections.Generic.IEqualityComparer<double>
		{
			public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-6;
			public int GetHashCode(double x) => 0;
		}

		[Fact]
		public void RoiLimitRules()
		{
			var roi = new ROIConfig { ThresholdLower = 10, ThresholdUpper = 50 };
			roi.Validate();
			roi.Region.P1 = new Point2f(0, 20);
			roi.Region.P2 = new Point2f(0, 40);

			roi.AddLowerThreshold(-20);
			Assert.Equal(ROIConfig.MinThreshold, roi.ThresholdLower);
			roi.AddLowerThreshold(100);
			Assert.Equal(50, roi.ThresholdLower);

			roi.AddUpperThreshold(-10);
			Assert.Equal(50, roi.ThresholdUpper);
			roi.AddUpperThreshold(100);
			Assert.Equal(80, roi.ThresholdUpper);

			roi.AddROIWidth(-100);
			Assert.Equal(ROIConfig.MinRegionWidth, roi.Region.Width);
			roi.AddVizROIWidth(-100);
			Assert.Equal(ROIConfig.MinVizRegionWidth, roi.VizRegion.Width);

			roi.AddLength(5);
			Assert.Equal(15, roi.Region.P1.Y);
			Assert.Equal(45, roi.Region.P2.Y);

			// A region shorter than 11 pixels is not valid, nor is an ROI without a display region.
			Assert.False(roi.Valid);
			roi.VizRegion.P2 = new Point2f(0, 6);
			Assert.True(roi.Valid);
			roi.Region.P2 = new Point2f(0, 25);
			Assert.False(roi.RegionValid);
		}
	}
}
