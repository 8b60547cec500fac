/*
 * Collects one inspection of a model: per-sample images and times plus OK, NG and miss counts in
 * total and per camera side, from which pass/fail and coverage are derived against the model's ROI
 * counts and OKPercent. SaveSample stores raw images and timings under ResultDir/SP in the folder
 * layout ModelConfig.LoadSamples reads back; Save stores result.json plus processed and raw images
 * under an OK or NG folder. Both then insert one database row, and both log failures instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using LotusAPI;
using LotusAPI.HW;
using LotusAPI.MV;
using LotusAPI.Settings;
using LotusAPI.Unit;
using LotusAPI.Data;
using LotusAPI.Data.Database.MSSQL;

using Abeo.Controls;
using Abeo.Controls.Dialogs;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	[JsonSerializable]
	public class Result
	{
		private const string DefaultName = "UnknownModel";

		public string Name { get; set; } = DefaultName;
		public string BodyNo { get; set; } = "";
		[JsonSkip]
		public DateTime Date { get; } = DateTime.Now;
		public int SeqNo { get; set; } = -1;

		public int OKCount { get; set; } = 0;
		public int NGCount { get; set; } = 0;
		public int MissCount { get; set; } = 0;
		/// <summary>
		/// Example with 10 ROIs and OKPercent 90: 10 OK gives coverage 100 and passes; 9 OK and 1
		/// NG gives 90, which is not above 90, so it fails; 9 OK with nothing counted as NG fails
		/// the count check. No model or no ROIs counts as OK.
		/// </summary>
		public bool OK { get => Model == null || Model.ROICount == 0 || ((OKCount + NGCount == Model.ROICount) && (Coverage > Model.OKPercent)); }
		/// <summary>
		/// OKCount is multiplied by 100 before dividing, so 7 OK of 8 ROIs gives 87.5; returns 0
		/// when there is no model or no ROIs, even though OK is then true.
		/// </summary>
		public double Coverage { get => Model == null || Model.ROICount == 0 ? 0.0 : (double)(OKCount * 100) / Model.ROICount; }

		public int LH_OKCount { get; set; } = 0;
		public int LH_NGCount { get; set; } = 0;
		public int LH_MissCount { get; set; } = 0;
		public bool LH_OK { get => Model == null || Model.LH_ROICount == 0 || ((LH_OKCount + LH_NGCount == Model.LH_ROICount) && (LH_Coverage > Model.OKPercent)); }
		public double LH_Coverage { get => Model == null || Model.LH_ROICount == 0 ? 0.0 : (double)(LH_OKCount * 100) / Model.LH_ROICount; }

		public int RH_OKCount { get; set; } = 0;
		public int RH_NGCount { get; set; } = 0;
		public int RH_MissCount { get; set; } = 0;
		public bool RH_OK { get => Model == null || Model.RH_ROICount == 0 || ((RH_OKCount + RH_NGCount == Model.RH_ROICount) && (RH_Coverage > Model.OKPercent)); }
		public double RH_Coverage { get => Model == null || Model.RH_ROICount == 0 ? 0.0 : (double)(RH_OKCount * 100) / Model.RH_ROICount; }

		[JsonSkip]
		public int InspectedCount { get => OKCount + NGCount + MissCount; }

		[JsonSkip]
		public List<Sample> Samples { get; } = new List<Sample>();
		[JsonSkip]
		private ModelConfig Model = null;
		/// <summary>
		/// Rebuilt from Samples on each read, in sample order.
		/// </summary>
		public List<double> Timing { get => Samples.Select(x => x.T).ToList(); }

		[JsonSkip]
		public Image ModelImg = null;

		[JsonSkip]
		private List<Image> GetImageList(int idx) => Samples.Select(x => x.Images[idx]).ToList();
		[JsonSkip]
		private List<Image> GetRawImageList(int idx) => Samples.Select(x => x.RawImages[idx]).ToList();

		[JsonSkip]
		private string MySampleDir { get => (string)(Global.Setting.ResultDir) + "/SP/" + Name + "/" + Date.ToString("yyyyMMdd_HHmmss"); }
		[JsonSkip]
		private string MyResultDir { get => (string)(Global.Setting.ResultDir) + "/" + (OK ? "OK" : "NG") + "/" + Date.ToString("yyyyMMdd") + "/" + Name + "/" + SeqNo.ToString("00000") + "_" + Date.ToString("HHmmss"); }

		public Result(ModelConfig model)
		{
			Model = model;
			Name = model == null ? "Unknown" : model.Text;
			// The model image is cloned so the result keeps its own copy.
			ModelImg = model == null ? null : model.ModelImage?.Clone() as Image;
		}
		#region Functions
		public void SaveSample()
        {
			try
			{
				Logger.Debug("Saving sample...");
				Directory.CreateDirectory(MySampleDir);
				Json.WriteToFile(MySampleDir + "/timing.json", JsonUtils.ToJson(Timing));
				for (int i = 0; i < Global.CameraCount; i++)
				{
					var camdir = MySampleDir + $"/Camera{i + 1}";
					Directory.CreateDirectory(camdir);
					int img_idx = 0;
					// Each camera has its own try, so a failure on one camera still lets the other
					// camera's images and the database row be written.
					try
					{
						Logger.Debug($"Saving camera [{i + 1}] raw images...");
						GetRawImageList(i).ForEach(x => x.Save($"{camdir}/{img_idx++.ToString("0000")}.png"));
					}
					catch (Exception ex)
					{
						Logger.Error(ex.Message);
					}
				}

				var row = DB.MyTable.NewRow();
				// COL_ID is given 0; RESULT "SP" marks a sample row, which stores only the
				// directory and no counts.
				row[DB.COL_ID] = 0;
				row[DB.COL_DATE] = Date;
				row[DB.COL_MODEL] = Name;
				row[DB.COL_BODYNO] = BodyNo;
				row[DB.COL_SEQNO] = SeqNo;
				row[DB.COL_RESULT] = "SP";
				row[DB.COL_RESULT_DIR] = MySampleDir;
				DB.MyTable.InsertRow(row);
			}
			catch (Exception ex)
            {
				Logger.Error(ex.Message + "\n" + ex.StackTrace);
            }
        }
		public void Save()
		{
			try
			{
				Logger.Debug("Saving result...");
				Directory.CreateDirectory(MyResultDir);
				// Written after the directory exists, since Json.WriteToFile does not create it
				// here.
				Json.WriteToFile(MyResultDir + "/result.json", JsonUtils.ToJson(this));
				for (int i = 0; i < Global.CameraCount; i++)
				{
					var camdir = MyResultDir + $"/Camera{i + 1}";
					Logger.Debug("Creating directory " + camdir + "...");
					Directory.CreateDirectory(camdir);
					// The counter restarts for raw images, so sample 0 is 0000.png and Raw_0000.png.
					int img_idx = 0;
					try
					{
						Logger.Debug($"Saving camera [{i + 1}] images...");
						// With x?.Save, a null image also skips the argument, so img_idx is not
						// advanced and later files shift down: a null second image makes the third
						// one 0001.png.
						GetImageList(i).ForEach(x => x?.Save($"{camdir}/{img_idx++.ToString("0000")}.png"));
					}
					catch (Exception ex)
					{
						Logger.Error(ex.Message);
					}

					img_idx = 0;
					try
					{
						Logger.Debug($"Saving camera [{i + 1}] raw images...");
						GetRawImageList(i).ForEach(x => x?.Save($"{camdir}/Raw_{img_idx++.ToString("0000")}.png"));
					}
					catch (Exception ex)
					{
						Logger.Error(ex.Message);
					}
				}

              	var row = DB.MyTable.NewRow();
				row[DB.COL_ID] = 0;
				row[DB.COL_DATE] = Date;
				row[DB.COL_MODEL] = Name;
				row[DB.COL_BODYNO] = BodyNo;
				row[DB.COL_SEQNO] = SeqNo;
				// Total, LH and RH results are judged separately, so a row can read NG overall
				// while one side reads OK.
				row[DB.COL_RESULT] = OK ? "OK" : "NG";
				row[DB.COL_NG_CNT] = NGCount;
				row[DB.COL_OK_CNT] = OKCount;
				row[DB.COL_MISS_CNT] = MissCount;
				row[DB.COL_COVERAGE] = (float)Coverage;
				row[DB.COL_LH_RESULT] = LH_OK ? "OK" : "NG";
				row[DB.COL_LH_NG_CNT] = LH_NGCount;
				row[DB.COL_LH_OK_CNT] = LH_OKCount;
				row[DB.COL_LH_MISS_CNT] = LH_MissCount;
				row[DB.COL_LH_COVERAGE] = (float)LH_Coverage;
				row[DB.COL_RH_RESULT] = RH_OK ? "OK" : "NG";
				row[DB.COL_RH_NG_CNT] = RH_NGCount;
				row[DB.COL_RH_OK_CNT] = RH_OKCount;
				row[DB.COL_RH_MISS_CNT] = RH_MissCount;
				row[DB.COL_RH_COVERAGE] = (float)RH_Coverage;
				row[DB.COL_RESULT_DIR] = MyResultDir;
				DB.MyTable.InsertRow(row);
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message + "\n" + ex.StackTrace);
			}
		}
		#endregion
	}
}
