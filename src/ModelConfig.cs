/*
 * Describes one inspected model: its display text, sample folder, reference image, ROI list and OK
 * threshold, stored in the models file that Global loads and saves. Init, called by
 * Global.LoadModels, reads the timing list and model image and only logs failures; LoadSamples
 * also lists the per-camera PNG files and throws on any inconsistency. Per-camera ROI counts come
 * from ROIs and Global's camera indexes, and Result reads ROICount, LH_ROICount, RH_ROICount and
 * OKPercent to judge a result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;

using LotusAPI;
using LotusAPI.HW;
using LotusAPI.MV;
using LotusAPI.Settings;
using LotusAPI.Unit;
using LotusAPI.Data;
using LotusAPI.Data.Database.MSSQL;
using LotusAPI.Controls.Editors;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	[JsonSerializable]
	public class ModelConfig
	{
		private string _modelName = "MODEL0";
		public string Name
		{
			get => _modelName;
			// A duplicate name gets a numeric suffix: if "A" and "A_0" exist, "A" becomes "A_1".
			// The model itself is not counted, so it keeps its own name.
			set
			{
				int idx = 0;
				string model_name = value;
				// The suffix is always added to the original value, so names never stack like
				// "A_0_1"; a model not yet in Global.Models is compared with every listed model.
				while (Global.Models.Count((x) => x != this && x.Name == model_name) > 0)
				{
					model_name = value + $"_{idx++}";
				}
				_modelName = model_name;
			}
		}
		public string Text { get; set; } = "";
		public int ID { get; set; } = 0;
		[Editor(typeof(DirectoryLocationEditor), typeof(UITypeEditor))]
		public string SampleDir { get; set; } = "";
		[JsonSkip, Browsable(false)]
		public string TimingFile { get => SampleDir + "/timing.json"; }
		[Editor(typeof(ImageFileLocationEditor), typeof(UITypeEditor))]
		public string ModelImageFile { get; set; } = "";
		[Browsable(false)]
		public List<ROIConfig> ROIs { get; set; } = new List<ROIConfig>();
		/// <summary>
		/// Result counts a side or the total as OK only when its coverage is strictly above this
		/// value.
		/// </summary>
		public int OKPercent { get; set; } = 90;
		public int LEDIntensity1 { get; set; } = 120;
		public int LEDIntensity2 { get; set; } = 120;

		[JsonSkip]
		public int ROICount { get => ROIs?.Count ?? 0; }
		[JsonSkip, Browsable(false)]
		public List<double> Timings { get; private set; } = new List<double>();
		[JsonSkip, Browsable(false)]
		public List<List<string>> ImageFiless { get; private set; } = new List<List<string>>();
		[JsonSkip]
		public int SampleCount { get => Timings?.Count ?? 0; }
		[JsonSkip]
		public int LH_ROICount { get => ROIs?.Count((x) => x.CameraIndex == Global.LH_CameraIndex) ?? 0; }
		[JsonSkip]
		public int RH_ROICount { get => ROIs?.Count((x) => x.CameraIndex == Global.RH_CameraIndex) ?? 0; }

		[JsonSkip]
		public Image ModelImage { get; internal set; } = null;

		public void Init()
		{
			try
			{
				// Stops at the first failure: a missing timing file leaves ModelImage unloaded as
				// well.
				if (!File.Exists(TimingFile)) throw new Exception(Global.Strings.Error_NoTimingFile);
				Timings = JsonUtils.Read<List<double>>(Json.ReadFromFile(TimingFile));
				Logger.Debug("Timing count: " + Timings.Count);
				if (ModelImageFile == "" || !File.Exists(ModelImageFile)) throw new Exception(Global.Strings.Error_InvalidModelImageFile);
				ModelImage = Image.FromFile(ModelImageFile);

			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public override string ToString() => Text;
		/// <summary>
		/// Throws on any invalid input instead of logging; callers must catch. Image files are
		/// taken in name order, which Directory.GetFiles does not give on every file system.
		/// </summary>
		public void LoadSamples()
        {
			Logger.Info($"Loading samples [{Name}: {Text}]...");
			if (SampleDir == "" || !Directory.Exists(SampleDir)) throw new Exception(Global.Strings.Error_InvalidSampleDir);
			if (ModelImageFile == "" || !File.Exists(ModelImageFile)) throw new Exception(Global.Strings.Error_InvalidModelImageFile);
			ModelImage = Image.FromFile(ModelImageFile);
			if (!File.Exists(TimingFile)) throw new Exception(Global.Strings.Error_NoTimingFile);
			Timings = JsonUtils.Read<List<double>>(Json.ReadFromFile(TimingFile));
			Logger.Debug("Timing count: " + Timings.Count);
			// Cleared only after the checks above pass, so an earlier failure leaves the previous
			// file lists in place.
			ImageFiless.Clear();
			for (int i = 0; i < Global.CameraCount; i++)
			{
				var dir = SampleDir + $"/Camera{i + 1}";
				if (!Directory.Exists(dir)) throw new Exception(Global.Strings.Error_InvalidCameraSampleDir);
				// Four-digit zero-padded names such as 0000.png, as written by Result.SaveSample,
				// sort into capture order.
				var ff = Directory.GetFiles(dir, "*.png").OrderBy(x => x).ToList();
				// Example: 50 timings with 50 files in Camera1 and 49 in Camera2 throws after
				// Camera1's list was already added.
				if (ff.Count != Timings.Count) throw new Exception(Global.Strings.Error_InvalidSampleCount);
				ImageFiless.Add(ff);
			}
			Logger.Debug($"Sample count: {SampleCount}");
			// Reached when timing.json holds an empty list and both camera folders hold no PNGs,
			// since the count check passes at zero.
			if (SampleCount == 0) throw new Exception(Global.Strings.Error_EmptySample);
		}
	}
}
