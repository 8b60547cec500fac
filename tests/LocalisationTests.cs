/*
 * Tests the language files: a start writes one JSON file per type under LanguageDir/lang, display
 * names edited in those files show as property grid labels after a restart, and the language in
 * the general settings decides the folder used at the next start. Rename only works once a start
 * has written the files, so each test starts the app first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.HW;
using LotusAPI.MV;
using Xunit;
using WELDEFEN.App.FixedCamSealerInspection;

namespace Tests
{
	public class LocalisationTests : AppTest
	{
		/// <summary>
		/// Path LanguageDir/lang/type.json.
		/// </summary>
		string LanguageFile(string lang, string type) => Path.Combine(Global.LanguageDir, lang, type + ".json");

		/// <summary>
		/// Climbs from the selected item to the root, then gathers every item breadth-first and
		/// returns all their labels, category rows included.
		/// </summary>
		static IEnumerable<string> Labels(PropertyGrid grid)
		{
			var root = grid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			var items = new List<GridItem> { root };
			// items.Count is read on each pass, so children appended in the loop are visited too.
			for (int i = 0; i < items.Count; i++)
				items.AddRange(items[i].GridItems.Cast<GridItem>());
			return items.Select(x => x.Label);
		}

		/// <summary>
		/// Read, change, write back; the Dictionary indexer throws if the property has no entry.
		/// </summary>
		void Rename(string lang, string type, string property, string displayName)
		{
			var info = JsonUtils.Read<Dictionary<string, TypeUtils.PropertyText>>(Json.ReadFromFile(LanguageFile(lang, type)));
			info[property].DisplayName = displayName;
			Json.WriteToFile(LanguageFile(lang, type), JsonUtils.ToJson(info));
		}

		[Fact]
		public void StartWritesOneFileATypeListingEveryProperty()
		{
			StartMain();

			// Every public property of each type must have an entry, in any order.
			foreach (var type in new[] { typeof(ModelConfig), typeof(ROIConfig), typeof(PinInfo), typeof(SealerDetector), typeof(RectangleRegion) })
				Assert.Equal(type.GetProperties().Select(x => x.Name).OrderBy(x => x),
					JsonUtils.Read<Dictionary<string, TypeUtils.PropertyText>>(Json.ReadFromFile(LanguageFile("ko", type.Name))).Keys.OrderBy(x => x));
			Assert.Contains("Language", JsonUtils.Read<Dictionary<string, TypeUtils.PropertyText>>(Json.ReadFromFile(LanguageFile("ko", "Setting"))).Keys);
			Assert.True(File.Exists(LanguageFile("ko", "PLC")));
			Assert.True(File.Exists(LanguageFile("ko", "DAQ")));
		}

		[Fact]
		public void ChangedDisplayNamesShowInTheGridsAfterRestart()
		{
			var model = MakeModel("M", new[] { 0.0 });
			Directory.CreateDirectory(Global.SettingDir);
			Json.WriteToFile(Global.ModelSettingFile, JsonUtils.ToJson(new[] { model }));
			// The first start writes the language files; it is disposed so the second start reads
			// the renamed names.
			StartMain().Dispose();
			Rename("ko", "ModelConfig", "SampleDir", "샘플 폴더");
			Rename("ko", "ROIConfig", "OKPercent", "합격률");
			Rename("ko", "SealerDetector", "Step", "간격");

			var form = StartMain();
			Assert.Contains("샘플 폴더", Labels(Get<FlatPropertyGrid>(form, "pgridModel")));

			var roi = new ROIConfig();
			roi.Validate();
			// The ROI and its detector are put on the configurator's grids by hand so that their
			// labels can be read.
			Global.Models[0].ROIs.Add(roi);
			var configurator = new FormModelConfigurator(Global.Models[0]);
			configurator.Show();
			Get<FlatPropertyGrid>(configurator, "pgrid_ROI").SelectedObject = roi;
			Get<FlatPropertyGrid>(configurator, "pgrid_Detector").SelectedObject = roi.Detector;
			Assert.Contains("합격률", Labels(Get<FlatPropertyGrid>(configurator, "pgrid_ROI")));
			Assert.Contains("간격", Labels(Get<FlatPropertyGrid>(configurator, "pgrid_Detector")));
		}

		[Fact]
		public void LanguageFromSettingsTakesEffectAtRestart()
		{
			StartMain().Dispose();
			// Changes the quoted "ko" in the general settings file to "en".
			File.WriteAllText(Global.GeneralSettingFile, File.ReadAllText(Global.GeneralSettingFile).Replace("\"ko\"", "\"en\""));
			try
			{
				StartMain();

				Assert.Equal(Global.LanguageDir + "/en", Global.CurrentLanguageDir);
				Assert.True(File.Exists(LanguageFile("en", "ModelConfig")));
			}
			finally
			{
				// Puts the in-memory language back to ko even when an assert fails.
				Global.Setting.Language.Value = "ko";
			}
		}
	}
}
