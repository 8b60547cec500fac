/*
 * Tests the main form through its buttons and its closing, answering dialogs from the Answers
 * queue and reading the shown messages from Dialogs. They cover the files written on a first
 * start, the single-instance guard, the model list and model naming, the property editors, saving
 * with confirmation, the ROI error path, the result viewer, the close prompt, and random database
 * records.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.Utils;
using Xunit;
using WELDEFEN.App.FixedCamSealerInspection;

namespace Tests
{
	public class MainWindowTests : AppTest
	{
		[Fact]
		public void StartInEmptyFolderWritesSettingsAndResultsTable()
		{
			StartMain();

			// A start in an empty folder writes each of these four files into SettingDir.
			foreach (var file in new[] { "setting.json", "daq.json", "plc.json", "database.db" })
				Assert.True(File.Exists(Path.Combine(Global.SettingDir, file)), file);
			// Column 1 of SQLite's table_info row is the column name.
			var columns = QueryResults("PRAGMA table_info(Results)").Select(x => (string)x[1]).ToArray();
			Assert.Equal(new[] { "ID", "Date", "Model", "BodyNo", "SeqNo", "Result", "OKCount", "NGCount", "MissCount", "Coverage",
				"LH_Result", "LH_OKCount", "LH_NGCount", "LH_MissCount", "LH_Coverage",
				"RH_Result", "RH_OKCount", "RH_NGCount", "RH_MissCount", "RH_Coverage", "ResultDir" }, columns);
		}

		[Fact]
		public void SecondStartSaysAppIsRunning()
		{
			// Marks the app as running first, so the Main call below is expected to stop with the
			// running message.
			ThreadUtils.IsAppRunning();

			// Main is private and static, so it is found by reflection and invoked without
			// arguments.
			typeof(FormMain).Assembly.GetType("WELDEFEN.App.FixedCamSealerInspection.Program")
				.GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);

			Assert.Equal(new[] { "App is running!" }, Dialogs);
		}

		[Fact]
		public void StoredModelsAreListedEvenWithMissingFiles()
		{
			var good = MakeModel("GOOD", new[] { 0.0 });
			// This model points at a folder that does not exist, yet it must still be listed.
			var broken = new ModelConfig { Name = "BROKEN", Text = "BROKEN", SampleDir = Path.Combine(Dir, "nowhere") };
			Directory.CreateDirectory(Global.SettingDir);
			Json.WriteToFile(Global.ModelSettingFile, JsonUtils.ToJson(new[] { good, broken }));

			var form = StartMain();

			var items = Get<FlatComboBox>(form, "cbbModels").Items.Cast<ModelConfig>().Select(x => x.ToString());
			Assert.Equal(new[] { "GOOD", "BROKEN" }, items);
			// The grid shows the first model after start.
			Assert.Same(Global.Models[0], Get<FlatPropertyGrid>(form, "pgridModel").SelectedObject);
		}

		[Fact]
		public void AddedModelGetsUniqueNameAndKeepsItsOwn()
		{
			var form = StartMain();
			Get<Button>(form, "btAdd").PerformClick();
			Get<Button>(form, "btAdd").PerformClick();
			var first = Global.Models[0];
			var second = Global.Models[1];

			// Giving the second model a name the first already has turns it into NAME_0; setting
			// the first to its own name again keeps it.
			first.Name = "NAME";
			second.Name = "NAME";
			first.Name = "NAME";

			Assert.Equal("NAME", first.Name);
			Assert.Equal("NAME_0", second.Name);
			// The model added last stays selected in the combo box.
			Assert.Same(second, Get<FlatComboBox>(form, "cbbModels").SelectedItem);
		}

		[Fact]
		public void SampleDirAndModelImageArePickedThroughTheirEditors()
		{
			var model = new ModelConfig();
			var props = TypeDescriptor.GetProperties(model);
			// Answers are used in order: the folder editor takes the first and the image editor
			// the second.
			Answers.Enqueue(Dir);
			Answers.Enqueue(Path.Combine(Dir, "model.png"));

			var dir = ((UITypeEditor)props["SampleDir"].GetEditor(typeof(UITypeEditor))).EditValue(null, null, "");
			var img = ((UITypeEditor)props["ModelImageFile"].GetEditor(typeof(UITypeEditor))).EditValue(null, null, "");
			// The queue is empty by now, and the current value is expected back unchanged.
			var kept = ((UITypeEditor)props["ModelImageFile"].GetEditor(typeof(UITypeEditor))).EditValue(null, null, "old.png");

			Assert.Equal(Dir, dir);
			Assert.Equal(Path.Combine(Dir, "model.png"), img);
			Assert.Equal("old.png", kept);
		}

		[Fact]
		public void SaveWritesModelsOnlyWithPermission()
		{
			var form = StartMain();
			Get<Button>(form, "btAdd").PerformClick();
			Global.Models[0].Text = "SAVED";

			// Cancel at the save prompt must leave no model file behind.
			Answers.Enqueue("Cancel");
			Get<Button>(form, "btSave").PerformClick();
			Assert.False(File.Exists(Global.ModelSettingFile));

			Answers.Enqueue("OK");
			Get<Button>(form, "btSave").PerformClick();
			Assert.Equal("SAVED", JsonUtils.Read<ModelConfig[]>(Json.ReadFromFile(Global.ModelSettingFile)).Single().Text);
			Assert.Equal("Model saved! (" + Global.ModelSettingFile + ")", Dialogs.Last());
		}

		[Fact]
		public void RoiOnInvalidSampleFolderShowsErrorAndMainGoesOn()
		{
			var form = StartMain();
			// The new model has no valid sample folder, so ROI shows an error and no configurator
			// opens.
			Get<Button>(form, "btAdd").PerformClick();

			Get<Button>(form, "btROI").PerformClick();

			Assert.Contains("Invalid sample directory!", Dialogs);
			Assert.False(form.IsDisposed);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is FormModelConfigurator);
		}

		[Fact]
		public void ResultsOpensTheResultViewer()
		{
			var form = StartMain();

			Get<Button>(form, "btResults").PerformClick();

			Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is FormResultViewer && x.Visible);
		}

		[Fact]
		public void ClosingAsksAndYesEndsTheProgram()
		{
			var form = StartMain();

			// No at the close prompt keeps the form open; Yes closes it.
			Answers.Enqueue("No");
			form.Close();
			Assert.True(form.Visible);

			Answers.Enqueue("Yes");
			form.Close();
			Assert.False(form.Visible);
			Assert.Equal(Global.Strings.Ask_CloseConfirm, Dialogs.Last());
		}

		[Fact]
		public void RandomRecordsAreDatedWithinTheSpanAndFailingCoverageStaysBelowPassing()
		{
			StartMain();

			// 200 records dated within the last 3600 seconds.
			DB.InsertRandomRecords(200, 3600);

			var rows = QueryResults("SELECT Date, Result, Coverage FROM Results");
			Assert.Equal(200, rows.Count);
			// The lower bound allows one extra second of slack.
			Assert.All(rows, x => Assert.InRange(DateTime.Parse((string)x[0]), DateTime.Now.AddSeconds(-3601), DateTime.Now));
			// Coverage here is a fraction: NG records lie in 0.7 to 0.9 and OK records in 0.9 to
			// 1.0.
			Assert.All(rows.Where(x => (string)x[1] == "NG"), x => Assert.InRange(Convert.ToDouble(x[2]), 0.7, 0.9));
			Assert.All(rows.Where(x => (string)x[1] == "OK"), x => Assert.InRange(Convert.ToDouble(x[2]), 0.9, 1.0));
		}
	}
}
