/*
 * User-facing texts with English defaults; Global.Strings holds the instance the shown code reads,
 * and every property has a setter so each text can be replaced. The Error_ texts used by
 * ModelConfig become exception messages, which callers log.
 */
using LotusAPI;
using LotusAPI.MV;
using LotusAPI.Settings;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	[JsonSerializable]
	public class StringResource
	{
		/// <summary>
		/// ModelConfig throws with InvalidSampleDir, InvalidModelImageFile, NoTimingFile,
		/// InvalidCameraSampleDir, InvalidSampleCount and EmptySample.
		/// </summary>
		public string Error_InvalidSampleDir { get; set; } = "Invalid sample directory!";
		public string Error_InvalidModelImageFile { get; set; } = "Invalid model image file!";
		public string Error_NoTimingFile { get; set; } = "Failed to find timing.json file!";
		public string Error_InvalidCameraSampleDir { get; set; } = "Invalid camera sample dir!";
		public string Error_InvalidSampleCount { get; set; } = "Invalid sample count!";
		public string Error_CantChangeModeWhenInspecting { get; set; } = "Cant change mode when inspecting.";
		public string Error_EmptySample { get; set; } = "Sample is empty.";
		public string Error_InvalidROI { get; set; } = "Invalid ROI.";
		public string Error_ManualSignalDisabled { get; set; } = "Manual signal is disabled.";
		

		public string Ask_CloseConfirm { get; set; } = "Do you want to close?";
		public string Ask_ConfirmROIDelete { get; set; } = "Do you want to remove selected ROI?";
		public string Ask_ConfirmClearAllROI { get; set; } = "Do you want to clear all ROIs?";


		public string Info_ROISettingCached { get; set; } = "ROI setting cached!";
		public string Text_Month { get; set; } = "Month";
		public string Text_Day { get; set; } = "Day";
		public string Text_DayOfWeek { get; set; } = "Day of week";
		public string Text_Hour { get; set; } = "Hour";
		public string Text_Count { get; set; } = "Count";
		public string Text_Today { get; set; } = "Today";
		public string Text_ThisWeek { get; set; } = "This week";
		public string Text_ThisMonth { get; set; } = "This month";
		public string Text_ThisYear { get; set; } = "This year";
	}
}
