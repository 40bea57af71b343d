/*
 * Drives the main window's font toolbar and its Help menu. The font size and style controls read
 * the current font property through GetFontProperty and build a replacement. In device mode the
 * replacement is a PrinterFont wrapping a DeviceFont; otherwise it is a FontProp wrapping a
 * System.Drawing.Font. The new value is passed to UpdateFontProperty. Help items open pages or
 * local files through the shell, or launch an update check through rundll32. Dispose unhooks the
 * form from the idle event, the spooler, notifications and the clipboard chain.
 */
using System;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using DYMO.Controls;


namespace DYMO.RhinoPro
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private void tcbFontSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ToolStripComboBox comb = (ToolStripComboBox)sender;
			DynamicPropertyDescriptor fontProperty = GetFontProperty();
			if (fontProperty == null)
				return;

			// The parsed size is used only outside device mode; device mode converts the item text
			// separately through GetDevFontSizeFromString.
			float newFontSize;
			try
			{
				newFontSize = Convert.ToSingle(comb.SelectedItem);
			}
			catch
			{
				newFontSize = 0;
			}
			object val = fontProperty.GetValue(fontProperty.Owner);

			object newVal = null;
			if (_framework.LabelManager.IsDeviceMode)
			{
				DeviceFont font = ((PrinterFont)val).DeviceFont;
				// The sizes are compared as text, so a current size of 12 with "12" selected
				// leaves newVal null and skips the update.
				if (font.Size.ToString() != comb.SelectedItem.ToString())
				{
					DeviceFont devFont = new DeviceFont(font.Type,
						GetDevFontSizeFromString(comb.SelectedItem.ToString()),
						font.Style);
					newVal = new PrinterFont(devFont, _framework);
				}
			}
			else
			{
				// Keeps the existing name and style and replaces only the size.
				newVal = new FontProp(new System.Drawing.Font(((FontProp)val).Font.Name,
					newFontSize, ((FontProp)val).Font.Style));
			}

			// A null newVal means nothing changed, so UpdateFontProperty is not called.
			if (newVal != null)
				UpdateFontProperty(fontProperty, newVal);
		}

		/// <summary>
		/// ctrl.Checked decides whether the style flag is set or cleared. For example, with a
		/// current style of Italic (2), checking Bold (1) gives 3, and unchecking it gives 2 &amp;
		/// ~1 = 2.
		/// </summary>
		internal void ApplyFontStyleChange(ToolStripButton ctrl, System.Drawing.FontStyle style)
		{
			DynamicPropertyDescriptor fontProperty = GetFontProperty();
			if (fontProperty == null)
				return;

			object val = fontProperty.GetValue( fontProperty.Owner );
			object newVal = null;

			if (_framework.LabelManager.IsDeviceMode)
			{
				DeviceFont font = ((PrinterFont)val).DeviceFont;
				DeviceFont.FontStyle newStyle = font.Style;
				// Only Italic, Underline and Bold are mapped to DeviceFont flags; any other style
				// leaves newStyle as it was.
				if (style == FontStyle.Italic)
					newStyle = ctrl.Checked ? newStyle | DeviceFont.FontStyle.Italic 
						: newStyle & ~DeviceFont.FontStyle.Italic;

				if (style == FontStyle.Underline)
					newStyle = ctrl.Checked ? newStyle | DeviceFont.FontStyle.Underline 
						: newStyle & ~DeviceFont.FontStyle.Underline;

				if (style == FontStyle.Bold)
					newStyle = ctrl.Checked ? newStyle | DeviceFont.FontStyle.Bold 
						: newStyle & ~DeviceFont.FontStyle.Bold;

				DeviceFont devFont = new DeviceFont(font.Type,
					font.Size,
					newStyle);
				newVal = new PrinterFont(devFont, _framework);
			}
			else
			{
				FontStyle fs = (FontStyle)(ctrl.Checked
					? (int)((FontProp)val).Font.Style | (int)style
					: (int)((FontProp)val).Font.Style & ~(int)style);
				// System.Drawing.Font throws if the family cannot take the requested style. In
				// that case the old value is kept and passed on unchanged.
				try
				{
					newVal = new FontProp(new System.Drawing.Font(((FontProp)val).Font.Name,
						((FontProp)val).Font.Size, fs));
				}
				catch
				{
					newVal = val;
				}
			}

			if (newVal != null)
				UpdateFontProperty(fontProperty, newVal);
		}

		/// <summary>
		/// The three style buttons share ApplyFontStyleChange and differ only in the flag they
		/// pass.
		/// </summary>
		private void tbItalic_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyFontStyleChange( (ToolStripButton)sender, FontStyle.Italic );
		}

		private void tbBold_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyFontStyleChange( (ToolStripButton)sender, FontStyle.Bold );
		}

		private void tbUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			ApplyFontStyleChange( (ToolStripButton)sender, FontStyle.Underline );
		}

		private void tbUndo_Click(object sender, System.EventArgs e)
		{
			miEditUndo_Click(sender, e);
		}

		/// <summary>
		/// Builds the comma-joined argument list: check-frequency flag, name, version, ini URL,
		/// silent flag and UI culture LCID. For example, (App, 1.0, u, true, false) under an en-US
		/// UI gives "1,App,1.0,u,0,1033".
		/// </summary>
		private string PrepareParameters(string appName, string appVer, string iniUrl, bool ignoreCheckFrequency, bool silentMode)
		{
			string strIgnoreCheckFrequency = ignoreCheckFrequency ? "1" : "0";
			string strSilentMode = silentMode ? "1" : "0";
			return strIgnoreCheckFrequency + "," + appName + "," + appVer + "," + iniUrl + "," + strSilentMode
				+ "," + Thread.CurrentThread.CurrentUICulture.LCID;
		}

		private void StartSWUpdateDLL(string parameters)
		{
			// Starts rundll32 on the CheckForUpdate export and returns without waiting for it.
			Process.Start(new ProcessStartInfo("rundll32")
				{ Arguments = "DYMOSWUpdate.dll, CheckForUpdate " + parameters });
		}

		internal void StartDefaultBrowser(string target_url)
		{
			// Only the empty string is filtered here; a null value reaches Process.Start, and its
			// exception is swallowed below.
			if (target_url == string.Empty)
			{
				return;
			}
			try
			{
				Process.Start(target_url);
			}
			catch 
			{ 
				// Sonmething is wrong with shell associations, can't do anything here, would be annoying to display
				// this as an error.
			}
		}

		private void miHelpDYMOSite_Click(object sender, System.EventArgs e)
		{
			StartDefaultBrowser(DymoLinks.HomePage);
		}

		private void miHelpBuyLabels_Click(object sender, System.EventArgs e)
		{
			StartDefaultBrowser(DymoLinks.BuyLabelsPage);
		}

		private void miHelpCheckForUpdates_Click(object sender, System.EventArgs e)
		{
			FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			// A manual check ignores the check frequency and is not silent.
			string parameters = PrepareParameters(Application.ProductName, fvi.FileVersion, Strings.sUpdateIniUrl, true, false);
			StartSWUpdateDLL(parameters);
		}

		private void miHelpTechnicalSupport_Click(object sender, System.EventArgs e)
		{
			StartDefaultBrowser(DymoLinks.TechnicalSupportPage);
		}

		private void propertyTitleHelpButton_Click(object sender, System.EventArgs e)
		{
			RhinoHelp.Show(1023);
		}

		private void dataTitleHelpButton_Click(object sender, System.EventArgs e)
		{
			RhinoHelp.Show(1024);
		}

		private void MainForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// The MSDN Library says that to prevent this event propagate further, you need to set the Handled property
			// to true. However, if we don't do this call the Windows Help application is displayed twice.			
			hlpevent.Handled = true;			
			System.Windows.Forms.Help.ShowHelp(this, RhinoHelp.HelpFile);
		}

		internal void OnStartRegisteredApplication(string fileToOpen)
		{
			try
			{
				// Process.Start receives fileToOpen exactly as given, while the existence check
				// below resolves it against ApplicationPath.
				Process.Start(fileToOpen);
			}
			catch (Exception fileStartException)
			{
				string error = string.Empty;
				string fullPath = Path.Combine(Preferences.Instance.ApplicationPath, fileToOpen);
				// The error is chosen in order. If the file is missing, the message is "cannot
				// find" with the full path. If it is an existing PDF, the message is "no
				// registered application" with the extension, such as ".PDF". Otherwise the raw
				// exception message is shown.
				if (!File.Exists(fullPath))
				{
					error = string.Format(Strings.sFileLinkError_CannotFindFile, fullPath);					
				}
				else
				{
					string extension = Path.GetExtension(fileToOpen).ToUpper();
					if (extension == ".PDF")
					{
						error = string.Format(Strings.sFileLinkError_NoRegisteredApp, extension);
					}
					else
					{
						error = fileStartException.Message;
					}
				}
				MessageBoxHelper.ShowError(error);
			}
		}
		private void miHelpRhino6000UserGuide_Click(object sender, System.EventArgs e)
		{
			OnStartRegisteredApplication(FileLinks.R6000UserGuide);
		}

		private void miHelpReadme_Click(object sender, System.EventArgs e)
		{
			OnStartRegisteredApplication(FileLinks.ReadMe);
		}

		private void miHelpRhino6500UserGuide_Click(object sender, System.EventArgs e)
		{
			OnStartRegisteredApplication(FileLinks.R6500UserGuide);
		}

		protected override void Dispose( bool disposing )
		{
			// Application.Idle is static, so the form must detach its handler or it would stay
			// referenced.
			Application.Idle -= new EventHandler(OnIdle);

			if (_spoolerMonitor != null)
				_spoolerMonitor.Stop();

			NotificationManager.DefaultManager.RemoveObserver(this);
			// Removes this window from the clipboard viewer chain by handing its place to
			// _nextClipboardViewer. These cleanup steps run whatever the disposing flag; only
			// components depends on it.
			Win32.ChangeClipboardChain(this.Handle, _nextClipboardViewer);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
