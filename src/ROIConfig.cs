/*
 * Holds one inspection region's settings: a measurement rectangle (Region), a second rectangle
 * (VizRegion), a detector, and a lower/upper threshold pair. Validate replaces any missing object
 * with a default. It should run before the Add helpers, which use Region and VizRegion without
 * null checks. Those helpers shift a width, threshold or length by a delta, then clamp the result
 * so widths stay above fixed minimums and the thresholds stay ordered and capped by the region
 * width.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

using LotusAPI.MV;
using LotusAPI;
using LotusAPI.Design;
using LotusAPI.HW;
using WELDEFEN.App.FixedCamSealerInspection.Properties;
using LotusAPI.Math;

namespace WELDEFEN.App.FixedCamSealerInspection
{
    [JsonSerializable()]
    public class ROIConfig
    {
        public const int MinVizRegionWidth = 5;
        public const int MinRegionWidth = 20;
        public const double MinThreshold = 5;

        /// <summary>
        /// Validity depends only on height: Region needs a height above 10 and VizRegion a height
        /// above 5.
        /// </summary>
        [Browsable(false)]
        [JsonSkip()]
        public bool RegionValid { get => Region != null && Region.Height > 10; }
        [Browsable(false)]
        [JsonSkip()]
        public bool VizRegionValid { get => VizRegion != null && VizRegion.Height > 5; }

        [Browsable(false)]
        [JsonSkip()]
        public bool Valid { get => RegionValid && VizRegionValid; }
        /// <summary>
        /// The third argument is half the threshold, capped at the region width; for example,
        /// ThresholdUpper 200 with width 80 gives 40.
        /// </summary>
        [Browsable(false)]
        [JsonSkip()]
        public RectangleRegion MaxRangeRect { get => new RectangleRegion(Region.P1, Region.P2, (float)Math.Min(ThresholdUpper, Region == null ? ThresholdUpper : Region.Width) / 2); }
        [Browsable(false)]
        [JsonSkip()]
        public RectangleRegion MinRangeRect { get => new RectangleRegion(Region.P1, Region.P2, (float)Math.Min(ThresholdLower, Region == null ? ThresholdLower : Region.Width) / 2); }


        [Browsable(false)]
        public RectangleRegion Region { get; set; } = null;

        [Browsable(false)]
        public RectangleRegion VizRegion { get; set; } = null;

        [Browsable(false)]
        public SealerDetector Detector { get; set; } = null;

        public double OKPercent { get; set; } = 80;

        public double ThresholdUpper { get; set; } = 200;

        public double ThresholdLower { get; set; } = 10;

        public bool ShowLimit { get; set; } = true;

        [ReadOnly(true)]
        public int CameraIndex { get; set; } = 0;

        [ReadOnly(true)]
        public double LengthRate { get; set; } = 1.0;

        [ReadOnly(true)]
        public double Timing { get; set; } = 0;

        /// <summary>
        /// Only null members are replaced, and Region.Width is reset to 80 only when the Detector
        /// was missing.
        /// </summary>
        public void Validate()
        {
            if (Region == null)
                Region = new RectangleRegion();
            if (VizRegion == null)
            {
                VizRegion = new RectangleRegion();
                VizRegion.Width = 10;
            }

            if (Detector == null)
            {
                Detector = new SealerDetector();

                Region.Width = 80;
            }
        }

        public void AddVizROIWidth(int delta)
        {
            VizRegion.Width += delta;

            VizRegion.Width = Math.Max(MinVizRegionWidth, VizRegion.Width);
        }

        /// <summary>
        /// For example, width 22 with delta -5 gives 17, which is then raised to 20.
        /// </summary>
        public void AddROIWidth(int delta)
        {
            Region.Width += delta;

            Region.Width = Math.Max(MinRegionWidth, Region.Width);
        }

        /// <summary>
        /// Clamps to the range [MinThreshold, ThresholdUpper]; for example, lower 10 with delta -8
        /// gives 2, which is raised to 5.
        /// </summary>
        public void AddLowerThreshold(int delta)
        {
            ThresholdLower += delta;

            if (ThresholdLower < MinThreshold)
                ThresholdLower = MinThreshold;
            if (ThresholdLower > ThresholdUpper)
                ThresholdLower = ThresholdUpper;
        }

        public void AddUpperThreshold(int delta)
        {
            ThresholdUpper += delta;

            if (ThresholdUpper < ThresholdLower)
                ThresholdUpper = ThresholdLower;
            // The region-width cap is checked last, so it takes precedence over keeping the upper
            // threshold at or above the lower one.
            if (ThresholdUpper > Region.Width)
                ThresholdUpper = Region.Width;
        }

        public void AddLength(int delta)
        {
            // Both endpoints move by delta times this vector in opposite directions, so the
            // midpoint stays fixed.
            Vector2f dir = Region.DirectionVector;

            Region.P1 -= (delta * dir).ToPoint2f();
            Region.P2 += (delta * dir).ToPoint2f();
        }
    }
}
