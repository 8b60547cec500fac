// Stand-in for the maker's Abeo.Controls.Dialogs (no registry serves it): a plain splash window.
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Abeo.Controls.Dialogs
{
	public static class SplashWindow
	{
		/// <summary>
		/// Shows a plain window with the title while the form is created, for at least ms
		/// milliseconds, then closes it and returns the form.
		/// </summary>
		public static T CreateForm_<T>(Form owner, string title, bool topMost, int ms) where T : Form, new()
		{
			var watch = Stopwatch.StartNew();
			using (var splash = new Form
			{
				Text = title,
				FormBorderStyle = FormBorderStyle.FixedToolWindow,
				StartPosition = FormStartPosition.CenterScreen,
				ClientSize = new Size(480, 160),
				BackColor = Color.FromArgb(0, 22, 33),
				TopMost = topMost,
			})
			{
				splash.Controls.Add(new Label
				{
					Text = title,
					Dock = DockStyle.Fill,
					TextAlign = ContentAlignment.MiddleCenter,
					Font = new Font("Segoe UI", 14F),
					ForeColor = Color.FromArgb(239, 231, 212),
				});
				splash.Show(owner);
				Application.DoEvents();
				var form = new T();
				while (watch.ElapsedMilliseconds < ms)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				splash.Close();
				return form;
			}
		}
	}
}
