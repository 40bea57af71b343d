// Stand-in for the outside product-registration library, which can't be had here. Registration
// guards nothing in the program: at start nothing is asked, and Register says that it is not
// available.
using System.Windows.Forms;

namespace DYMO.RhinoPro
{
	public static class EReg
	{
		/// <summary>
		/// At start, the library would remind an unregistered user to register.
		/// </summary>
		public static void Startup(int hwnd, string product)
		{
		}

		public static void RegisterNow(int hwnd, string product)
		{
			MessageBox.Show("Product registration is not available in this build.", product, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
