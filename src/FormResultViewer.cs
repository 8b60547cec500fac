/*
 * Empty fixed-size tool window with a dark background, centered on screen; the constructor only
 * applies the designer settings below.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LotusAPI;
using LotusAPI.Controls;
using LotusAPI.HW;
using LotusAPI.Data;
using LotusAPI.MV;
using LotusAPI.Settings;
using LotusAPI.Controls.Editors;
using LotusAPI.Controls.Viewers;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	public class FormResultViewer : Form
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

		#region Constructor
		public FormResultViewer()
		{
			InitializeComponent();
		}
		#endregion

		#region Form Designer
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResultViewer));
			this.SuspendLayout();
			// 
			// FormResultViewer
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(0, 22, 33);
			this.ClientSize = new System.Drawing.Size(1344, 1027);
			this.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "FormResultViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormResultViewer";
			ResumeLayout(false);
		}
		#endregion
	}
}
