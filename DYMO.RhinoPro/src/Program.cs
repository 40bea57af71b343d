using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DYMO.Controls;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	static class Program
	{
		/// <summary>
		/// Starts the main window; the first argument is a label file to open.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			CultureInfo culture = new CultureInfo(Preferences.Instance.LoadCurrentCulture());
			// Mono's Application.CurrentCulture is the UI culture: keep the machine's region
			// (en-US, LCID 1033) when it speaks the chosen language.
			if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == culture.Name)
				culture = CultureInfo.CurrentCulture;
			Thread.CurrentThread.CurrentUICulture = culture;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += ApplicationThreadExceptionHandler.OnThreadException;
			try
			{
				MainForm form = new MainForm();
				if (args.Length > 0)
					form.CommandFileName = args[0];
				// The cell editor finds the main window through this slot.
				ApplicationContext context = new ApplicationContext(form);
				Thread.SetData(Thread.GetNamedDataSlot("AppContext"), context);
				Application.Run(context);
			}
			catch (NoPrintersException)
			{
				MessageBoxHelper.ShowError(Strings.NoPrintersInstalled);
			}
		}
	}
}
