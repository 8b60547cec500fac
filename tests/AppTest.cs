using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LotusAPI;
using Mono.Data.Sqlite;
using Xunit;
using WELDEFEN.App.FixedCamSealerInspection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Each test starts the program's parts in a new empty folder, answers its dialogs from a queue
	/// (an empty queue answers "") and records what they said.
	/// </summary>
	public abstract class AppTest : IDisposable
	{
		protected readonly string Dir;
		protected readonly Queue<string> Answers = new Queue<string>();
		protected readonly List<string> Dialogs = new List<string>();
		readonly string _oldDir = Directory.GetCurrentDirectory();

		protected AppTest()
		{
			Dir = Path.Combine(Path.GetTempPath(), "apptest_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			Directory.SetCurrentDirectory(Dir);
			DialogUtils.TestAnswer = text =>
			{
				Dialogs.Add(text);
				return Answers.Count > 0 ? Answers.Dequeue() : "";
			};
			Global.Models.Clear();
			Global.Setting.ResultDir.Value = Path.Combine(Dir, "Results");
		}

		public void Dispose()
		{
			foreach (var form in Application.OpenForms.Cast<Form>().ToList())
				form.Dispose();
			DialogUtils.TestAnswer = null;
			Directory.SetCurrentDirectory(_oldDir);
		}

		protected static T Get<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		protected static object Call(object obj, string name, params object[] args) => obj.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);

		/// <summary>
		/// A 200x100 dark shot with a bright vertical bead of the given width starting at x = 90.
		/// </summary>
		protected static void DrawShot(string path, int beadWidth)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var bmp = new Bitmap(200, 100))
			using (var g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.FromArgb(20, 20, 20));
				g.FillRectangle(Brushes.White, 90, 0, beadWidth, 100);
				bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		/// <summary>
		/// A model whose sample folder holds timing.json and one shot per timing in Camera1 (bead
		/// width beadWidth1) and Camera2 (beadWidth2), and whose model image is a shot too.
		/// </summary>
		protected ModelConfig MakeModel(string name, double[] timings, int beadWidth1 = 20, int beadWidth2 = 20)
		{
			var sampleDir = Path.Combine(Dir, name);
			Directory.CreateDirectory(sampleDir);
			File.WriteAllText(Path.Combine(sampleDir, "timing.json"), "[" + string.Join(", ", timings) + "]");
			for (int i = 0; i < timings.Length; i++)
			{
				DrawShot(Path.Combine(sampleDir, "Camera1", $"{i:0000}.png"), beadWidth1);
				DrawShot(Path.Combine(sampleDir, "Camera2", $"{i:0000}.png"), beadWidth2);
			}
			DrawShot(Path.Combine(sampleDir, "model.png"), 20);
			return new ModelConfig { Name = name, Text = name, SampleDir = sampleDir, ModelImageFile = Path.Combine(sampleDir, "model.png") };
		}

		protected FormMain StartMain()
		{
			var form = new FormMain();
			form.Show();
			return form;
		}

		protected List<object[]> QueryResults(string sql)
		{
			using (var conn = new SqliteConnection("Data Source=" + Path.Combine(Dir, Global.SettingDir, "database.db")))
			{
				conn.Open();
				using (var cmd = new SqliteCommand(sql, conn))
				using (var reader = cmd.ExecuteReader())
				{
					var rows = new List<object[]>();
					while (reader.Read())
					{
						var row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
					return rows;
				}
			}
		}
	}
}
