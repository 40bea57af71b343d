using System.IO;
using System.Windows.Forms;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// The program's help file, next to the program.
	/// </summary>
	public static class RhinoHelp
	{
		public static string HelpFile
		{
			get { return Path.Combine(Application.StartupPath, "Rhino.chm"); }
		}

		public static void Show(int topicId)
		{
			Help.ShowHelp(null, HelpFile, HelpNavigator.TopicId, topicId.ToString());
		}
	}

	/// <summary>
	/// The documents installed with the program, relative to its folder.
	/// </summary>
	public static class FileLinks
	{
		public const string ReadMe = "ReadMe.txt";
		public const string R6000UserGuide = "R6000UserGuide.pdf";
		public const string R6500UserGuide = "R6500UserGuide.pdf";
	}

	/// <summary>
	/// The start-up splash; the program shows none, so there is nothing to hide.
	/// </summary>
	public static class SplashScreenForm
	{
		public static void HideSplash()
		{
		}
	}
}
