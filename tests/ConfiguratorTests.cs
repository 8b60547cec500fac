/*
 * Drives FormModelConfigurator with synthetic input, working on models from MakeModel that hold
 * three shots taken at 0, 200 and 400 ms. Mouse and key input is sent by invoking Control's
 * protected handlers through reflection. Image points are first mapped into view coordinates by
 * ToView. The tests then read private fields to check which shot is shown, the ROIs, the drawn
 * pixels, the graphs and the dialog texts that AppTest records.
 * OkHandsTheTaughtRoisToTheModelAndSaveStoresThem instead goes through FormMain and uses a timer
 * to work the configurator it opens.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Abeo.Controls;
using LotusAPI;
using LotusAPI.Controls.Graph;
using LotusAPI.Math;
using LotusAPI.MV;
using Xunit;
using WELDEFEN.App.FixedCamSealerInspection;

namespace Tests
{
	public class ConfiguratorTests : AppTest
	{
		/// <summary>
		/// Three timings, so each camera folder needs exactly the shots 0000 to 0002.
		/// </summary>
		static readonly double[] Timings = { 0, 200, 400 };

		FormModelConfigurator Open(ModelConfig model)
		{
			Global.Models.Add(model);
			var form = new FormModelConfigurator(model);
			form.Show();
			return form;
		}

		/// <summary>
		/// This assumes the view shows the 200x100 shot scaled to fit and centred. For a 400x100
		/// client the scale is min(2, 1) = 1 and the x offset is (400 - 200) / 2 = 100, so image
		/// point (100, 50) becomes view point (200, 50).
		/// </summary>
		static Point ToView(AdvancedImageView view, PointF p)
		{
			float scale = Math.Min(view.ClientSize.Width / 200f, view.ClientSize.Height / 100f);
			return new Point((int)Math.Round((view.ClientSize.Width - 200 * scale) / 2 + p.X * scale), (int)Math.Round((view.ClientSize.Height - 100 * scale) / 2 + p.Y * scale));
		}
		/// <summary>
		/// The On* handlers are protected on Control, so reflection is the only way to raise them
		/// here. `what` names the handler, and `delta` matters only for OnMouseWheel.
		/// </summary>
		static void Mouse(AdvancedImageView view, string what, MouseButtons button, PointF at, int delta = 0)
		{
			var p = ToView(view, at);
			typeof(Control).GetMethod(what, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(view, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, delta) });
		}
		/// <summary>
		/// The view sees one down, one move and one up, so the drag is a single step from `from` to
		/// `to`.
		/// </summary>
		static void Drag(AdvancedImageView view, MouseButtons button, PointF from, PointF to)
		{
			Mouse(view, "OnMouseDown", button, from);
			Mouse(view, "OnMouseMove", button, to);
			Mouse(view, "OnMouseUp", button, to);
		}
		static void Key(Form form, Keys keys) => Call(form, "OnKeyUp", new KeyEventArgs(keys));

		/// <summary>
		/// Draws an ROI along the bead on camera 1 and its display region on the model view.
		/// </summary>
		static void DrawRoi(FormModelConfigurator form)
		{
			// x = 100 is the middle of a 20-px bead (x 90 to 110). Running y from 10 to 90 gives
			// an axis 80 px long.
			Drag(Get<AdvancedImageView>(form, "ivCam1"), MouseButtons.Left, new PointF(100, 10), new PointF(100, 90));
			Drag(Get<AdvancedImageView>(form, "ivModel"), MouseButtons.Left, new PointF(100, 10), new PointF(100, 90));
		}
		/// <summary>
		/// This reads the view's private image, which holds what was drawn on it as well as the
		/// shot.
		/// </summary>
		static Color Pixel(AdvancedImageView view, int x, int y) => Get<LotusAPI.MV.Image>(view, "_image").Bitmap.GetPixel(x, y);

		[Fact]
		public void OpenListsShotsAndShowsTheFirst()
		{
			var form = Open(MakeModel("M", Timings));

			var combo = Get<FlatComboBox>(form, "cbbImages");
			Assert.Equal(new[] { "[0] T=0.000ms", "[1] T=200.000ms", "[2] T=400.000ms" }, combo.Items.Cast<string>());
			Assert.Equal(0, combo.SelectedIndex);
			// x = 95 lies inside the white bead (90 to 110) of every shot and of the model image.
			foreach (var view in new[] { "ivCam1", "ivCam2", "ivModel" })
				Assert.Equal(Color.White.ToArgb(), Pixel(Get<AdvancedImageView>(form, view), 95, 50).ToArgb());
		}

		[Fact]
		public void OpenWithBrokenSamplesShowsTheMessageAndCloses()
		{
			var cases = new (string Message, Action<ModelConfig> Break)[]
			{
				(Global.Strings.Error_InvalidSampleDir, m => m.SampleDir = Path.Combine(Dir, "none")),
				(Global.Strings.Error_InvalidModelImageFile, m => m.ModelImageFile = ""),
				(Global.Strings.Error_NoTimingFile, m => File.Delete(m.TimingFile)),
				(Global.Strings.Error_InvalidCameraSampleDir, m => Directory.Delete(Path.Combine(m.SampleDir, "Camera2"), true)),
				(Global.Strings.Error_InvalidSampleCount, m => File.Delete(Path.Combine(m.SampleDir, "Camera1", "0001.png"))),
			};
			foreach (var c in cases)
			{
				// Each case adds one message to Dialogs, so the count gives each case its own
				// sample folder.
				var model = MakeModel("M" + Dialogs.Count, Timings);
				c.Break(model);

				// The form closes itself once shown, so the caller's ShowDialog returns.
				using (var form = new FormModelConfigurator(model))
					Assert.Equal(DialogResult.Cancel, form.ShowDialog());
				Assert.Equal(c.Message, Dialogs.Last());
			}
		}

		[Fact]
		public void ShotsAreBrowsedWithComboArrowsAndShortcuts()
		{
			var form = Open(MakeModel("M", Timings));
			var combo = Get<FlatComboBox>(form, "cbbImages");

			Key(form, Keys.Right);
			Assert.Equal(1, combo.SelectedIndex);
			Key(form, Keys.Control | Keys.E);
			// The second Ctrl+E stays on the last shot (index 2), as there is no index 3.
			Key(form, Keys.Control | Keys.E);
			Assert.Equal(2, combo.SelectedIndex);
			Key(form, Keys.Left);
			Key(form, Keys.Control | Keys.Q);
			Assert.Equal(0, combo.SelectedIndex);
		}

		[Fact]
		public void DrawnRoiIsMeasuredDrawnAndPlotted()
		{
			var form = Open(MakeModel("M", Timings, beadWidth1: 20));

			DrawRoi(form);

			var roi = Get<ROIConfig>(form, "_crrROI");
			Assert.Equal(1.0, roi.LengthRate);
			var view = Get<AdvancedImageView>(form, "ivCam1");
			// With step 10 on an 80-px axis the first scan lies at along = 5, which is y = 15.
			// Lime there marks a sealer that met the limits.
			Assert.Equal(Color.Lime.ToArgb(), Pixel(view, 100, 15).ToArgb());
			var graph = Get<GraphView>(form, "graph1");
			Assert.Equal(new[] { "Width", "MinWidth", "MaxWidth" }, graph.Series.Select(x => x.Name));
			// The scans fall at along = 5, 15, …, 75. That is 8 scans, and each is below the axis
			// length of 80.
			Assert.All(graph.Series, x => Assert.Equal(8, x.Points.Count));
			Assert.Equal(20f, graph.Series[0].Points[0].Y);
			// Camera 2 has no ROI, so its graph stays empty.
			Assert.Empty(Get<GraphView>(form, "graph2").Series[0].Points);

			// Limits the bead does not meet turn its sealers red.
			roi.ThresholdLower = 30;
			Call(form, "ProcessCurrent");
			// Raising the lower limit to 30 puts it above the measured 20 px, so the same pixel
			// turns red.
			Assert.Equal(Color.Red.ToArgb(), Pixel(view, 100, 15).ToArgb());
		}

		[Fact]
		public void AddStoresOnlyValidRois()
		{
			var form = Open(MakeModel("M", Timings));
			Key(form, Keys.Right);
			Drag(Get<AdvancedImageView>(form, "ivCam2"), MouseButtons.Left, new PointF(100, 10), new PointF(100, 90));

			Key(form, Keys.Control | Keys.A);
			// An ROI drawn only on a camera view, with no region on the model view, is refused and
			// nothing is stored.
			Assert.Equal(new[] { Global.Strings.Error_InvalidROI }, Dialogs);
			Assert.Empty(form.Model.ROIs);

			Drag(Get<AdvancedImageView>(form, "ivModel"), MouseButtons.Left, new PointF(100, 10), new PointF(100, 90));
			Get<Button>(form, "btAdd").PerformClick();
			var roi = form.Model.ROIs.Single();
			// The ROI keeps the shot's timing (index 1, T = 200) and the camera's zero-based index
			// (ivCam2 is 1).
			Assert.Equal(200, roi.Timing);
			Assert.Equal(1, roi.CameraIndex);
			Assert.Null(Get<ROIConfig>(form, "_crrROI"));
		}

		[Fact]
		public void RoiIsSelectedMovedAndResized()
		{
			var form = Open(MakeModel("M", Timings));
			for (int i = 0; i < 2; i++)
			{
				DrawRoi(form);
				Key(form, Keys.Control | Keys.A);
			}
			var roi = form.Model.ROIs[0];
			var cam = Get<AdvancedImageView>(form, "ivCam1");

			// The two ROIs overlap, so the middle click picks the first one.
			Mouse(cam, "OnMouseDown", MouseButtons.Middle, new PointF(100, 50));
			Assert.Same(roi, Get<FlatPropertyGrid>(form, "pgrid_ROI").SelectedObject);
			Assert.Same(roi.Detector, Get<FlatPropertyGrid>(form, "pgrid_Detector").SelectedObject);
			Mouse(cam, "OnMouseMove", MouseButtons.Middle, new PointF(110, 50));
			// Moving by 10 px shifts both axis ends, so each X goes from 100 to 110.
			Assert.Equal(110, roi.Region.P1.X, 0);
			Assert.Equal(110, roi.Region.P2.X, 0);

			Mouse(cam, "OnMouseWheel", MouseButtons.None, new PointF(110, 50), 120);
			// A fresh ROI is 80 wide, as the save test shows, so one wheel notch up (120) widens
			// it by 5 to 85.
			Assert.Equal(85, roi.Region.Width);

			// On the model view a middle click picks the ROI and jumps to its shot.
			Key(form, Keys.Right);
			Mouse(Get<AdvancedImageView>(form, "ivModel"), "OnMouseDown", MouseButtons.Middle, new PointF(100, 50));
			// Picking on the model view jumps back to shot 0, where the ROI was added, from shot
			// 1.
			Assert.Equal(0, Get<FlatComboBox>(form, "cbbImages").SelectedIndex);
			Assert.Same(roi, Get<ROIConfig>(form, "_selectedROI"));
			Mouse(Get<AdvancedImageView>(form, "ivModel"), "OnMouseWheel", MouseButtons.None, new PointF(100, 50), -120);
			Assert.Equal(9, roi.VizRegion.Width);

			// A selected ROI too short for one scan finds no sealer; the ROI after it is still plotted.
			roi.Detector.Step = 200;
			Call(form, "ProcessCurrent");
			// With step 200 the scan starts at along = 100, which is not below 80, so the first
			// ROI yields no sealer. The 8 points come from the second ROI.
			Assert.Equal(8, Get<GraphView>(form, "graph1").Series[0].Points.Count);
		}

		[Fact]
		public void AutoThresholdTakesMeasuredLengthsAndSettingsAreCached()
		{
			var form = Open(MakeModel("M", Timings, beadWidth1: 24));
			DrawRoi(form);
			var roi = Get<ROIConfig>(form, "_crrROI");

			// Both limits take the measured bead length of 24 px.
			Key(form, Keys.Control | Keys.T);
			Assert.Equal(24, roi.ThresholdLower);
			Assert.Equal(24, roi.ThresholdUpper);

			Key(form, Keys.Control | Keys.C);
			Assert.Equal(Global.Strings.Info_ROISettingCached, Dialogs.Last());
			Key(form, Keys.Escape);
			Assert.Null(Get<ROIConfig>(form, "_crrROI"));
			Drag(Get<AdvancedImageView>(form, "ivCam2"), MouseButtons.Left, new PointF(100, 10), new PointF(100, 90));
			// The cached setting is applied to the next ROI drawn, even one drawn on the other
			// camera.
			Assert.Equal(24, Get<ROIConfig>(form, "_crrROI").ThresholdUpper);
		}

		[Fact]
		public void RoisAreDeletedAfterConfirmationAndClearedWithPermission()
		{
			var form = Open(MakeModel("M", Timings));
			for (int i = 0; i < 3; i++)
			{
				DrawRoi(form);
				Key(form, Keys.Control | Keys.A);
			}
			Mouse(Get<AdvancedImageView>(form, "ivCam1"), "OnMouseDown", MouseButtons.Middle, new PointF(100, 50));

			Answers.Enqueue("No");
			// The delete is confirmed through a dialog, and "No" keeps all three ROIs.
			Key(form, Keys.Delete);
			Assert.Equal(3, form.Model.ROIs.Count);
			Answers.Enqueue("Yes");
			Get<Button>(form, "btRemove").PerformClick();
			Assert.Equal(2, form.Model.ROIs.Count);

			Answers.Enqueue("Yes");
			// Clearing takes two answers. "Cancel" on the second keeps both ROIs, and only "OK"
			// after "Yes" empties the list.
			Answers.Enqueue("Cancel");
			Get<Button>(form, "btClear").PerformClick();
			Assert.Equal(2, form.Model.ROIs.Count);
			Answers.Enqueue("Yes");
			Answers.Enqueue("OK");
			Get<Button>(form, "btClear").PerformClick();
			Assert.Empty(form.Model.ROIs);
		}

		[Fact]
		public void LoadedImageIsMeasured()
		{
			var form = Open(MakeModel("M", Timings, beadWidth1: 20));
			DrawRoi(form);
			var other = Path.Combine(Dir, "other.png");
			DrawShot(other, 4);

			Answers.Enqueue(other);
			Get<Button>(form, "btLoad1").PerformClick();

			// The loaded shot's 4-px bead makes the rate drop from the 1.0 measured on the 20-px
			// shot to 0.0.
			Assert.Equal(0.0, Get<ROIConfig>(form, "_crrROI").LengthRate);
		}

		[Fact]
		public void OkHandsTheTaughtRoisToTheModelAndSaveStoresThem()
		{
			var model = MakeModel("M", Timings);
			Directory.CreateDirectory(Global.SettingDir);
			// The model file is written before FormMain starts, so the main form has this model to
			// hand to the configurator.
			Json.WriteToFile(Global.ModelSettingFile, JsonUtils.ToJson(new[] { model }));
			var main = StartMain();
			// The btROI click returns only after the configurator closes; the saved ROI checked
			// below depends on that. For this reason the timer works the form from inside the
			// running message loop and stops once it has found the form.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				var form = Application.OpenForms.OfType<FormModelConfigurator>().FirstOrDefault(x => x.Visible);
				if (form == null)
					return;
				timer.Stop();
				DrawRoi(form);
				Key(form, Keys.Control | Keys.A);
				// An empty answer queue picks Cancel and a queued answer picks OK. The queued "OK"
				// also stays in the queue for any dialog that follows.
				Get<Button>(form, Answers.Count == 0 ? "btCancel" : "btOK").PerformClick();
			};

			timer.Start();
			Get<Button>(main, "btROI").PerformClick();
			// Cancelling leaves the model without the ROI that was taught.
			Assert.Empty(Global.Models[0].ROIs);

			Answers.Enqueue("OK");
			timer.Start();
			Get<Button>(main, "btROI").PerformClick();
			Get<Button>(main, "btSave").PerformClick();

			Assert.Equal("M", Global.Models[0].Name);
			var saved = JsonUtils.Read<ModelConfig[]>(Json.ReadFromFile(Global.ModelSettingFile)).Single().ROIs.Single();
			// The drag ran from y = 10 to y = 90, and the range allows for rounding between view
			// and image.
			Assert.InRange(saved.Region.Height, 79, 81);
			Assert.Equal(80, saved.Region.Width);
			Assert.Equal(10, saved.Detector.Step);
			Assert.True(saved.Detector.ShowSealerArea);
			// Reopening the configurator on the saved model still lists all three shots.
			Assert.Equal(new[] { "[0] T=0.000ms", "[1] T=200.000ms", "[2] T=400.000ms" }, Get<FlatComboBox>(Open(Global.Models[0]), "cbbImages").Items.Cast<string>());
		}
	}
}
