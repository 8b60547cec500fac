/*
 * Holds the application's shared static state: settings file paths, display colors, camera
 * constants, the settings object, the PLC, DAQ and capture-thread instances, and the loaded model
 * list. Init must run first: it attaches JSON serializers to the three setting objects, builds the
 * language directory from Setting.Language, then calls Localize and LoadModels in that order.
 * PauseHardware, ResumeHardware and Terminate act on the same device fields. Every function except
 * GetModel catches its own exceptions and only logs them, so callers never see a failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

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
	public class Global
	{
		#region Paths
		/// <summary>
		/// Relative to the working directory and named after Application.ProductName; the paths
		/// below are built from it in declaration order, since static initializers run top to
		/// bottom.
		/// </summary>
		public static string SettingDir = "./" + Application.ProductName + ".Settings";
		public static string GeneralSettingFile = SettingDir + "/setting.json";
		public static string DaqSettingFile = SettingDir + "/daq.json";
		public static string PlcSettingFile = SettingDir + "/plc.json";
		public static string ModelSettingFile = SettingDir + "/models.json";
		public static string CameraSettingFile = SettingDir + "/camera.json";
		public static string LanguageDir = SettingDir + "/Language";
		#endregion

		#region Colors
		public static Color Color_UpperLimit = SolarizedColorPalette.Red;
		public static Color Color_LowerLimit = SolarizedColorPalette.Blue;
		public static Color Color_Width = SolarizedColorPalette.Green;
		public static Color Color_OK = Color.Lime;
		public static Color Color_NG = Color.Red;
		public static Color Color_ROI = Color.Blue;
		public static Color Color_SelectedROI = Color.Magenta;
		/// <summary>
		/// Keys match the "OK" and "NG" strings that Result.Save writes to the result column.
		/// </summary>
		public static Dictionary<string, Color> ChartColorMap = new Dictionary<string, Color>()
		{
			{ "NG", SolarizedColorPalette.Red },
			{ "OK", SolarizedColorPalette.Green }
		};
		#endregion

		#region Constants
		/// <summary>
		/// CameraCount sets how many CameraN folders ModelConfig.LoadSamples reads and Result
		/// writes; the two indexes are compared with ROIConfig.CameraIndex to split ROI counts into
		/// left and right.
		/// </summary>
		public const int CameraCount = 2;
		public const int LH_CameraIndex = 0;
		public const int RH_CameraIndex = 1;
		#endregion

		#region Models
		/// <summary>
		/// Returns the first model whose Name matches exactly, or null when none does; the
		/// ModelConfig.Name setter keeps names unique within Models.
		/// </summary>
		public static ModelConfig GetModel(string model_name) => Models.Find(x => x.Name == model_name);
		#endregion

		#region Functions
		/// <summary>
		/// Reads type info from CurrentLanguageDir, applies localized texts to the three setting
		/// objects, registers property info for the listed types, then writes type info back to the
		/// same folder. CurrentLanguageDir must already be set, which Init does before calling
		/// this.
		/// </summary>
		public static void Localize()
		{
			try
			{
				Logger.Info("Localizing...");
				TypeUtils.LoadTypeInfo(CurrentLanguageDir);
				Setting.Localize(TypeUtils.GetCurrentTypeInfoFilePath("Setting"));
				Plc.Setting.Localize(TypeUtils.GetCurrentTypeInfoFilePath("PLC"));
				Daq.Setting.Localize(TypeUtils.GetCurrentTypeInfoFilePath("DAQ"));
				TypeUtils.SetPropertyInfo(typeof(ModelConfig));
				TypeUtils.SetPropertyInfo(typeof(ROIConfig));
				TypeUtils.SetPropertyInfo(typeof(LotusAPI.HW.PinInfo));
				TypeUtils.SetPropertyInfo(typeof(SealerDetector));
				TypeUtils.SetPropertyInfo(typeof(RectangleRegion));
				TypeUtils.SaveTypeInfo(CurrentLanguageDir);
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public static void LoadModels()
		{
			try
			{
				Logger.Info("Loading models...");
				// A null read result becomes an empty list, so Models is not null after a
				// successful read; null entries stay in the list but are skipped on the next line.
				Models = JsonUtils.Read<List<ModelConfig>>(Json.ReadFromFile(ModelSettingFile)) ?? new List<ModelConfig>();
				// ModelConfig.Init logs its own errors, so one model with a missing timing or
				// image file does not stop the rest from initializing.
				Models.ForEach(x => x?.Init());
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public static void SaveModels()
		{
			try
			{
				// Nothing is written unless the permission dialog returns true.
				if (DialogUtils.AskForPermission())
				{
					Logger.Info("Saving models...");
					Json.WriteToFile(ModelSettingFile, JsonUtils.ToJson(Models));
					DialogUtils.ShowInfoMsg("Model saved! (" + ModelSettingFile + ")");
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public static void Init()
		{
			try
			{
				Logger.Info("Initializing serializers...");
				Setting.Serializer = new JsonSerializer(GeneralSettingFile);
				Daq.Setting.Serializer = new JsonSerializer(DaqSettingFile);
				Plc.Setting.Serializer = new JsonSerializer(PlcSettingFile);
				CurrentLanguageDir = LanguageDir + "/" + (string)Setting.Language;
				Plc.Invalidate();
				// Localize and LoadModels catch their own exceptions, so a localization failure
				// still lets the models load; this catch only sees failures from the earlier
				// steps.
				Localize();
				LoadModels();
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public static void PauseHardware()
		{
			try
			{
				Logger.Info("Pausing hardware...");
				// Daq is paused before Plc; if Daq throws, the shared catch skips Plc.
				Daq?.Pause();
				Plc?.Pause();
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public static void ResumeHardware()
		{
			try
			{
				Logger.Info("Resuming hardware...");
				Daq?.Resume();
				Plc?.Resume();
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		public static void Terminate()
		{
			try
			{
				// Order is DAQ, PLC, capture thread, then each camera; any exception ends the
				// sequence, so the devices after it stay connected.
				Daq?.Disconnect();
				Plc?.Disconnect();
				CaptureThread?.Stop();
				if (CaptureThread.Cameras != null)
				{
					foreach (var cam in CaptureThread.Cameras)
					{
						cam?.Disconnect();
					}
				}
			}			
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		#endregion

		#region Settings
		/// <summary>
		/// Of these, the shown code reads SettingDir, which mirrors Global.SettingDir, ResultDir,
		/// the root under which Result writes samples and results, and Language, which picks the
		/// subfolder of LanguageDir.
		/// </summary>
		public class MySetting : SettingObject
		{
			public Property_<string> SettingDir { get; } = new Property_<string>(Global.SettingDir, WriteProtectionType.NoOne, "", "", "GENERAL", true, true);
			public Property_<string> ResultDir { get; } = new Property_<string>("D:/Results", typeof(System.Windows.Forms.Design.FolderNameEditor), WriteProtectionType.NoOne, "", "", "GENERAL", true, false);
			public Property_<string> ResetTime { get; } = new Property_<string>("00:00", WriteProtectionType.UserView, "", "", "GENERAL", true, false);
			public Property_<int> MaxSamplingTime { get; } = new Property_<int>(30, WriteProtectionType.NoOne, "", "", "SAMPLING", true, false);
			public Property_<int> MaxTimingError { get; } = new Property_<int>(20, WriteProtectionType.NoOne, "", "", "INSPECTION", true, false);
			public Property_<int> CaptureFPS { get; } = new Property_<int>(5, WriteProtectionType.NoOne, "", "", "SAMPLING", true, false);
			public Property_<bool> EnableManualSignal { get; } = new Property_<bool>(true, WriteProtectionType.UserView, "", "", "SIGNALS", true, false);
			public Property_<bool> SimpleIOView { get; } = new Property_<bool>(true, WriteProtectionType.UserView, "", "", "SIGNAL", true, false);
			public Property_<int> FontSize { get; } = new Property_<int>(24, WriteProtectionType.UserLogOn, "", "", "GENERAL", true, false);
			public Property_<string> Language { get; } = new Property_<string>("ko", WriteProtectionType.UserLogOn, "", "", "GENERAL", true, false);
			public Property_<bool> LiveWhenIdle { get; } = new Property_<bool>(true, WriteProtectionType.NoOne, "", "", "GENERAL", true, false);
			public Property_<bool> DisableVSCOMMInManualMode { get; } = new Property_<bool>(true, WriteProtectionType.NoOne, "", "", "GENERAL", true, false);
			public Property_<int> RecentResultCount { get; } = new Property_<int>(10, WriteProtectionType.NoOne, "", "", "GENERAL", true, false);
			public Property_<IODevice> IODev { get; } = new Property_<IODevice>(IODevice.PLC, WriteProtectionType.NoOne, "", "", "GENERAL", true, false);
		}
		/// <summary>
		/// Declared before CurrentLanguageDir so that its initializer can read Setting.Language.
		/// </summary>
		public static MySetting Setting = new MySetting();
		#endregion

		#region Devices
		public static CameraCaptureThread CaptureThread = new CameraCaptureThread();
		public static LotusAPI.HW.PLC.PlcMelsec Plc = new LotusAPI.HW.PLC.PlcMelsec("Melsec");
		public static AdvantechDaq Daq = new AdvantechDaq();
		#endregion

		#region Current
		/// <summary>
		/// Replaced by LoadModels; ModelConfig.Name checks this list for duplicates and GetModel
		/// searches it.
		/// </summary>
		public static List<ModelConfig> Models = new List<ModelConfig>();
		/// <summary>
		/// Set again by Init from the loaded settings, so a Language change takes effect at the
		/// next start.
		/// </summary>
		public static string CurrentLanguageDir = LanguageDir + "/" + (string)Setting.Language;
		#endregion

		#region Strings
		/// <summary>
		/// Starts with the English defaults from StringResource; ModelConfig takes its exception
		/// messages from here.
		/// </summary>
		public static StringResource Strings = new StringResource();
		#endregion
	}
}
