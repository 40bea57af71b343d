using System.Drawing;
using System.Windows.Forms;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// The program's name, version and credits.
	/// </summary>
	public class AboutRhinoForm : Form
	{
		public AboutRhinoForm()
		{
			Text = Strings.sAboutRhinoPro;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 260);

			PictureBox logo = new PictureBox { Image = Resource.RhinoLogoSmall, Location = new Point(12, 12), Size = new Size(96, 32), SizeMode = PictureBoxSizeMode.Zoom };
			Label name = new Label { Text = Application.ProductName, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Location = new Point(120, 12), Size = new Size(248, 24) };
			Label version = new Label { Text = string.Format(Strings.sVersion, Application.ProductVersion), Location = new Point(120, 40), Size = new Size(248, 20) };
			GroupBox credits = new GroupBox { Text = Strings.sCreditsTitle, Location = new Point(12, 70), Size = new Size(356, 142) };
			credits.Controls.Add(new Label { Text = Strings.sCredits, Location = new Point(10, 20), Size = new Size(336, 112) });
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(293, 224), Size = new Size(75, 25) };
			Controls.AddRange(new Control[] { logo, name, version, credits, ok });
			AcceptButton = CancelButton = ok;
		}
	}
}
