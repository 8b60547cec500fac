/*
 * Tests that drive the main form's inspect and sample buttons against a model written to the model
 * settings file, then check the result folder, its result.json, the Results table row and the
 * result label. StartWith must run before any button is pressed, because the form reads the model
 * file when it starts. The last test builds Result objects directly to pin down the verdict
 * arithmetic without any images.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.Math;
using Newtonsoft.Json.Linq;
using Xunit;
using WELDEFEN.App.FixedCamSealerInspection;

namespace Tests
{
	public class InspectionTests : AppTest
	{
		/// <summary>
		/// Three shot timings shared by the tests; the sample test expects them back from
		/// LoadSamples, which gives image indexes 0 to 2 per camera.
		/// </summary>
		static readonly double[] Timings = { 0, 200, 400 };

		/// <summary>
		/// An ROI along the bead of the test shots, with limits 10 to 40.
		/// </summary>
		static ROIConfig Roi(int camera, double timing)
		{
			// The region is a vertical axis at x = 100 from y = 10 to 90, and its points are
			// assigned after Validate().
			var roi = new ROIConfig { CameraIndex = camera, Timing = timing, ThresholdLower = 10, ThresholdUpper = 40 };
			roi.Validate();
			roi.Region.P1 = new Point2f(100, 10);
			roi.Region.P2 = new Point2f(100, 90);
			return roi;
		}

		/// <summary>
		/// Writes a one-element model array as the model settings file, creating the settings
		/// folder first, and then starts the main form on it.
		/// </summary>
		FormMain StartWith(ModelConfig model)
		{
			Directory.CreateDirectory(Global.SettingDir);
			Json.WriteToFile(Global.ModelSettingFile, JsonUtils.ToJson(new[] { model }));
			return StartMain();
		}

		[Fact]
		public void InspectSavesAnOkResult()
		{
			var model = MakeModel("M", Timings);
			model.ROIs.Add(Roi(0, 0));
			// Timing 205 has no exact shot, yet the test expects both ROIs to count as OK, so it
			// matches the 200 shot here.
			model.ROIs.Add(Roi(1, 205));
			var form = StartWith(model);

			Get<Button>(form, "btInspect").PerformClick();

			// OK runs go under Results/OK/date/model, and Single() also asserts that exactly one
			// run folder was written.
			var dir = Directory.GetDirectories(Path.Combine(Dir, "Results", "OK", DateTime.Now.ToString("yyyyMMdd"), "M")).Single();
			// The first run of the day has sequence number 00001 as the folder name prefix.
			Assert.StartsWith("00001_", Path.GetFileName(dir));
			var json = JObject.Parse(File.ReadAllText(Path.Combine(dir, "result.json")));
			Assert.Equal(2, (int)json["OKCount"]);
			Assert.Equal(100.0, (double)json["Coverage"]);
			Assert.Equal(1, (int)json["LH_OKCount"]);
			Assert.Equal(1, (int)json["RH_OKCount"]);
			// Each camera folder holds one annotated and one Raw_ image per timing, so three of
			// each.
			foreach (var cam in new[] { "Camera1", "Camera2" })
				Assert.Equal(new[] { "0000.png", "0001.png", "0002.png", "Raw_0000.png", "Raw_0001.png", "Raw_0002.png" },
					Directory.GetFiles(Path.Combine(dir, cam)).Select(Path.GetFileName).OrderBy(x => x));
			var row = QueryResults("SELECT Result, OKCount, NGCount, MissCount, Coverage, SeqNo FROM Results").Single();
			// SQLite hands back integers as long, and Coverage may come back as float, so floats
			// are widened to double before comparing.
			Assert.Equal(new object[] { "OK", 2L, 0L, 0L, 100.0, 1L }, row.Select(x => x is float f ? (double)f : x));
			Assert.Equal("OK  OK 2  NG 0  MISS 0  100.0%", Get<FlatLabel>(form, "lbResult").Text);
		}

		[Fact]
		public void TooWideBeadIsNgAndUnmatchedTimingIsAMiss()
		{
			// With limits 10 to 40, the 60 wide bead on the second camera is expected to come out
			// NG.
			var model = MakeModel("M", Timings, beadWidth1: 20, beadWidth2: 60);
			model.ROIs.Add(Roi(0, 0));
			model.ROIs.Add(Roi(1, 400));
			// Timing 1000 is far from every shot, so this camera 0 ROI is expected to be a miss.
			model.ROIs.Add(Roi(0, 1000));
			var form = StartWith(model);

			Get<Button>(form, "btInspect").PerformClick();

			var dir = Directory.GetDirectories(Path.Combine(Dir, "Results", "NG", DateTime.Now.ToString("yyyyMMdd"), "M")).Single();
			var json = JObject.Parse(File.ReadAllText(Path.Combine(dir, "result.json")));
			Assert.Equal(new[] { 1, 1, 1 }, new[] { "OKCount", "NGCount", "MissCount" }.Select(x => (int)json[x]));
			// Camera 0 counts as LH: its ROI at 0 is OK and its ROI at 1000 is a miss; camera 1's
			// NG ROI counts as RH.
			Assert.Equal(new[] { 1, 0, 1 }, new[] { "LH_OKCount", "LH_NGCount", "LH_MissCount" }.Select(x => (int)json[x]));
			Assert.Equal(new[] { 0, 1, 0 }, new[] { "RH_OKCount", "RH_NGCount", "RH_MissCount" }.Select(x => (int)json[x]));
			Assert.Equal("NG", QueryResults("SELECT Result FROM Results").Single()[0]);
			// Only the prefix is checked; the coverage percentage is left out.
			Assert.StartsWith("NG  OK 1  NG 1  MISS 1", Get<FlatLabel>(form, "lbResult").Text);
		}

		[Fact]
		public void SampleSavesAUsableSampleFolder()
		{
			var form = StartWith(MakeModel("M", Timings));

			Get<Button>(form, "btSample").PerformClick();

			// Sample runs go under Results/SP/model with no date level.
			var dir = Directory.GetDirectories(Path.Combine(Dir, "Results", "SP", "M")).Single();
			var sample = new ModelConfig { SampleDir = dir, ModelImageFile = Path.Combine(Dir, "M", "model.png") };
			sample.LoadSamples();
			Assert.Equal(Timings, sample.Timings);
			// ImageFiless[1][2] is camera index 1 (folder Camera2) at timing index 2; separators
			// are normalised before comparing.
			Assert.Equal(Path.Combine(dir, "Camera2", "0002.png"), sample.ImageFiless[1][2].Replace('/', Path.DirectorySeparatorChar));
			Assert.Equal("SP", QueryResults("SELECT Result FROM Results").Single()[0]);
		}

		[Fact]
		public void InvalidSampleFolderSavesNothing()
		{
			var model = MakeModel("M", Timings);
			model.SampleDir = Path.Combine(Dir, "none");
			var form = StartWith(model);

			Get<Button>(form, "btInspect").PerformClick();
			Get<Button>(form, "btSample").PerformClick();

			// Inspect and sample each report the same invalid sample folder error once.
			Assert.Equal(new[] { Global.Strings.Error_InvalidSampleDir, Global.Strings.Error_InvalidSampleDir }, Dialogs);
			Assert.False(Directory.Exists(Path.Combine(Dir, "Results")));
			Assert.Empty(QueryResults("SELECT * FROM Results"));
		}

		[Fact]
		public void VerdictRules()
		{
			// A null model and a model with no ROIs both give an OK verdict.
			Assert.True(new Result(null).OK);
			var model = new ModelConfig { OKPercent = 90 };
			Assert.True(new Result(model).OK);
			// Ten ROIs go to the LH camera and ten to the RH camera.
			for (int i = 0; i < 20; i++)
				model.ROIs.Add(new ROIConfig { CameraIndex = i < 10 ? Global.LH_CameraIndex : Global.RH_CameraIndex });

			// Coverage must be strictly above OKPercent.
			var result = new Result(model) { OKCount = 19, NGCount = 1 };
			// 19 OK of 20 gives 95, above 90, so OK; 18 of 20 gives exactly 90, which fails.
			Assert.Equal(95.0, result.Coverage);
			Assert.True(result.OK);
			result = new Result(model) { OKCount = 18, NGCount = 2 };
			Assert.False(result.OK);

			// A miss fails the verdict whatever the coverage; each side is judged on its own ROIs.
			result = new Result(model) { OKCount = 19, MissCount = 1, LH_OKCount = 10, RH_OKCount = 9, RH_MissCount = 1 };
			Assert.False(result.OK);
			Assert.True(result.LH_OK);
			Assert.Equal(100.0, result.LH_Coverage);
			Assert.False(result.RH_OK);
			// RH has 9 OK of its 10 ROIs, so 90 fails, while LH with 10 of 10 passes.
			Assert.Equal(90.0, result.RH_Coverage);
		}
	}
}
