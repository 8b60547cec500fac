/*
 * Lets the operator pick, edit, add and save models, teach a model's ROIs, open the result viewer,
 * and run inspection or sampling on the selected model's stored sample shots. The constructor
 * loads global settings, the database and the model list. Choosing a model puts that object in the
 * property grid, and each grid edit lists the models again. Inspect loads one sample per timing
 * and matches every ROI to a sample by timing. It then scores the detector's sealers against the
 * ROI's limits, tallies OK, NG and misses overall and per camera side, saves the result and shows
 * a summary line. TakeSample saves the loaded shots without scoring them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LotusAPI;
using LotusAPI.MV;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	/// <summary>
	/// Main window: the model list with the chosen model's settings, the ROI configurator, saving,
	/// the result viewer, and inspection and sampling on the chosen model's sample shots, which
	/// stand in for the cameras' frames.
	/// </summary>
	public class FormMain : Form
	{
		#region Components
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Null when nothing is selected; Inspect, TakeSample and the ROI button then do nothing.
		/// </summary>
		ModelConfig SelectedModel => cbbModels.SelectedItem as ModelConfig;
		/// <summary>
		/// Counts the inspections since start; each result takes the next number.
		/// </summary>
		int _seqNo = 0;
		#endregion

		#region Constructor
		/// <summary>
		/// Runs behind the splash window: settings, models and the database are loaded here.
		/// </summary>
		public FormMain()
		{
			// The controls must exist before UpdateModelList fills cbbModels.
			InitializeComponent();
			// A failure in any step skips the steps after it and is only logged, so the window
			// still opens, possibly with no models listed.
			try
			{
				Global.Init();
				DB.InitDB();
				UpdateModelList();
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Lists the models again, so edited names show, and keeps the chosen one.
		/// </summary>
		void UpdateModelList()
		{
			// Read before Clear, which drops the selection.
			var selected = SelectedModel;
			cbbModels.Items.Clear();
			cbbModels.Items.AddRange(Global.Models.ToArray());
			// With no earlier selection the first model is picked; with no models this sets null.
			cbbModels.SelectedItem = selected ?? Global.Models.FirstOrDefault();
		}

		/// <summary>
		/// One sample a timing, from the model's sample shots. Raw images are the shots as loaded;
		/// for inspection each sample also gets colour copies to draw on.
		/// </summary>
		List<Sample> LoadShots(ModelConfig model, bool withDrawImages)
		{
			model.LoadSamples();
			var samples = new List<Sample>();
			for (int i = 0; i < model.SampleCount; i++)
			{
				// Each entry of ImageFiless is indexed by shot, so raws holds shot i from every
				// entry, in ImageFiless order; Inspect indexes these lists by the ROI's
				// CameraIndex.
				var raws = model.ImageFiless.Select(x => Image.FromFile(x[i])).ToList();
				// Only inspection draws ROI outlines, so only it builds the converted copies;
				// sampling keeps the raw shots alone.
				samples.Add(withDrawImages ? new Sample(model.Timings[i], raws.Select(x => x.ToBGR()).ToList(), raws) : new Sample(model.Timings[i], raws));
			}
			return samples;
		}

		void Inspect()
		{
			try
			{
				var model = SelectedModel;
				if (model == null)
					return;
				var samples = LoadShots(model, true);
				// Numbers start at 1 in each run and only inspections take one, taken before any
				// ROI is scored.
				var result = new Result(model) { SeqNo = ++_seqNo };
				result.Samples.AddRange(samples);
				foreach (var roi in model.ROIs)
				{
					// Any camera index other than the LH one counts toward the RH tallies.
					bool lh = roi.CameraIndex == Global.LH_CameraIndex;
					// The first shot within MaxTimingError of the ROI's timing, as in SelectTiming;
					// none is a miss.
					var sample = samples.Find(x => Math.Abs(x.T - roi.Timing) < (int)Global.Setting.MaxTimingError);
					// A missed ROI is neither scored nor drawn.
					if (sample == null)
					{
						result.MissCount++;
						if (lh) result.LH_MissCount++; else result.RH_MissCount++;
						continue;
					}
					// Apply gets a single region, so [0] takes that region's sealers; detection
					// reads a grey copy of the raw shot, and the colour image goes in as the third
					// argument.
					var sealers = roi.Detector.Apply(sample.RawImages[roi.CameraIndex].ToGray(), new RectangleRegion[] { roi.Region }, sample.Images[roi.CameraIndex])[0];
					// A sealer is good when its length lies within the limits, as in ProcessROI.
					roi.LengthRate = (double)sealers.Count(x => x.Length >= roi.ThresholdLower && x.Length <= roi.ThresholdUpper) / sealers.Length;
					bool ok = roi.LengthRate * 100 >= roi.OKPercent;
					roi.Region.Draw(sample.Images[roi.CameraIndex], ok ? Global.Color_OK : Global.Color_NG);
					if (ok)
					{
						result.OKCount++;
						if (lh) result.LH_OKCount++; else result.RH_OKCount++;
					}
					else
					{
						result.NGCount++;
						if (lh) result.LH_NGCount++; else result.RH_NGCount++;
					}
				}
				// Saved once every ROI has been tallied.
				result.Save();
				lbResult.ForeColor = result.OK ? Global.Color_OK : Global.Color_NG;
				lbResult.Text = $"{(result.OK ? "OK" : "NG")}  OK {result.OKCount}  NG {result.NGCount}  MISS {result.MissCount}  {result.Coverage:0.0}%";
			}
			catch (Exception ex)
			{
				// A failure after numbering leaves that sequence number unused.
				Logger.Error(ex.Message);
				DialogUtils.ShowErrMsg(ex.Message);
			}
		}

		void TakeSample()
		{
			try
			{
				var model = SelectedModel;
				if (model == null)
					return;
				var samples = LoadShots(model, false);
				// No sequence number is set, so _seqNo is left as it is.
				var result = new Result(model);
				result.Samples.AddRange(samples);
				result.SaveSample();
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
				DialogUtils.ShowErrMsg(ex.Message);
			}
		}
		#endregion

		#region UI Logic
		/// <summary>
		/// The grid edits the model object itself, which is the same instance held in
		/// Global.Models, so changes apply at once.
		/// </summary>
		void cbbModels_SelectedIndexChanged(object sender, EventArgs e) => pgridModel.SelectedObject = SelectedModel;

		void pgridModel_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) => UpdateModelList();

		void btAdd_Click(object sender, EventArgs e)
		{
			try
			{
				var model = new ModelConfig();
				// The new model is listed and then selected, so its default settings show in the
				// grid.
				Global.Models.Add(model);
				UpdateModelList();
				cbbModels.SelectedItem = model;
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}

		void btROI_Click(object sender, EventArgs e)
		{
			try
			{
				var model = SelectedModel;
				if (model == null)
					return;
				// Hardware stays paused while the configurator dialog is open.
				Global.PauseHardware();
				// Only OK takes the taught ROIs; any other dialog result leaves the model
				// unchanged.
				using (var form = new FormModelConfigurator(model))
				{
					// The form edits a deep copy whose Name got a suffix, so only the taught ROIs are taken.
					if (form.ShowDialog(this) == DialogResult.OK)
						model.ROIs = form.Model.ROIs;
				}
				Global.ResumeHardware();
			}
			catch (Exception ex)
			{
				Logger.Error(ex.Message);
			}
		}

		void btSave_Click(object sender, EventArgs e) => Global.SaveModels();
		void btResults_Click(object sender, EventArgs e) => new FormResultViewer().Show(this);
		void btInspect_Click(object sender, EventArgs e) => Inspect();
		void btSample_Click(object sender, EventArgs e) => TakeSample();

		void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Answering no cancels the close, and Global.Terminate does not run.
			if (!DialogUtils.AskForConfirmation(Global.Strings.Ask_CloseConfirm))
			{
				e.Cancel = true;
				return;
			}
			Global.Terminate();
		}
		#endregion

		#region Form Designer
		/// <summary>
		/// The grid is added first, so it sits at the front of the z-order and is docked last: the
		/// top panel and the result label take their strips, and the grid fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.flatPanel1 = new Abeo.Controls.FlatPanel();
			this.flatLabel1 = new Abeo.Controls.FlatLabel();
			this.cbbModels = new Abeo.Controls.FlatComboBox();
			this.btAdd = new Abeo.Controls.FlatButton();
			this.btROI = new Abeo.Controls.FlatButton();
			this.btSave = new Abeo.Controls.FlatButton();
			this.btResults = new Abeo.Controls.FlatButton();
			this.btInspect = new Abeo.Controls.FlatButton();
			this.btSample = new Abeo.Controls.FlatButton();
			this.lbResult = new Abeo.Controls.FlatLabel();
			this.pgridModel = new Abeo.Controls.FlatPropertyGrid();
			this.flatPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flatPanel1
			// 
			this.flatPanel1.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.flatPanel1.Controls.Add(this.btSample);
			this.flatPanel1.Controls.Add(this.btInspect);
			this.flatPanel1.Controls.Add(this.btResults);
			this.flatPanel1.Controls.Add(this.btSave);
			this.flatPanel1.Controls.Add(this.btROI);
			this.flatPanel1.Controls.Add(this.btAdd);
			this.flatPanel1.Controls.Add(this.cbbModels);
			this.flatPanel1.Controls.Add(this.flatLabel1);
			this.flatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.flatPanel1.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.flatPanel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.flatPanel1.Name = "flatPanel1";
			this.flatPanel1.Padding = new System.Windows.Forms.Padding(3);
			this.flatPanel1.Size = new System.Drawing.Size(1024, 40);
			this.flatPanel1.TabIndex = 0;
			this.flatPanel1.Theme = null;
			// 
			// flatLabel1
			// 
			this.flatLabel1.BackColor = System.Drawing.Color.Transparent;
			this.flatLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.flatLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.flatLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.flatLabel1.ForeColor = System.Drawing.Color.FromArgb(98, 123, 131);
			this.flatLabel1.Name = "flatLabel1";
			this.flatLabel1.Size = new System.Drawing.Size(60, 34);
			this.flatLabel1.Text = "Model";
			this.flatLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.flatLabel1.Theme = null;
			// 
			// cbbModels
			// 
			this.cbbModels.BackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.cbbModels.BorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.cbbModels.ButtonBackColor = System.Drawing.Color.FromArgb(0, 55, 66);
			this.cbbModels.ButtonForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.cbbModels.Dock = System.Windows.Forms.DockStyle.Left;
			this.cbbModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbModels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbbModels.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.cbbModels.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.cbbModels.Name = "cbbModels";
			this.cbbModels.Size = new System.Drawing.Size(220, 29);
			this.cbbModels.TabIndex = 0;
			this.cbbModels.SelectedIndexChanged += new System.EventHandler(this.cbbModels_SelectedIndexChanged);
			// 
			// btAdd
			// 
			this.btAdd.BackColor = System.Drawing.Color.Transparent;
			this.btAdd.Dock = System.Windows.Forms.DockStyle.Left;
			this.btAdd.FlatAppearance.BorderSize = 0;
			this.btAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.btAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAdd.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btAdd.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.btAdd.Margin = new System.Windows.Forms.Padding(0);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(110, 34);
			this.btAdd.TabIndex = 1;
			this.btAdd.Text = "Add";
			this.btAdd.Theme = null;
			this.btAdd.UseVisualStyleBackColor = false;
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btROI
			// 
			this.btROI.BackColor = System.Drawing.Color.Transparent;
			this.btROI.Dock = System.Windows.Forms.DockStyle.Left;
			this.btROI.FlatAppearance.BorderSize = 0;
			this.btROI.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.btROI.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.btROI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btROI.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btROI.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.btROI.Margin = new System.Windows.Forms.Padding(0);
			this.btROI.Name = "btROI";
			this.btROI.Size = new System.Drawing.Size(110, 34);
			this.btROI.TabIndex = 2;
			this.btROI.Text = "ROI";
			this.btROI.Theme = null;
			this.btROI.UseVisualStyleBackColor = false;
			this.btROI.Click += new System.EventHandler(this.btROI_Click);
			// 
			// btSave
			// 
			this.btSave.BackColor = System.Drawing.Color.Transparent;
			this.btSave.Dock = System.Windows.Forms.DockStyle.Left;
			this.btSave.FlatAppearance.BorderSize = 0;
			this.btSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.btSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.btSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btSave.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btSave.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.btSave.Margin = new System.Windows.Forms.Padding(0);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(110, 34);
			this.btSave.TabIndex = 3;
			this.btSave.Text = "Save";
			this.btSave.Theme = null;
			this.btSave.UseVisualStyleBackColor = false;
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// btResults
			// 
			this.btResults.BackColor = System.Drawing.Color.Transparent;
			this.btResults.Dock = System.Windows.Forms.DockStyle.Left;
			this.btResults.FlatAppearance.BorderSize = 0;
			this.btResults.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.btResults.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.btResults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btResults.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btResults.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.btResults.Margin = new System.Windows.Forms.Padding(0);
			this.btResults.Name = "btResults";
			this.btResults.Size = new System.Drawing.Size(110, 34);
			this.btResults.TabIndex = 4;
			this.btResults.Text = "Results";
			this.btResults.Theme = null;
			this.btResults.UseVisualStyleBackColor = false;
			this.btResults.Click += new System.EventHandler(this.btResults_Click);
			// 
			// btInspect
			// 
			this.btInspect.BackColor = System.Drawing.Color.Transparent;
			this.btInspect.Dock = System.Windows.Forms.DockStyle.Left;
			this.btInspect.FlatAppearance.BorderSize = 0;
			this.btInspect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.btInspect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.btInspect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btInspect.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btInspect.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.btInspect.Margin = new System.Windows.Forms.Padding(0);
			this.btInspect.Name = "btInspect";
			this.btInspect.Size = new System.Drawing.Size(110, 34);
			this.btInspect.TabIndex = 5;
			this.btInspect.Text = "Inspect";
			this.btInspect.Theme = null;
			this.btInspect.UseVisualStyleBackColor = false;
			this.btInspect.Click += new System.EventHandler(this.btInspect_Click);
			// 
			// btSample
			// 
			this.btSample.BackColor = System.Drawing.Color.Transparent;
			this.btSample.Dock = System.Windows.Forms.DockStyle.Left;
			this.btSample.FlatAppearance.BorderSize = 0;
			this.btSample.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.btSample.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.btSample.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btSample.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.btSample.ForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.btSample.Margin = new System.Windows.Forms.Padding(0);
			this.btSample.Name = "btSample";
			this.btSample.Size = new System.Drawing.Size(110, 34);
			this.btSample.TabIndex = 6;
			this.btSample.Text = "Sample";
			this.btSample.Theme = null;
			this.btSample.UseVisualStyleBackColor = false;
			this.btSample.Click += new System.EventHandler(this.btSample_Click);
			// 
			// lbResult
			// 
			this.lbResult.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.lbResult.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbResult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbResult.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
			this.lbResult.ForeColor = System.Drawing.Color.FromArgb(0, 141, 212);
			this.lbResult.Name = "lbResult";
			this.lbResult.Size = new System.Drawing.Size(1024, 48);
			this.lbResult.Text = "-";
			this.lbResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbResult.Theme = null;
			// 
			// pgridModel
			// 
			this.pgridModel.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.pgridModel.CategoryForeColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.pgridModel.CategorySplitterColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.pgridModel.CommandsActiveLinkColor = System.Drawing.Color.FromArgb(229, 59, 39);
			this.pgridModel.CommandsBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.pgridModel.CommandsForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.pgridModel.CommandsLinkColor = System.Drawing.Color.FromArgb(0, 142, 212);
			this.pgridModel.DisabledItemForeColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.pgridModel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgridModel.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.pgridModel.HelpBackColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.pgridModel.HelpBorderColor = System.Drawing.Color.FromArgb(0, 44, 55);
			this.pgridModel.HelpForeColor = System.Drawing.Color.FromArgb(145, 161, 161);
			this.pgridModel.LineColor = System.Drawing.Color.FromArgb(0, 54, 66);
			this.pgridModel.Name = "pgridModel";
			this.pgridModel.SelectedItemWithFocusBackColor = System.Drawing.Color.FromArgb(85, 110, 118);
			this.pgridModel.SelectedItemWithFocusForeColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.pgridModel.TabIndex = 1;
			this.pgridModel.ToolbarVisible = false;
			this.pgridModel.ViewBackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.pgridModel.ViewBorderColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.pgridModel.ViewForeColor = System.Drawing.Color.FromArgb(239, 231, 212);
			this.pgridModel.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgridModel_PropertyValueChanged);
			// 
			// FormMain
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(0, 33, 44);
			this.ClientSize = new System.Drawing.Size(1024, 768);
			this.Controls.Add(this.pgridModel);
			this.Controls.Add(this.lbResult);
			this.Controls.Add(this.flatPanel1);
			this.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.flatPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private Abeo.Controls.FlatPanel flatPanel1;
		private Abeo.Controls.FlatLabel flatLabel1;
		private Abeo.Controls.FlatComboBox cbbModels;
		private Abeo.Controls.FlatButton btAdd;
		private Abeo.Controls.FlatButton btROI;
		private Abeo.Controls.FlatButton btSave;
		private Abeo.Controls.FlatButton btResults;
		private Abeo.Controls.FlatButton btInspect;
		private Abeo.Controls.FlatButton btSample;
		private Abeo.Controls.FlatLabel lbResult;
		private Abeo.Controls.FlatPropertyGrid pgridModel;
	}
}
