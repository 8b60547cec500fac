/*
 * Entry point: refuses to start a second instance, sets up visual styles and the registry
 * application name, then runs FormMain created through a splash window.
 */
using System;
using System.Windows.Forms;

using LotusAPI;
using LotusAPI.Data.Database.MSSQL;
using LotusAPI.Utils;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	static class Program
	{
		/// <summary>
		/// 해당 응용 프로그램의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				if (ThreadUtils.IsAppRunning())
				{
					DialogUtils.ShowErrMsg("App is running!");
					return;
				}
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Registry.SetApplicationName(@"WELDEFEN\App\FixedCamSealerInspection");
				var mainForm = Abeo.Controls.Dialogs.SplashWindow.CreateForm_<FormMain>(null, "WELDEFEN.App.FixedCamSealerInspection", true, 2000);
				Application.Run(mainForm);
			}
			catch (Exception ex)
			{
				// Any startup exception is shown with its stack trace instead of ending silently.
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "ERROR");
			}
		}
	}
}
