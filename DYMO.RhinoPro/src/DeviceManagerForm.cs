/*
 * Shows and edits what a connected printer holds (labels, symbols and library entries) next to the
 * matching sets on the PC, one tab per kind. The constructor builds a DeviceManager and hands it
 * OnProgress as its progress callback. When the form is first shown, it runs PerformUpload and
 * then fills every list from the device manager, the PC label folder and the framework's managers.
 * Each edit (add, delete, move, sort or transfer) is applied through the device manager, and the
 * affected views and button states are then rebuilt. The Download button runs PerformDownload but
 * is refused while validation errors exist. Four flags (_uploading, _uploadingCancelled,
 * _downloading and _suspending) coordinate Escape, closing and power-suspend messages with the
 * progress callback during long transfers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel ;
using System.Drawing.Imaging;
using System.IO ;
using System.Text ;
using System.Data ;
using System.Drawing;
using System.Windows.Forms ;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using SymbolFont = DYMO.RhinoPro.SDK.Symbol;
using Tools = DYMO.Common.Tools;

namespace DYMO.RhinoPro
{
	public partial class DeviceManagerForm : Form
	{
		/// <summary>
		/// Chooses the PC label folder. A folder already set through CurrentLabelFolder (ShowForm
		/// sets one) is kept. Otherwise the last-used home folder preference is used, and if that
		/// is empty the user's Personal folder.
		/// </summary>
		private void DeviceManagerForm_Load(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this._currentLabelFolder))
			{
				this._currentLabelFolder = Preferences.Instance.LastUsedHomeFolder;
			}
			if (this._currentLabelFolder == string.Empty)
			{
				this._currentLabelFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			// The validation-error pane starts hidden; UpdateValidationErrors opens it only when
			// errors exist.
			this.splitContainerLabels.Panel2Collapsed = true;
			this.SetupRenderer();
		}

		/// <summary>
		/// Rebuilds the printer label list from GetLabels. A label whose PCFileName equals the
		/// FileName of any cached validation error gets image 2 of imageList1; every other label
		/// gets -1, meaning no icon. Labels with an empty PCFileName are never matched, so
		/// _validationErrors must be refreshed before this runs.
		/// </summary>
		private void UpdatePrinterLabelsView()
		{
			this.lvPrinterLabels.BeginUpdate();
			try
			{
				// EndUpdate sits in finally so the list is not left frozen if GetLabels throws.
				this.lvPrinterLabels.Items.Clear();

				foreach (DeviceManager.LabelFileTransitInfo label in this._deviceManager.GetLabels())
				{
					int imageIndex = -1;
					if (label.PCFileName != "")
					{
						foreach (ValidationError validationError in this._validationErrors)
						{
							if (label.PCFileName == validationError.FileName)
							{
								imageIndex = 2;
								break;
							}
						}
					}

					this.lvPrinterLabels.Items.Add(label.Name, imageIndex);
				}
			}
			finally
			{
				this.lvPrinterLabels.EndUpdate();
			}
		}

        /// <summary>
        /// Applies the application toolbar renderer to the tool strips
        /// </summary>
        private void SetupRenderer()
        {
            // One renderer instance is shared by all six tool strips through the chained
            // assignment below.
            ToolStripRenderer renderer = RhinoUtils.GetToolbarRenderer();

            this.toolbarPrinterLabels.Renderer =
            this.toolbarPCLabels.Renderer =

            this.toolbarPrinterSymbols.Renderer =
            this.toolbarPCSymbols.Renderer =

            this.toolbarPrinterLibrary.Renderer =
            this.toolbarPCLibrary.Renderer=
            renderer;
        }

		/// <summary>
		/// Runs once the form is visible, so the progress bar can be seen during the initial
		/// PerformUpload. The form is disabled and DoEvents paints it before the blocking call
		/// begins. The application thread exception handler is put into its ThrowException mode for
		/// the upload, and the previous mode is restored in finally whichever way the upload ends.
		/// </summary>
		private void DeviceManagerForm_Shown(object sender, EventArgs e)
		{
			this.UseWaitCursor = true;
			this.progressBar.Value = 0;
			this.progressBar.Visible = true;
			this.EnableForm(false);
			Application.DoEvents();

			DYMO.Controls.ApplicationThreadExceptionHandler.HandlerMode oldExceptionMode = 
				DYMO.Controls.ApplicationThreadExceptionHandler.Mode;
			DYMO.Controls.ApplicationThreadExceptionHandler.Mode = DYMO.Controls.ApplicationThreadExceptionHandler.HandlerMode.ThrowException;

			// These flags are read by OnProgress, FormClosing, the form's KeyDown and WndProc.
			// Setting _uploadingCancelled while _uploading is true makes the next progress
			// callback report cancellation.
			this._uploading = true;
			this._uploadingCancelled = false;
			try
			{
				this._deviceManager.PerformUpload(true);
				// A cancelled upload (Escape, closing the window or a suspend) closes the form
				// without filling any views.
				if (this._uploadingCancelled)
				{
					this.Close();
					return;
				}
			}
			catch (Exception ex)
			{
				// On failure the error is shown and the form closes, because the views would have
				// nothing valid to show.
				this.HandleException(ex);
				this.Close();
				return;
			}
			finally
			{
				// Cleared in finally so that later Escape presses or closes are no longer treated
				// as cancelling an upload.
				this._uploading = false;

				DYMO.Controls.ApplicationThreadExceptionHandler.Mode = oldExceptionMode;
			}
			this.progressBar.Visible = false;
			this.UseWaitCursor = false;
			this.EnableForm(true);
			this.lvPCLabels.Focus();


			// Validation errors are loaded first because UpdatePrinterLabelsView uses
			// _validationErrors to choose its error icons.
			this.UpdateValidationErrors();
			this.UpdatePCLabelCaption();
			this.UpdatePCLabelsView();
			this.UpdatePrinterLabelsView();
			this.UpdateLabelTabControls();

			this.UpdatePrinterSymbolsView();
			this.UpdatePCSymbolsView();
			this.UpdateSymbolsTabControls();

			this.UpdatePrinterLibraryView();
			this.UpdatePCLibraryView();
			this.UpdateLibraryTabControls();

			this.UpdateControls();
		}

		/// <summary>
		/// Disables only the tab control and the three bottom buttons. The window's close box stays
		/// usable, which is how closing during an upload reaches FormClosing and sets the cancel
		/// flag.
		/// </summary>
		private void EnableForm(bool enabled)
		{
			this.tabControl.Enabled = enabled;
			this.bnDownload.Enabled = enabled;
			this.bnClose.Enabled = enabled;
			this.bnHelp.Enabled = enabled;
		}

		/// <summary>
		/// The PC side shows the symbol manager's UserSymbols values; the printer side (next
		/// method) shows GetSymbols.
		/// </summary>
		private void UpdatePCSymbolsView()
		{
			UpdateSymbolsView(
				this.lvPCSymbols, this.imageListPCSymbols, 
				this._deviceManager.SymbolManager.UserSymbols.Values);
		}

		private void UpdatePrinterSymbolsView()
		{
			UpdateSymbolsView(
				this.lvPrinterSymbols, this.imageListPrinterSymbols, 
				this._deviceManager.GetSymbols());
		}

		/// <summary>
		/// Clears the list and its image list together and adds one image per symbol in loop order,
		/// so image index i always belongs to item i. Item text is TableIndex -
		/// FirstUserDefinedIndex + 1, numbering user slots from 1: with FirstUserDefinedIndex 200,
		/// TableIndex 204 shows as "5". Tag keeps the raw TableIndex, which the delete and transfer
		/// handlers read back.
		/// </summary>
		private void UpdateSymbolsView(ListView listView, ImageList imageList, IEnumerable<SymbolFont> symbols)
		{
			listView.BeginUpdate();
			try
			{
				listView.Items.Clear();
				imageList.Images.Clear();
				int i = 0;
				foreach (SymbolFont symbol in symbols)
				{
					this.AddSymbolToImageList(symbol, imageList);

					// i++ tracks the image just added by AddSymbolToImageList, keeping item and
					// image indices aligned.
					ListViewItem listViewItem = new ListViewItem((symbol.TableIndex - SymbolManager.FirstUserDefinedIndex + 1).ToString(), i++);
					listViewItem.Tag = symbol.TableIndex;
					listView.Items.Add(listViewItem);
				}
			}
			finally
			{
				listView.EndUpdate();
			}

		}

		/// <summary>
		/// Draws one tile of the image list's ImageSize and appends it. The background is filled
		/// with the Window color, which the designer sets as both symbol image lists'
		/// TransparentColor, so the fill shows as transparent. Bitmap symbols are scaled and
		/// centered. Glyph symbols are drawn from their font at the largest point size, counted
		/// down from 128, whose measured box fits the tile.
		/// </summary>
		private void AddSymbolToImageList(SymbolFont symbol, ImageList imageList)
		{
			Bitmap bitmap = new Bitmap(
				imageList.ImageSize.Width, imageList.ImageSize.Height, PixelFormat.Format32bppRgb);
			using (Graphics gr = Graphics.FromImage(bitmap))
			{
				using (Brush backgroundBrush = new SolidBrush(
					Color.FromKnownColor(KnownColor.Window)))
				{
					gr.FillRectangle(backgroundBrush, 0, 0, bitmap.Width, bitmap.Height);
				}
				if (symbol.Image != null)
				{
					// Centering example: a 32-wide tile and a scaled image 20 wide give x = (32 -
					// 20) / 2 = 6.
					Image image = Tools.ScaleImage(symbol.Image, bitmap.Size);
					// Nearest-neighbor keeps small bitmap symbols sharp instead of blurring them
					// when drawn.
					gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					gr.DrawImage(image, (bitmap.Width - image.Width)/2, 
						(bitmap.Height - image.Height)/2, image.Width, image.Height);
				}
				else
				{
					string s = symbol.Char.ToString();
					float pointSize = 128;
					SizeF size = new SizeF(0, 0);
					StringFormat format = StringFormat.GenericTypographic;
					// NoWrap and NoClip make MeasureString return the single-line extent of the
					// glyph, which the fit test compares against the tile.
					format.FormatFlags = StringFormatFlags.NoWrap|StringFormatFlags.NoClip;
					// Tries 128 pt, then 127, 126 and so on. The loop breaks at the first size
					// whose width and height both fit, leaving pointSize and size at that value.
					for (; pointSize > 0; pointSize--)
					{
						using (Font font = new Font(symbol.FontFamily, pointSize, Tools.GetFirstAvailableFontStyle(symbol.FontFamily)))
						{
							size = gr.MeasureString(s, font, new PointF(0, 0), format);
							if (size.Width <= bitmap.Width && size.Height <= bitmap.Height) break;
						}
					}

					// A fresh font is built at the chosen size because the one used for measuring
					// was disposed inside the loop.
					using (Font font = new Font(symbol.FontFamily, pointSize, Tools.GetFirstAvailableFontStyle(symbol.FontFamily)))
					{
						gr.DrawString(s.ToString(), font, Brushes.Black, 
							new PointF((bitmap.Width - size.Width)/2, (bitmap.Height - size.Height)/2), format);
					}
				}
			}
			// The order of these Add calls is what UpdateSymbolsView relies on for image indices.
			imageList.Images.Add(bitmap);
		}

		/// <summary>
		/// Transfer buttons need a selection on their source side. Delete-all needs any printer
		/// symbol, and single delete needs a selection.
		/// </summary>
		private void UpdateSymbolsTabControls()
		{
			this.bnTransferSymbolsToPrinter.Enabled = this.lvPCSymbols.SelectedIndices.Count > 0;
			this.bnTransferSymbolsToPC.Enabled = this.lvPrinterSymbols.SelectedIndices.Count > 0;
			this.bnDeletePrinterSymbolsAll.Enabled = this.lvPrinterSymbols.Items.Count > 0;
			this.bnDeletePrinterSymbol.Enabled = this.lvPrinterSymbols.SelectedIndices.Count > 0;
			
			UpdateControls();
		}

		private void tshLabels_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// A cancelled dialog leaves the folder unchanged. A chosen folder is stored in the
		/// LastUsedDeviceManagerPCLabelsFolder preference, which ShowForm reads the next time the
		/// form opens.
		/// </summary>
		private void bnChangeLabelFolder_Click(object sender, EventArgs e)
		{
			this.folderBrowserDialog.SelectedPath = this._currentLabelFolder;

			if (this.folderBrowserDialog.ShowDialog() != DialogResult.OK) return;
			this._currentLabelFolder = this.folderBrowserDialog.SelectedPath;

			Preferences.Instance.LastUsedDeviceManagerPCLabelsFolder = this.CurrentLabelFolder;
			this.UpdatePCLabelCaption();
			this.UpdatePCLabelsView();
			this.UpdateLabelTabControls();
		}

		/// <summary>
		/// The caption label uses AutoEllipsis, so the tooltip carries the full folder path when
		/// the text is cut.
		/// </summary>
		private void UpdatePCLabelCaption()
		{
			this.llPCLabels.Text = string.Format(Strings.DeviceManager_PCLabelsFolder, 
				this._currentLabelFolder);

			this.toolTip1.SetToolTip(this.llPCLabels, this._currentLabelFolder);
		}

		/// <summary>
		/// Lists the *.rhino files in the current folder, showing each one's name without its
		/// extension. bnTransferLabelsToPrinter_Click rebuilds the path from this name.
		/// </summary>
		private void UpdatePCLabelsView()
		{
			this.lvPCLabels.BeginUpdate();
			try
			{
				this.lvPCLabels.Items.Clear();
				foreach (string fileName in Directory.GetFiles(this._currentLabelFolder, "*.rhino"))
				{
					this.lvPCLabels.Items.Add(this.GetLabelName(fileName));
				}
			}
			finally
			{
				this.lvPCLabels.EndUpdate();
			}
		}

		/// <summary>
		/// Move Up needs exactly one selected item that is not first; Move Down needs exactly one
		/// that is not last. With three items and index 2 selected, only Up is enabled. The move
		/// handlers depend on these guards for valid indices.
		/// </summary>
		private void UpdateLabelTabControls()
		{
			this.bnTransferLabelsToPrinter.Enabled = lvPCLabels.SelectedIndices.Count > 0;
			this.bnTransferLabelsToPC.Enabled = lvPrinterLabels.SelectedIndices.Count > 0;
			this.bnDeleteAllPrinterLabels.Enabled = lvPrinterLabels.Items.Count > 0;
			this.bnDeletePrinterLabel.Enabled = lvPrinterLabels.SelectedIndices.Count > 0;
			bnMovePrinterLabelUp.Enabled = lvPrinterLabels.SelectedIndices.Count == 1 && 
				lvPrinterLabels.SelectedIndices[0] > 0;
			bnMovePrinterLabelDown.Enabled = lvPrinterLabels.SelectedIndices.Count == 1 && 
				lvPrinterLabels.SelectedIndices[0] < lvPrinterLabels.Items.Count - 1;

			UpdateControls();
		}

		private void lwPCLabels_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateLabelTabControls();
		}

		/// <summary>
		/// Validation errors are refreshed before the list so icons for deleted labels disappear.
		/// The shared tab-control update also re-enables the Download button through
		/// UpdateControls.
		/// </summary>
		private void bnDeletePrinterLabel_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedPrinterLabels();
			this.UpdateValidationErrors();
			this.UpdatePrinterLabelsView();
			this.UpdateLabelTabControls();
		}
		/// <summary>
		/// Item text is the label name as returned by GetLabels, which is what DeleteLabels
		/// receives.
		/// </summary>
		private void DeleteSelectedPrinterLabels()
		{
			List<string> labelNames = new List<string>();
			foreach (ListViewItem item in this.lvPrinterLabels.SelectedItems)
			{
				labelNames.Add(item.Text);
			}
			this._deviceManager.DeleteLabels(labelNames);
		}

		public void bnDeleteAllPrinterLabels_Click(object sender, EventArgs e)
		{
			this._deviceManager.ClearLabels();
			this.UpdateValidationErrors();
			this.UpdatePrinterLabelsView();
			this.UpdateLabelTabControls();
		}

		private void lvPrinterLabels_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateLabelTabControls();
		}

		/// <summary>
		/// Turns each selected PC item back into a full path: "Shelf" in the current folder becomes
		/// folder\Shelf.rhino. The inner finally refreshes validation errors, both printer views
		/// and the button states even if AddLabels throws, and the outer catch then reports the
		/// error. The printer symbol list is rebuilt too, so it shows whatever GetSymbols reports
		/// after the add.
		/// </summary>
		private void bnTransferLabelsToPrinter_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				List<string> pcFileNames = new List<string>(lvPCLabels.SelectedIndices.Count);
				foreach (ListViewItem item in this.lvPCLabels.SelectedItems)
				{
					pcFileNames.Add(Path.Combine(this._currentLabelFolder, item.Text + ".rhino"));
				}
				try
				{
					this._deviceManager.AddLabels(pcFileNames);
				}
				finally
				{
					this.UpdateValidationErrors();
					this.UpdatePrinterLabelsView();
					this.UpdateLabelTabControls();

					this.UpdatePrinterSymbolsView();
					this.UpdateSymbolsTabControls();
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow ;
			}
		}

		/// <summary>
		/// Replaces the cached error list with the device manager's current errors, then shows one
		/// row per error: an empty first column, the message, and the label name taken from the
		/// file name. The pane is shown only when at least one error exists. bnDownload_Click and
		/// UpdatePrinterLabelsView both read this cache.
		/// </summary>
		private void UpdateValidationErrors()
		{
			this._validationErrors.Clear();
			this._validationErrors.InsertRange(0, this._deviceManager.GetValidatationErrors());

			this.lvValidationErrors.BeginUpdate();
			try
			{
				this.lvValidationErrors.Items.Clear();
				foreach (ValidationError error in _validationErrors)
				{
					this.lvValidationErrors.Items.Add(new ListViewItem(
						new string[] { "", 
							error.Message, 
							this.GetLabelName(error.FileName)}, -1));
				}
				this.splitContainerLabels.Panel2Collapsed = this._validationErrors.Count == 0;
			}
			finally
			{
				this.lvValidationErrors.EndUpdate();
			}
		}

		/// <summary>
		/// The Delete key reuses the button handler; the null arguments are unused there.
		/// </summary>
		private void lvPrinterLabels_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				bnDeletePrinterLabel_Click(null, null);
			}
		}

		/// <summary>
		/// Writes the selected printer labels into the current PC folder. The PC list is re-read
		/// from disk in finally, so files written before a failure still appear.
		/// </summary>
		private void bnTransferLabelsToPC_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				List<string> labelNames = new List<string>();
				foreach (ListViewItem item in this.lvPrinterLabels.SelectedItems)
				{
					labelNames.Add(item.Text);
				}
				try
				{
					this._deviceManager.UploadLabels(labelNames, this._currentLabelFolder);
				}
				finally
				{
					this.UpdatePCLabelsView();
					this.UpdateLabelTabControls();
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow;
			}
		}

		private void HandleException(Exception ex)
		{
			DYMO.Controls.ExceptionErrorForm.ShowException(ex, Strings.Rhino);
		}

		/// <summary>
		/// A close during an upload sets the cancel flag, so the next OnProgress call stops the
		/// transfer. Once the device manager has been disposed and set to null, nothing else is
		/// checked. If device content was modified, the user is asked to confirm and "No" cancels
		/// the close. Closes caused by a suspend skip the question, so no dialog can hold up the
		/// shutdown.
		/// </summary>
		private void DeviceManagerForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this._uploading)
			{
				this._uploadingCancelled = true;
			}

			if (this._deviceManager == null)
				return;

			if (this._deviceManager.Modified && !this._suspending)
			{
				e.Cancel = DYMO.Controls.MessageBoxHelper.ShowYesNo(Strings.DeviceManager_DeviceContentHasBeenModified) == 
					DialogResult.No;
			}
		}

		/// <summary>
		/// Refuses to start while any validation error is cached. _downloading is true only for the
		/// duration of PerformDownload, and WndProc uses it to deny suspend requests. The form is
		/// re-enabled and the progress bar hidden in finally, so a failed download still leaves a
		/// usable form.
		/// </summary>
		private void bnDownload_Click(object sender, EventArgs e)
		{
			if (this._validationErrors.Count > 0)
			{
				DYMO.Controls.MessageBoxHelper.ShowError(Strings.DeviceManager_FixAllValidationErrorsBeforeDownloading);
				return;
			}
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				this.progressBar.Value = 0;
				this.llStatus.Text = Strings.DeviceManager_Download;
				this.progressBar.Visible = true;
				this.EnableForm(false);


				this._downloading = true;
				try
				{
					this._deviceManager.PerformDownload(true);
				}
				finally
				{
					this.EnableForm(true);
					this._downloading = false;
					this.progressBar.Visible = false;
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow ;
			}
			// Runs after the download so the Download button tracks the device manager's Modified
			// state.
			this.UpdateControls();
		}

		private string GetLabelName(string fileName)
		{
			return Path.GetFileNameWithoutExtension(fileName);
		}

		/// <summary>
		/// Download is enabled only when the device manager reports Modified. The free-memory
		/// figure is AvalableMemory divided by 1024 with integer division, so 150000 shows as 146.
		/// </summary>
		private void UpdateControls()
		{
			this.bnDownload.Enabled = this._deviceManager.Modified;
			int freeMemory = this._deviceManager.Device.DeviceInfo.AvalableMemory / 1024;

			this.llStatus.Text = string.Format(Strings.DeviceManager_PrinterFreeMemory, freeMemory);
		}

		/// <summary>
		/// Modifiers must equal Control exactly, so Ctrl+Shift+A does not select all.
		/// </summary>
		private void lvPCLabels_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A shortcut
			if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
				lvPCLabels.SelectAll();
		}

		private void bnDeletePrinterSymbol_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedPrinterSymbols();
			this.UpdatePrinterSymbolsView();
			this.UpdateSymbolsTabControls();
		}

		/// <summary>
		/// Tags hold the TableIndex values stored by UpdateSymbolsView.
		/// </summary>
		private void DeleteSelectedPrinterSymbols()
		{
			List<int> tableIndex = new List<int>(this.lvPrinterSymbols.SelectedItems.Count);
			foreach (ListViewItem item in this.lvPrinterSymbols.SelectedItems)
			{
				tableIndex.Add((int)item.Tag);
			}
			this._deviceManager.DeleteSymbols(tableIndex);
		}

		private void lvPrinterSymbols_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateSymbolsTabControls();
		}

		private void lvPCSymbols_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateSymbolsTabControls();
		}

		private void lvPrinterSymbols_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				bnDeletePrinterSymbol_Click(null, null);
			}
		}

		private void bnDeletePrinterSymbolsAll_Click(object sender, EventArgs e)
		{
			this._deviceManager.ClearSymbols();
			this.UpdatePrinterSymbolsView();
			this.UpdateSymbolsTabControls();
		}

		/// <summary>
		/// Copies the selected printer symbols into the PC symbol manager and then saves it to the
		/// MySymbolsFileName file. If UploadSymbols throws, the save is skipped but the PC view is
		/// still rebuilt.
		/// </summary>
		private void bnTransferSymbolsToPC_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				List<int> tableIndex = new List<int>(this.lvPrinterSymbols.SelectedItems.Count);
				foreach (ListViewItem item in this.lvPrinterSymbols.SelectedItems)
				{
					tableIndex.Add((int)item.Tag);
				}
				try
				{
					this._deviceManager.UploadSymbols(tableIndex, this._deviceManager.SymbolManager);
					this._deviceManager.SymbolManager.SaveToFile(MainForm.MySymbolsFileName );
				}
				finally
				{
					this.UpdatePCSymbolsView();
					this.UpdateSymbolsTabControls();
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow ;
			}
		}

		/// <summary>
		/// Each selected item's Tag is a TableIndex used as the key into UserSymbols to fetch the
		/// symbol to send.
		/// </summary>
		private void bnTransferSymbolsToPrinter_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				List<SymbolFont> symbols = new List<SymbolFont>(this.lvPCSymbols.SelectedItems.Count);
				foreach (ListViewItem item in this.lvPCSymbols.SelectedItems)
				{
					symbols.Add(this._deviceManager.SymbolManager.UserSymbols[(int)item.Tag]);
				}
				try
				{
					this._deviceManager.AddSymbols(symbols);
				}
				finally
				{
					this.UpdatePrinterSymbolsView();
					this.UpdateSymbolsTabControls();
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow ;
			}
		}

		/// <summary>
		/// Sorts in the direction held by _sortAscending, then flips the flag and the icon so both
		/// show the next click's direction. The first click sorts A–Z and switches the icon to
		/// Sort_ZA; the second sorts Z–A and switches it back.
		/// </summary>
		private void bnSortPrinterLibraryAZ_Click(object sender, EventArgs e)
		{
			if (this._sortAscending)
				this._deviceManager.SortLibraryAZ();
			else
				this._deviceManager.SortLibraryZA();

			this._sortAscending = !this._sortAscending;
			if (this._sortAscending)
                this.bnSortPrinterLibraryAZ.Image =  ImageResources.Sort ;
			else
                this.bnSortPrinterLibraryAZ.Image =  ImageResources.Sort_ZA ;

			UpdatePrinterLibraryView();
			UpdateLibraryTabControls();
		}

		/// <summary>
		/// Sort, like delete-all, needs a non-empty printer library.
		/// </summary>
		private void UpdateLibraryTabControls()
		{
			this.bnTransferLibraryToPrinter.Enabled = this.lvPCLibrary.SelectedIndices.Count > 0;
			this.bnTransferLibraryToPC.Enabled = this.lvPrinterLibrary.SelectedIndices.Count > 0;
			this.bnDeleteAllPrinerLibrary.Enabled = this.lvPrinterLibrary.Items.Count > 0;
			this.bnDeletePrinterLibrary.Enabled = this.lvPrinterLibrary.SelectedIndices.Count > 0;
			this.bnSortPrinterLibraryAZ.Enabled = lvPrinterLibrary.Items.Count > 0;

			UpdateControls();
		}

		private void UpdatePrinterLibraryView()
		{
			this.lvPrinterLibrary.BeginUpdate();
			try
			{
				this.lvPrinterLibrary.Items.Clear();
				foreach (string benefitName in this._deviceManager.GetMyLibrary())
				{
					this.lvPrinterLibrary.Items.Add(benefitName);
				}
			}
			finally
			{
				this.lvPrinterLibrary.EndUpdate();
			}
		}

		private void lvPrinterLibrary_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				bnDeletePrinterLibrary_Click(null, null);
			}
		}

		private void bnDeletePrinterLibrary_Click(object sender, EventArgs e)
		{
			this.DeleteSelectedPrinterLibrary();
			this.UpdatePrinterLibraryView();
			this.UpdateLibraryTabControls();
		}

		private void DeleteSelectedPrinterLibrary()
		{
			List<string> itemNames = new List<string>(this.lvPrinterLibrary.SelectedItems.Count);
			foreach (ListViewItem item in this.lvPrinterLibrary.SelectedItems)
			{
				itemNames.Add(item.Text);
			}
			this._deviceManager.DeleteLibrary(itemNames);
		}

		private void bnDeleteAllPrinerLibrary_Click(object sender, EventArgs e)
		{
			this._deviceManager.ClearLibrary();
			this.UpdatePrinterLibraryView();
			this.UpdateLibraryTabControls();
		}

		private void lvPrinterLibrary_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateLibraryTabControls();
		}

		/// <summary>
		/// The PC side lists the framework library manager's UserGroup entries.
		/// </summary>
		private void UpdatePCLibraryView()
		{
			this.lvPCLibrary.BeginUpdate();
			try
			{
				this.lvPCLibrary.Items.Clear();
				foreach (string item in this._framework.LibraryManager.UserGroup)
				{
					this.lvPCLibrary.Items.Add(item);
				}
			}
			finally
			{
				this.lvPCLibrary.EndUpdate();
			}
		}

		/// <summary>
		/// Copies the selected printer entries into the framework's library manager and saves it to
		/// MyLibraryFileName. The PC view is refreshed even if the upload fails.
		/// </summary>
		private void bnTransferLibraryToPC_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				List<string> itemNames = new List<string>(this.lvPrinterLibrary.SelectedItems.Count);
				foreach (ListViewItem item in this.lvPrinterLibrary.SelectedItems)
				{
					itemNames.Add(item.Text);
				}
				try
				{
					this._deviceManager.UploadLibrary(itemNames, this._framework.LibraryManager);
					this._framework.LibraryManager.SaveToFile( MainForm.MyLibraryFileName );
				}
				finally
				{
					this.UpdatePCLibraryView();
					this.UpdateLibraryTabControls();
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow;
			}
		}

		private void bnTransferLibraryToPrinter_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor ;
			try
			{
				List<string> itemNames = new List<string>(this.lvPCLibrary.SelectedItems.Count);
				foreach (ListViewItem item in this.lvPCLibrary.SelectedItems)
				{
					itemNames.Add(item.Text);
				}
				try
				{
					this._deviceManager.AddLibrary(itemNames);
				}
				finally
				{
					this.UpdatePrinterLibraryView();
					this.UpdateLibraryTabControls();
				}
			}
			catch (Exception ex)
			{
				this.HandleException(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Only an OK result from the organize dialog sends the change notification and refreshes
		/// the PC list.
		/// </summary>
		private void bnEditMyLibrary_Click(object sender, EventArgs e)
		{
			if (OrganizeLibraryForm.ShowForm(this._framework.LibraryManager) != DialogResult.OK) return;
			
			// Send notification that library has been changed...
			NotificationManager.DefaultManager.SendNotification(DeviceManagerForm.LibraryManagerChanged,
				this, null);

			this.UpdatePCLibraryView();
			this.UpdateLibraryTabControls();
		}

		private void lvPCLibrary_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateLibraryTabControls();
		}

		/// <summary>
		/// The notification and refresh happen whatever the dialog returned, since its result is
		/// not checked.
		/// </summary>
		private void bnImportSymbols_Click(object sender, EventArgs e)
		{
			using (InsertSymbolForm form = new InsertSymbolForm(this._framework.SymbolManager))
			{
				form.ShowDialog(InsertSymbolForm.StartupMode.EditMySymbols);
			}
			NotificationManager.DefaultManager.SendNotification(
				DeviceManagerForm.SymbolManagerChanged, this, null);

			this.UpdatePCSymbolsView();
			this.UpdateSymbolsTabControls();
		}

		/// <summary>
		/// Swaps the label with its predecessor in the device manager, then moves the same
		/// ListViewItem object instead of rebuilding the list, which keeps its icon. The item is
		/// reselected at its new index so repeated clicks keep moving it: index 2 becomes a swap of
		/// 2 and 1 and a reselect of 1. UpdateLabelTabControls keeps this disabled at index 0.
		/// </summary>
		private void bnMovePrinterLabelUp_Click(object sender, EventArgs e)
		{
			int index = this.lvPrinterLabels.SelectedIndices[0];
			this._deviceManager.SwapLabels(index, index - 1);
			ListViewItem item = this.lvPrinterLabels.Items[index];
			this.lvPrinterLabels.Items.Remove(item);
			this.lvPrinterLabels.Items.Insert(index - 1, item);
			this.lvPrinterLabels.SelectedIndices.Clear();
			this.lvPrinterLabels.SelectedIndices.Add(index - 1);
			this.UpdateLabelTabControls();
		}

		/// <summary>
		/// Mirror of the move-up handler. Index 1 swaps with 2 and is reselected at 2; the button
		/// is disabled for the last item.
		/// </summary>
		private void bnMovePrinterLabelDown_Click(object sender, EventArgs e)
		{
			int index = this.lvPrinterLabels.SelectedIndices[0];
			this._deviceManager.SwapLabels(index, index + 1);
			ListViewItem item = this.lvPrinterLabels.Items[index];
			this.lvPrinterLabels.Items.Remove(item);
			this.lvPrinterLabels.Items.Insert(index + 1, item);
			this.lvPrinterLabels.SelectedIndices.Clear();
			this.lvPrinterLabels.SelectedIndices.Add(index + 1);
			this.UpdateLabelTabControls();
		}

		/// <summary>
		/// Setting Cancel keeps the form from entering the title-bar help-cursor mode after the
		/// help topic opens.
		/// </summary>
		private void DeviceManagerForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			RhinoHelp.Show(RhinoHelpSection.DeviceManager);
			e.Cancel = true;
		}

		/// <summary>
		/// Escape means anything only while an upload runs; the flag is read by OnProgress.
		/// </summary>
		private void DeviceManagerForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && this._uploading)
			{
				this._uploadingCancelled = true;
			}
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			RhinoHelp.Show(RhinoHelpSection.DeviceManager);
		}


		/// <summary>
		/// Handled stops the help request from being passed on after the topic is shown.
		/// </summary>
		private void DeviceManagerForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			RhinoHelp.Show(RhinoHelpSection.DeviceManager);
			hlpevent.Handled = true;
		}

		// Handle power broadcast messages: deny suspend while downloading, close on suspend.
		protected override void WndProc(ref Message m)
		{
			const int WmPowerBroadcast = 0x218;

			const int PbtApmQuerySuspend = 0x0;
			const int PbtApmQueryStandby = 0x1;
			const int PbtApmSuspend = 0x4;
			const int PbtApmStandby = 0x5;

			const int BroadcastQueryDeny = 0x424D5144;

			// Only power-broadcast messages are handled here; every other message goes to the base
			// window procedure.
			if (m.Msg == WmPowerBroadcast)
			{
				int wParam = m.WParam.ToInt32();
				// A suspend or standby query is refused only while a download runs. The non-modal
				// message lets the handler return the refusal at once, without waiting for the
				// user.
				if (wParam == PbtApmQuerySuspend || wParam == PbtApmQueryStandby)
				{
					if (this._downloading)
					{
						DYMO.Controls.MessageBoxHelper.ShowErrorNonModal(this, Strings.DeviceManager_SuspendDenied);
						m.Result = new IntPtr(BroadcastQueryDeny);
						return;
					}
				}
				else if (wParam == PbtApmSuspend || wParam == PbtApmStandby)
				{
					if (this._uploading)
					{
						this._uploadingCancelled = true;
					}
					this._suspending = true;
					this.Close();
					return;
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Saves the window size for the constructor to restore next time. The device manager is
		/// disposed after the form, and the field is nulled in finally even if its Dispose throws,
		/// so FormClosing and any later Dispose see null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Preferences.Instance.DeviceManagerFormSize = this.Size;

			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
			if (this._deviceManager != null)
			{
				try
				{
					this._deviceManager.Dispose();
				}
				finally
				{
					this._deviceManager = null;
				}
			}		
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceManagerForm));
			this.splitContainerLabels = new System.Windows.Forms.SplitContainer();
			this.tlpLabels = new System.Windows.Forms.TableLayoutPanel();
			this.pnPCLabels = new System.Windows.Forms.Panel();
			this.pnPrinterLabels2 = new System.Windows.Forms.Panel();
			this.lvPrinterLabels = new DYMO.Controls.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolbarPrinterLabels = new System.Windows.Forms.ToolStrip();
			this.bnDeletePrinterLabel = new System.Windows.Forms.ToolStripButton();
			this.bnDeleteAllPrinterLabels = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.bnMovePrinterLabelUp = new System.Windows.Forms.ToolStripButton();
			this.bnMovePrinterLabelDown = new System.Windows.Forms.ToolStripButton();
			this.llPrinterLabels = new System.Windows.Forms.Label();
			this.pnPrinterLabels = new System.Windows.Forms.Panel();
			this.pnPCLabels2 = new System.Windows.Forms.Panel();
			this.lvPCLabels = new DYMO.Controls.ListView();
			this.toolbarPCLabels = new System.Windows.Forms.ToolStrip();
			this.bnChangeLabelFolder = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.llPCLabels = new System.Windows.Forms.Label();
			this.tlpTransferButtons = new System.Windows.Forms.TableLayoutPanel();
			this.bnTransferLabelsToPrinter = new System.Windows.Forms.Button();
			this.bnTransferLabelsToPC = new System.Windows.Forms.Button();
			this.llDescription = new System.Windows.Forms.Label();
			this.lvValidationErrors = new DYMO.Controls.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMessage = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFile = new System.Windows.Forms.ColumnHeader();
			this.llValidationErrorsCaption = new System.Windows.Forms.Label();
			this.bnClose = new System.Windows.Forms.Button();
			this.bnDownload = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.llStatus = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.bnHelp = new System.Windows.Forms.Button();
			this.tabControl = new DYMO.Controls.TabControl();
			this.tshLabels = new System.Windows.Forms.TabPage();
			this.tshLSymbols = new System.Windows.Forms.TabPage();
			this.tlpSymbols = new System.Windows.Forms.TableLayoutPanel();
			this.pnPCSymbols = new System.Windows.Forms.Panel();
			this.pnPCSymbols2 = new System.Windows.Forms.Panel();
			this.lvPCSymbols = new DYMO.Controls.ListView();
			this.imageListPCSymbols = new System.Windows.Forms.ImageList(this.components);
			this.toolbarPCSymbols = new System.Windows.Forms.ToolStrip();
			this.bnImportSymbols = new System.Windows.Forms.ToolStripButton();
			this.llPCSymbols = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.bnTransferSymbolsToPrinter = new System.Windows.Forms.Button();
			this.bnTransferSymbolsToPC = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.pnPrinterSymbols = new System.Windows.Forms.Panel();
			this.pnPrinterSymbols2 = new System.Windows.Forms.Panel();
			this.lvPrinterSymbols = new DYMO.Controls.ListView();
			this.imageListPrinterSymbols = new System.Windows.Forms.ImageList(this.components);
			this.toolbarPrinterSymbols = new System.Windows.Forms.ToolStrip();
			this.bnDeletePrinterSymbol = new System.Windows.Forms.ToolStripButton();
			this.bnDeletePrinterSymbolsAll = new System.Windows.Forms.ToolStripButton();
			this.llPrinterSymbols = new System.Windows.Forms.Label();
			this.tshLibrary = new System.Windows.Forms.TabPage();
			this.tlpLibrary = new System.Windows.Forms.TableLayoutPanel();
			this.pnPCLibrary = new System.Windows.Forms.Panel();
			this.pnPCLibrary2 = new System.Windows.Forms.Panel();
			this.lvPCLibrary = new DYMO.Controls.ListView();
			this.toolbarPCLibrary = new System.Windows.Forms.ToolStrip();
			this.bnEditMyLibrary = new System.Windows.Forms.ToolStripButton();
			this.llPCLibrary = new System.Windows.Forms.Label();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.bnTransferLibraryToPrinter = new System.Windows.Forms.Button();
			this.bnTransferLibraryToPC = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.pnPrinterLibrary = new System.Windows.Forms.Panel();
			this.pnPrinterLibrary2 = new System.Windows.Forms.Panel();
			this.lvPrinterLibrary = new DYMO.Controls.ListView();
			this.toolbarPrinterLibrary = new System.Windows.Forms.ToolStrip();
			this.bnSortPrinterLibraryAZ = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bnDeletePrinterLibrary = new System.Windows.Forms.ToolStripButton();
			this.bnDeleteAllPrinerLibrary = new System.Windows.Forms.ToolStripButton();
			this.llPrinterLibrary = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.splitContainerLabels.Panel1.SuspendLayout();
			this.splitContainerLabels.Panel2.SuspendLayout();
			this.splitContainerLabels.SuspendLayout();
			this.tlpLabels.SuspendLayout();
			this.pnPCLabels.SuspendLayout();
			this.pnPrinterLabels2.SuspendLayout();
			this.toolbarPrinterLabels.SuspendLayout();
			this.pnPrinterLabels.SuspendLayout();
			this.pnPCLabels2.SuspendLayout();
			this.toolbarPCLabels.SuspendLayout();
			this.tlpTransferButtons.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tshLabels.SuspendLayout();
			this.tshLSymbols.SuspendLayout();
			this.tlpSymbols.SuspendLayout();
			this.pnPCSymbols.SuspendLayout();
			this.pnPCSymbols2.SuspendLayout();
			this.toolbarPCSymbols.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.pnPrinterSymbols.SuspendLayout();
			this.pnPrinterSymbols2.SuspendLayout();
			this.toolbarPrinterSymbols.SuspendLayout();
			this.tshLibrary.SuspendLayout();
			this.tlpLibrary.SuspendLayout();
			this.pnPCLibrary.SuspendLayout();
			this.pnPCLibrary2.SuspendLayout();
			this.toolbarPCLibrary.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.pnPrinterLibrary.SuspendLayout();
			this.pnPrinterLibrary2.SuspendLayout();
			this.toolbarPrinterLibrary.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerLabels
			// 
			resources.ApplyResources(this.splitContainerLabels, "splitContainerLabels");
			this.splitContainerLabels.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerLabels.Name = "splitContainerLabels";
			// 
			// splitContainerLabels.Panel1
			// 
			resources.ApplyResources(this.splitContainerLabels.Panel1, "splitContainerLabels.Panel1");
			this.splitContainerLabels.Panel1.Controls.Add(this.tlpLabels);
			this.toolTip1.SetToolTip(this.splitContainerLabels.Panel1, resources.GetString("splitContainerLabels.Panel1.ToolTip"));
			// 
			// splitContainerLabels.Panel2
			// 
			resources.ApplyResources(this.splitContainerLabels.Panel2, "splitContainerLabels.Panel2");
			this.splitContainerLabels.Panel2.Controls.Add(this.lvValidationErrors);
			this.splitContainerLabels.Panel2.Controls.Add(this.llValidationErrorsCaption);
			this.toolTip1.SetToolTip(this.splitContainerLabels.Panel2, resources.GetString("splitContainerLabels.Panel2.ToolTip"));
			this.toolTip1.SetToolTip(this.splitContainerLabels, resources.GetString("splitContainerLabels.ToolTip"));
			// 
			// tlpLabels
			// 
			resources.ApplyResources(this.tlpLabels, "tlpLabels");
			this.tlpLabels.Controls.Add(this.pnPCLabels, 2, 0);
			this.tlpLabels.Controls.Add(this.pnPrinterLabels, 0, 0);
			this.tlpLabels.Controls.Add(this.tlpTransferButtons, 1, 0);
			this.tlpLabels.Name = "tlpLabels";
			this.toolTip1.SetToolTip(this.tlpLabels, resources.GetString("tlpLabels.ToolTip"));
			// 
			// pnPCLabels
			// 
			resources.ApplyResources(this.pnPCLabels, "pnPCLabels");
			this.pnPCLabels.Controls.Add(this.pnPrinterLabels2);
			this.pnPCLabels.Controls.Add(this.llPrinterLabels);
			this.pnPCLabels.Name = "pnPCLabels";
			this.toolTip1.SetToolTip(this.pnPCLabels, resources.GetString("pnPCLabels.ToolTip"));


			// 
			// pnPrinterLabels2
			// 
			resources.ApplyResources(this.pnPrinterLabels2, "pnPrinterLabels2");
			this.pnPrinterLabels2.Controls.Add(this.lvPrinterLabels);
			this.pnPrinterLabels2.Controls.Add(this.toolbarPrinterLabels);
			this.pnPrinterLabels2.Name = "pnPrinterLabels2";
			this.toolTip1.SetToolTip(this.pnPrinterLabels2, resources.GetString("pnPrinterLabels2.ToolTip"));
			// 
			// lvPrinterLabels
			// 
			resources.ApplyResources(this.lvPrinterLabels, "lvPrinterLabels");
			this.lvPrinterLabels.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvPrinterLabels.HideSelection = false;
			this.lvPrinterLabels.HintImage = ImageResources.transferNoArrowsTransparent;
			this.lvPrinterLabels.HintImageSize = new System.Drawing.Size(150, 150);
			this.lvPrinterLabels.HoverSelection = true;
			this.lvPrinterLabels.Name = "lvPrinterLabels";
			this.lvPrinterLabels.SmallImageList = this.imageList1;
			this.toolTip1.SetToolTip(this.lvPrinterLabels, resources.GetString("lvPrinterLabels.ToolTip"));
			this.lvPrinterLabels.UseCompatibleStateImageBehavior = false;
			this.lvPrinterLabels.View = System.Windows.Forms.View.List;
			this.lvPrinterLabels.SelectedIndexChanged += new System.EventHandler(this.lvPrinterLabels_SelectedIndexChanged);
			this.lvPrinterLabels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPrinterLabels_KeyDown);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			// 
			// toolbarPrinterLabels
			// 
			this.toolbarPrinterLabels.AllowMerge = false;
			resources.ApplyResources(this.toolbarPrinterLabels, "toolbarPrinterLabels");
			this.toolbarPrinterLabels.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbarPrinterLabels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnDeletePrinterLabel,
            this.bnDeleteAllPrinterLabels,
            this.toolStripSeparator2,
            this.bnMovePrinterLabelUp,
            this.bnMovePrinterLabelDown});
			this.toolbarPrinterLabels.Name = "toolbarPrinterLabels";
			this.toolTip1.SetToolTip(this.toolbarPrinterLabels, resources.GetString("toolbarPrinterLabels.ToolTip"));
			// 
			// bnDeletePrinterLabel
			// 
			resources.ApplyResources(this.bnDeletePrinterLabel, "bnDeletePrinterLabel");
			this.bnDeletePrinterLabel.Image = global::DYMO.RhinoPro.Properties.Resources.DeleteHS;
			this.bnDeletePrinterLabel.Name = "bnDeletePrinterLabel";
			this.bnDeletePrinterLabel.Click += new System.EventHandler(this.bnDeletePrinterLabel_Click);
			// 
			// bnDeleteAllPrinterLabels
			// 
			resources.ApplyResources(this.bnDeleteAllPrinterLabels, "bnDeleteAllPrinterLabels");
			this.bnDeleteAllPrinterLabels.Image = ImageResources.DeleteAll;
			this.bnDeleteAllPrinterLabels.Name = "bnDeleteAllPrinterLabels";
			this.bnDeleteAllPrinterLabels.Click += new System.EventHandler(this.bnDeleteAllPrinterLabels_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// bnMovePrinterLabelUp
			// 
			resources.ApplyResources(this.bnMovePrinterLabelUp, "bnMovePrinterLabelUp");
			this.bnMovePrinterLabelUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bnMovePrinterLabelUp.Image = ImageResources.MoveUp;
			this.bnMovePrinterLabelUp.Name = "bnMovePrinterLabelUp";
			this.bnMovePrinterLabelUp.Click += new System.EventHandler(this.bnMovePrinterLabelUp_Click);
			// 
			// bnMovePrinterLabelDown
			// 
			resources.ApplyResources(this.bnMovePrinterLabelDown, "bnMovePrinterLabelDown");
			this.bnMovePrinterLabelDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bnMovePrinterLabelDown.Image = ImageResources.MoveDown;
			this.bnMovePrinterLabelDown.Name = "bnMovePrinterLabelDown";
			this.bnMovePrinterLabelDown.Click += new System.EventHandler(this.bnMovePrinterLabelDown_Click);
			// 
			// llPrinterLabels
			// 
			resources.ApplyResources(this.llPrinterLabels, "llPrinterLabels");
			this.llPrinterLabels.AutoEllipsis = true;
			this.llPrinterLabels.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.llPrinterLabels.ForeColor = System.Drawing.Color.White;
			this.llPrinterLabels.Name = "llPrinterLabels";
			this.toolTip1.SetToolTip(this.llPrinterLabels, resources.GetString("llPrinterLabels.ToolTip"));
			// 
			// pnPrinterLabels
			// 
			resources.ApplyResources(this.pnPrinterLabels, "pnPrinterLabels");
			this.pnPrinterLabels.Controls.Add(this.pnPCLabels2);
			this.pnPrinterLabels.Controls.Add(this.llPCLabels);
			this.pnPrinterLabels.Name = "pnPrinterLabels";
			this.toolTip1.SetToolTip(this.pnPrinterLabels, resources.GetString("pnPrinterLabels.ToolTip"));
			// 
			// pnPCLabels2
			// 
			resources.ApplyResources(this.pnPCLabels2, "pnPCLabels2");
			this.pnPCLabels2.Controls.Add(this.lvPCLabels);
			this.pnPCLabels2.Controls.Add(this.toolbarPCLabels);
			this.pnPCLabels2.Name = "pnPCLabels2";
			this.toolTip1.SetToolTip(this.pnPCLabels2, resources.GetString("pnPCLabels2.ToolTip"));
			// 
			// lvPCLabels
			// 
			resources.ApplyResources(this.lvPCLabels, "lvPCLabels");
			this.lvPCLabels.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvPCLabels.HideSelection = false;
			this.lvPCLabels.HintImage = ImageResources.pcTransparent;
			this.lvPCLabels.HintImageSize = new System.Drawing.Size(150, 150);
			this.lvPCLabels.HoverSelection = true;
			this.lvPCLabels.Name = "lvPCLabels";
			this.toolTip1.SetToolTip(this.lvPCLabels, resources.GetString("lvPCLabels.ToolTip"));
			this.lvPCLabels.UseCompatibleStateImageBehavior = false;
			this.lvPCLabels.View = System.Windows.Forms.View.List;
			this.lvPCLabels.SelectedIndexChanged += new System.EventHandler(this.lwPCLabels_SelectedIndexChanged);
			this.lvPCLabels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPCLabels_KeyDown);
			// 
			// toolbarPCLabels
			// 
			this.toolbarPCLabels.AllowMerge = false;
			resources.ApplyResources(this.toolbarPCLabels, "toolbarPCLabels");
			this.toolbarPCLabels.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbarPCLabels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnChangeLabelFolder,
            this.toolStripSeparator3});
			this.toolbarPCLabels.Name = "toolbarPCLabels";
			this.toolTip1.SetToolTip(this.toolbarPCLabels, resources.GetString("toolbarPCLabels.ToolTip"));
			// 
			// bnChangeLabelFolder
			// 
			resources.ApplyResources(this.bnChangeLabelFolder, "bnChangeLabelFolder");
			this.bnChangeLabelFolder.Image = global::DYMO.RhinoPro.Properties.Resources.openHS;
			this.bnChangeLabelFolder.Name = "bnChangeLabelFolder";
			this.bnChangeLabelFolder.Click += new System.EventHandler(this.bnChangeLabelFolder_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// llPCLabels
			// 
			resources.ApplyResources(this.llPCLabels, "llPCLabels");
			this.llPCLabels.AutoEllipsis = true;
			this.llPCLabels.BackColor = System.Drawing.SystemColors.Control;
			this.llPCLabels.ForeColor = System.Drawing.Color.Black;
			this.llPCLabels.Name = "llPCLabels";
			this.toolTip1.SetToolTip(this.llPCLabels, resources.GetString("llPCLabels.ToolTip"));
			// 
			// tlpTransferButtons
			// 
			resources.ApplyResources(this.tlpTransferButtons, "tlpTransferButtons");
			this.tlpTransferButtons.Controls.Add(this.bnTransferLabelsToPrinter, 0, 1);
			this.tlpTransferButtons.Controls.Add(this.bnTransferLabelsToPC, 0, 3);
			this.tlpTransferButtons.Controls.Add(this.llDescription, 0, 0);
			this.tlpTransferButtons.Name = "tlpTransferButtons";
			this.toolTip1.SetToolTip(this.tlpTransferButtons, resources.GetString("tlpTransferButtons.ToolTip"));
			// 
			// bnTransferLabelsToPrinter
			// 
			resources.ApplyResources(this.bnTransferLabelsToPrinter, "bnTransferLabelsToPrinter");
			this.bnTransferLabelsToPrinter.Name = "bnTransferLabelsToPrinter";
			this.toolTip1.SetToolTip(this.bnTransferLabelsToPrinter, resources.GetString("bnTransferLabelsToPrinter.ToolTip"));
			this.bnTransferLabelsToPrinter.UseVisualStyleBackColor = true;
			this.bnTransferLabelsToPrinter.Click += new System.EventHandler(this.bnTransferLabelsToPrinter_Click);
			// 
			// bnTransferLabelsToPC
			// 
			resources.ApplyResources(this.bnTransferLabelsToPC, "bnTransferLabelsToPC");
			this.bnTransferLabelsToPC.Name = "bnTransferLabelsToPC";
			this.toolTip1.SetToolTip(this.bnTransferLabelsToPC, resources.GetString("bnTransferLabelsToPC.ToolTip"));
			this.bnTransferLabelsToPC.UseVisualStyleBackColor = true;
			this.bnTransferLabelsToPC.Click += new System.EventHandler(this.bnTransferLabelsToPC_Click);
			// 
			// llDescription
			// 
			resources.ApplyResources(this.llDescription, "llDescription");
			this.llDescription.Name = "llDescription";
			this.toolTip1.SetToolTip(this.llDescription, resources.GetString("llDescription.ToolTip"));
			// 
			// lvValidationErrors
			// 
			resources.ApplyResources(this.lvValidationErrors, "lvValidationErrors");
			this.lvValidationErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeaderMessage,
            this.columnHeaderFile});
			this.lvValidationErrors.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvValidationErrors.FullRowSelect = true;
			this.lvValidationErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvValidationErrors.HintImage = null;
			this.lvValidationErrors.HintImageSize = new System.Drawing.Size(0, 0);
			this.lvValidationErrors.Name = "lvValidationErrors";
			this.lvValidationErrors.ShowGroups = false;
			this.lvValidationErrors.SmallImageList = this.imageList1;
			this.toolTip1.SetToolTip(this.lvValidationErrors, resources.GetString("lvValidationErrors.ToolTip"));
			this.lvValidationErrors.UseCompatibleStateImageBehavior = false;
			this.lvValidationErrors.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = Strings.sWizardDataSourcePage_NoData ;
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeaderMessage
			// 
			resources.ApplyResources(this.columnHeaderMessage, "columnHeaderMessage");
			// 
			// columnHeaderFile
			// 
			resources.ApplyResources(this.columnHeaderFile, "columnHeaderFile");
			// 
			// llValidationErrorsCaption
			// 
			resources.ApplyResources(this.llValidationErrorsCaption, "llValidationErrorsCaption");
			this.llValidationErrorsCaption.BackColor = System.Drawing.Color.Red;
			this.llValidationErrorsCaption.ForeColor = System.Drawing.Color.White;
			this.llValidationErrorsCaption.Name = "llValidationErrorsCaption";
			this.toolTip1.SetToolTip(this.llValidationErrorsCaption, resources.GetString("llValidationErrorsCaption.ToolTip"));
			// 
			// bnClose
			// 
			resources.ApplyResources(this.bnClose, "bnClose");
			this.bnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bnClose.Name = "bnClose";
			this.toolTip1.SetToolTip(this.bnClose, resources.GetString("bnClose.ToolTip"));
			this.bnClose.UseVisualStyleBackColor = true;
			// 
			// bnDownload
			// 
			resources.ApplyResources(this.bnDownload, "bnDownload");
			this.bnDownload.Name = "bnDownload";
			this.toolTip1.SetToolTip(this.bnDownload, resources.GetString("bnDownload.ToolTip"));
			this.bnDownload.UseVisualStyleBackColor = true;
			this.bnDownload.Click += new System.EventHandler(this.bnDownload_Click);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.toolTip1.SetToolTip(this.progressBar, resources.GetString("progressBar.ToolTip"));
			// 
			// llStatus
			// 
			resources.ApplyResources(this.llStatus, "llStatus");
			this.llStatus.BackColor = System.Drawing.Color.Transparent;
			this.llStatus.Name = "llStatus";
			this.toolTip1.SetToolTip(this.llStatus, resources.GetString("llStatus.ToolTip"));
			// 
			// bnHelp
			// 
			resources.ApplyResources(this.bnHelp, "bnHelp");
			this.bnHelp.Name = "bnHelp";
			this.toolTip1.SetToolTip(this.bnHelp, resources.GetString("bnHelp.ToolTip"));
			this.bnHelp.UseVisualStyleBackColor = true;
			this.bnHelp.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tshLabels);
			this.tabControl.Controls.Add(this.tshLSymbols);
			this.tabControl.Controls.Add(this.tshLibrary);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.toolTip1.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
			// 
			// tshLabels
			// 
			resources.ApplyResources(this.tshLabels, "tshLabels");
			this.tshLabels.Controls.Add(this.splitContainerLabels);
			this.tshLabels.Name = "tshLabels";
			this.toolTip1.SetToolTip(this.tshLabels, resources.GetString("tshLabels.ToolTip"));
			this.tshLabels.UseVisualStyleBackColor = true;
			this.tshLabels.Click += new System.EventHandler(this.tshLabels_Click);
			// 
			// tshLSymbols
			// 
			resources.ApplyResources(this.tshLSymbols, "tshLSymbols");
			this.tshLSymbols.Controls.Add(this.tlpSymbols);
			this.tshLSymbols.Name = "tshLSymbols";
			this.toolTip1.SetToolTip(this.tshLSymbols, resources.GetString("tshLSymbols.ToolTip"));
			this.tshLSymbols.UseVisualStyleBackColor = true;
			// 
			// tlpSymbols
			// 
			resources.ApplyResources(this.tlpSymbols, "tlpSymbols");
			this.tlpSymbols.Controls.Add(this.pnPCSymbols, 0, 0);
			this.tlpSymbols.Controls.Add(this.tableLayoutPanel2, 1, 0);
			this.tlpSymbols.Controls.Add(this.pnPrinterSymbols, 2, 0);
			this.tlpSymbols.Name = "tlpSymbols";
			this.toolTip1.SetToolTip(this.tlpSymbols, resources.GetString("tlpSymbols.ToolTip"));
			// 
			// pnPCSymbols
			// 
			resources.ApplyResources(this.pnPCSymbols, "pnPCSymbols");
			this.pnPCSymbols.Controls.Add(this.pnPCSymbols2);
			this.pnPCSymbols.Controls.Add(this.llPCSymbols);
			this.pnPCSymbols.Name = "pnPCSymbols";
			this.toolTip1.SetToolTip(this.pnPCSymbols, resources.GetString("pnPCSymbols.ToolTip"));
			// 
			// pnPCSymbols2
			// 
			resources.ApplyResources(this.pnPCSymbols2, "pnPCSymbols2");
			this.pnPCSymbols2.Controls.Add(this.lvPCSymbols);
			this.pnPCSymbols2.Controls.Add(this.toolbarPCSymbols);
			this.pnPCSymbols2.Name = "pnPCSymbols2";
			this.toolTip1.SetToolTip(this.pnPCSymbols2, resources.GetString("pnPCSymbols2.ToolTip"));
			// 
			// lvPCSymbols
			// 
			resources.ApplyResources(this.lvPCSymbols, "lvPCSymbols");
			this.lvPCSymbols.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvPCSymbols.HideSelection = false;
			this.lvPCSymbols.HintImage = ImageResources.pcTransparent;
			this.lvPCSymbols.HintImageSize = new System.Drawing.Size(150, 150);
			this.lvPCSymbols.HoverSelection = true;
			this.lvPCSymbols.LargeImageList = this.imageListPCSymbols;
			this.lvPCSymbols.Name = "lvPCSymbols";
			this.lvPCSymbols.SmallImageList = this.imageListPCSymbols;
			this.lvPCSymbols.TileSize = new System.Drawing.Size(48, 48);
			this.toolTip1.SetToolTip(this.lvPCSymbols, resources.GetString("lvPCSymbols.ToolTip"));
			this.lvPCSymbols.UseCompatibleStateImageBehavior = false;
			this.lvPCSymbols.View = System.Windows.Forms.View.List;
			this.lvPCSymbols.SelectedIndexChanged += new System.EventHandler(this.lvPCSymbols_SelectedIndexChanged);
			// 
			// imageListPCSymbols
			// 
			this.imageListPCSymbols.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageListPCSymbols, "imageListPCSymbols");
			this.imageListPCSymbols.TransparentColor = System.Drawing.SystemColors.Window;
			// 
			// toolbarPCSymbols
			// 
			this.toolbarPCSymbols.AllowMerge = false;
			resources.ApplyResources(this.toolbarPCSymbols, "toolbarPCSymbols");
			this.toolbarPCSymbols.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbarPCSymbols.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnImportSymbols});
			this.toolbarPCSymbols.Name = "toolbarPCSymbols";
			this.toolTip1.SetToolTip(this.toolbarPCSymbols, resources.GetString("toolbarPCSymbols.ToolTip"));
			// 
			// bnImportSymbols
			// 
			resources.ApplyResources(this.bnImportSymbols, "bnImportSymbols");
			this.bnImportSymbols.Image = global::DYMO.RhinoPro.Properties.Resources.SymbolHS;
			this.bnImportSymbols.Name = "bnImportSymbols";
			this.bnImportSymbols.Click += new System.EventHandler(this.bnImportSymbols_Click);
			// 
			// llPCSymbols
			// 
			resources.ApplyResources(this.llPCSymbols, "llPCSymbols");
			this.llPCSymbols.BackColor = System.Drawing.SystemColors.Control;
			this.llPCSymbols.ForeColor = System.Drawing.Color.Black;
			this.llPCSymbols.Name = "llPCSymbols";
			this.toolTip1.SetToolTip(this.llPCSymbols, resources.GetString("llPCSymbols.ToolTip"));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.bnTransferSymbolsToPrinter, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.bnTransferSymbolsToPC, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.toolTip1.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
			// 
			// bnTransferSymbolsToPrinter
			// 
			resources.ApplyResources(this.bnTransferSymbolsToPrinter, "bnTransferSymbolsToPrinter");
			this.bnTransferSymbolsToPrinter.Name = "bnTransferSymbolsToPrinter";
			this.toolTip1.SetToolTip(this.bnTransferSymbolsToPrinter, resources.GetString("bnTransferSymbolsToPrinter.ToolTip"));
			this.bnTransferSymbolsToPrinter.UseVisualStyleBackColor = true;
			this.bnTransferSymbolsToPrinter.Click += new System.EventHandler(this.bnTransferSymbolsToPrinter_Click);
			// 
			// bnTransferSymbolsToPC
			// 
			resources.ApplyResources(this.bnTransferSymbolsToPC, "bnTransferSymbolsToPC");
			this.bnTransferSymbolsToPC.Name = "bnTransferSymbolsToPC";
			this.toolTip1.SetToolTip(this.bnTransferSymbolsToPC, resources.GetString("bnTransferSymbolsToPC.ToolTip"));
			this.bnTransferSymbolsToPC.UseVisualStyleBackColor = true;
			this.bnTransferSymbolsToPC.Click += new System.EventHandler(this.bnTransferSymbolsToPC_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// pnPrinterSymbols
			// 
			resources.ApplyResources(this.pnPrinterSymbols, "pnPrinterSymbols");
			this.pnPrinterSymbols.Controls.Add(this.pnPrinterSymbols2);
			this.pnPrinterSymbols.Controls.Add(this.llPrinterSymbols);
			this.pnPrinterSymbols.Name = "pnPrinterSymbols";
			this.toolTip1.SetToolTip(this.pnPrinterSymbols, resources.GetString("pnPrinterSymbols.ToolTip"));
			// 
			// pnPrinterSymbols2
			// 
			resources.ApplyResources(this.pnPrinterSymbols2, "pnPrinterSymbols2");
			this.pnPrinterSymbols2.Controls.Add(this.lvPrinterSymbols);
			this.pnPrinterSymbols2.Controls.Add(this.toolbarPrinterSymbols);
			this.pnPrinterSymbols2.Name = "pnPrinterSymbols2";
			this.toolTip1.SetToolTip(this.pnPrinterSymbols2, resources.GetString("pnPrinterSymbols2.ToolTip"));
			// 
			// lvPrinterSymbols
			// 
			resources.ApplyResources(this.lvPrinterSymbols, "lvPrinterSymbols");
			this.lvPrinterSymbols.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvPrinterSymbols.HideSelection = false;
			this.lvPrinterSymbols.HintImage = ImageResources.transferNoArrowsTransparent;
			this.lvPrinterSymbols.HintImageSize = new System.Drawing.Size(150, 150);
			this.lvPrinterSymbols.HoverSelection = true;
			this.lvPrinterSymbols.LargeImageList = this.imageListPrinterSymbols;
			this.lvPrinterSymbols.Name = "lvPrinterSymbols";
			this.lvPrinterSymbols.SmallImageList = this.imageListPrinterSymbols;
			this.lvPrinterSymbols.TileSize = new System.Drawing.Size(40, 40);
			this.toolTip1.SetToolTip(this.lvPrinterSymbols, resources.GetString("lvPrinterSymbols.ToolTip"));
			this.lvPrinterSymbols.UseCompatibleStateImageBehavior = false;
			this.lvPrinterSymbols.View = System.Windows.Forms.View.List;
			this.lvPrinterSymbols.SelectedIndexChanged += new System.EventHandler(this.lvPrinterSymbols_SelectedIndexChanged);
			this.lvPrinterSymbols.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPrinterSymbols_KeyDown);
			// 
			// imageListPrinterSymbols
			// 
			this.imageListPrinterSymbols.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageListPrinterSymbols, "imageListPrinterSymbols");
			this.imageListPrinterSymbols.TransparentColor = System.Drawing.SystemColors.Window;
			// 
			// toolbarPrinterSymbols
			// 
			this.toolbarPrinterSymbols.AllowMerge = false;
			resources.ApplyResources(this.toolbarPrinterSymbols, "toolbarPrinterSymbols");
			this.toolbarPrinterSymbols.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbarPrinterSymbols.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnDeletePrinterSymbol,
            this.bnDeletePrinterSymbolsAll});
			this.toolbarPrinterSymbols.Name = "toolbarPrinterSymbols";
			this.toolTip1.SetToolTip(this.toolbarPrinterSymbols, resources.GetString("toolbarPrinterSymbols.ToolTip"));
			// 
			// bnDeletePrinterSymbol
			// 
			resources.ApplyResources(this.bnDeletePrinterSymbol, "bnDeletePrinterSymbol");
			this.bnDeletePrinterSymbol.Image = global::DYMO.RhinoPro.Properties.Resources.DeleteHS;
			this.bnDeletePrinterSymbol.Name = "bnDeletePrinterSymbol";
			this.bnDeletePrinterSymbol.Click += new System.EventHandler(this.bnDeletePrinterSymbol_Click);
			// 
			// bnDeletePrinterSymbolsAll
			// 
			resources.ApplyResources(this.bnDeletePrinterSymbolsAll, "bnDeletePrinterSymbolsAll");
			this.bnDeletePrinterSymbolsAll.Image = ImageResources.DeleteAll;
			this.bnDeletePrinterSymbolsAll.Name = "bnDeletePrinterSymbolsAll";
			this.bnDeletePrinterSymbolsAll.Click += new System.EventHandler(this.bnDeletePrinterSymbolsAll_Click);
			// 
			// llPrinterSymbols
			// 
			resources.ApplyResources(this.llPrinterSymbols, "llPrinterSymbols");
			this.llPrinterSymbols.AutoEllipsis = true;
			this.llPrinterSymbols.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.llPrinterSymbols.ForeColor = System.Drawing.Color.White;
			this.llPrinterSymbols.Name = "llPrinterSymbols";
			this.toolTip1.SetToolTip(this.llPrinterSymbols, resources.GetString("llPrinterSymbols.ToolTip"));
			// 
			// tshLibrary
			// 
			resources.ApplyResources(this.tshLibrary, "tshLibrary");
			this.tshLibrary.Controls.Add(this.tlpLibrary);
			this.tshLibrary.Name = "tshLibrary";
			this.toolTip1.SetToolTip(this.tshLibrary, resources.GetString("tshLibrary.ToolTip"));
			this.tshLibrary.UseVisualStyleBackColor = true;
			// 
			// tlpLibrary
			// 
			resources.ApplyResources(this.tlpLibrary, "tlpLibrary");
			this.tlpLibrary.Controls.Add(this.pnPCLibrary, 0, 0);
			this.tlpLibrary.Controls.Add(this.tableLayoutPanel3, 1, 0);
			this.tlpLibrary.Controls.Add(this.pnPrinterLibrary, 2, 0);
			this.tlpLibrary.Name = "tlpLibrary";
			this.toolTip1.SetToolTip(this.tlpLibrary, resources.GetString("tlpLibrary.ToolTip"));
			// 
			// pnPCLibrary
			// 
			resources.ApplyResources(this.pnPCLibrary, "pnPCLibrary");
			this.pnPCLibrary.Controls.Add(this.pnPCLibrary2);
			this.pnPCLibrary.Controls.Add(this.llPCLibrary);
			this.pnPCLibrary.Name = "pnPCLibrary";
			this.toolTip1.SetToolTip(this.pnPCLibrary, resources.GetString("pnPCLibrary.ToolTip"));
			// 
			// pnPCLibrary2
			// 
			resources.ApplyResources(this.pnPCLibrary2, "pnPCLibrary2");
			this.pnPCLibrary2.Controls.Add(this.lvPCLibrary);
			this.pnPCLibrary2.Controls.Add(this.toolbarPCLibrary);
			this.pnPCLibrary2.Name = "pnPCLibrary2";
			this.toolTip1.SetToolTip(this.pnPCLibrary2, resources.GetString("pnPCLibrary2.ToolTip"));
			// 
			// lvPCLibrary
			// 
			resources.ApplyResources(this.lvPCLibrary, "lvPCLibrary");
			this.lvPCLibrary.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvPCLibrary.HideSelection = false;
			this.lvPCLibrary.HintImage = ImageResources.pcTransparent;
			this.lvPCLibrary.HintImageSize = new System.Drawing.Size(150, 150);
			this.lvPCLibrary.HoverSelection = true;
			this.lvPCLibrary.Name = "lvPCLibrary";
			this.lvPCLibrary.TileSize = new System.Drawing.Size(40, 40);
			this.toolTip1.SetToolTip(this.lvPCLibrary, resources.GetString("lvPCLibrary.ToolTip"));
			this.lvPCLibrary.UseCompatibleStateImageBehavior = false;
			this.lvPCLibrary.View = System.Windows.Forms.View.List;
			this.lvPCLibrary.SelectedIndexChanged += new System.EventHandler(this.lvPCLibrary_SelectedIndexChanged);
			// 
			// toolbarPCLibrary
			// 
			this.toolbarPCLibrary.AllowMerge = false;
			resources.ApplyResources(this.toolbarPCLibrary, "toolbarPCLibrary");
			this.toolbarPCLibrary.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbarPCLibrary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnEditMyLibrary});
			this.toolbarPCLibrary.Name = "toolbarPCLibrary";
			this.toolTip1.SetToolTip(this.toolbarPCLibrary, resources.GetString("toolbarPCLibrary.ToolTip"));
			// 
			// bnEditMyLibrary
			// 
			resources.ApplyResources(this.bnEditMyLibrary, "bnEditMyLibrary");
			this.bnEditMyLibrary.Image = ImageResources.Textbox;
			this.bnEditMyLibrary.Name = "bnEditMyLibrary";
			this.bnEditMyLibrary.Click += new System.EventHandler(this.bnEditMyLibrary_Click);
			// 
			// llPCLibrary
			// 
			resources.ApplyResources(this.llPCLibrary, "llPCLibrary");
			this.llPCLibrary.BackColor = System.Drawing.SystemColors.Control;
			this.llPCLibrary.ForeColor = System.Drawing.Color.Black;
			this.llPCLibrary.Name = "llPCLibrary";
			this.toolTip1.SetToolTip(this.llPCLibrary, resources.GetString("llPCLibrary.ToolTip"));
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.bnTransferLibraryToPrinter, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.bnTransferLibraryToPC, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.toolTip1.SetToolTip(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTip"));
			// 
			// bnTransferLibraryToPrinter
			// 
			resources.ApplyResources(this.bnTransferLibraryToPrinter, "bnTransferLibraryToPrinter");
			this.bnTransferLibraryToPrinter.Name = "bnTransferLibraryToPrinter";
			this.toolTip1.SetToolTip(this.bnTransferLibraryToPrinter, resources.GetString("bnTransferLibraryToPrinter.ToolTip"));
			this.bnTransferLibraryToPrinter.UseVisualStyleBackColor = true;
			this.bnTransferLibraryToPrinter.Click += new System.EventHandler(this.bnTransferLibraryToPrinter_Click);
			// 
			// bnTransferLibraryToPC
			// 
			resources.ApplyResources(this.bnTransferLibraryToPC, "bnTransferLibraryToPC");
			this.bnTransferLibraryToPC.Name = "bnTransferLibraryToPC";
			this.toolTip1.SetToolTip(this.bnTransferLibraryToPC, resources.GetString("bnTransferLibraryToPC.ToolTip"));
			this.bnTransferLibraryToPC.UseVisualStyleBackColor = true;
			this.bnTransferLibraryToPC.Click += new System.EventHandler(this.bnTransferLibraryToPC_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// pnPrinterLibrary
			// 
			resources.ApplyResources(this.pnPrinterLibrary, "pnPrinterLibrary");
			this.pnPrinterLibrary.Controls.Add(this.pnPrinterLibrary2);
			this.pnPrinterLibrary.Controls.Add(this.llPrinterLibrary);
			this.pnPrinterLibrary.Name = "pnPrinterLibrary";
			this.toolTip1.SetToolTip(this.pnPrinterLibrary, resources.GetString("pnPrinterLibrary.ToolTip"));
			// 
			// pnPrinterLibrary2
			// 
			resources.ApplyResources(this.pnPrinterLibrary2, "pnPrinterLibrary2");
			this.pnPrinterLibrary2.Controls.Add(this.lvPrinterLibrary);
			this.pnPrinterLibrary2.Controls.Add(this.toolbarPrinterLibrary);
			this.pnPrinterLibrary2.Name = "pnPrinterLibrary2";
			this.toolTip1.SetToolTip(this.pnPrinterLibrary2, resources.GetString("pnPrinterLibrary2.ToolTip"));
			// 
			// lvPrinterLibrary
			// 
			resources.ApplyResources(this.lvPrinterLibrary, "lvPrinterLibrary");
			this.lvPrinterLibrary.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvPrinterLibrary.HideSelection = false;
			this.lvPrinterLibrary.HintImage = ImageResources.transferNoArrowsTransparent;
			this.lvPrinterLibrary.HintImageSize = new System.Drawing.Size(150, 150);
			this.lvPrinterLibrary.HoverSelection = true;
			this.lvPrinterLibrary.Name = "lvPrinterLibrary";
			this.lvPrinterLibrary.TileSize = new System.Drawing.Size(40, 40);
			this.toolTip1.SetToolTip(this.lvPrinterLibrary, resources.GetString("lvPrinterLibrary.ToolTip"));
			this.lvPrinterLibrary.UseCompatibleStateImageBehavior = false;
			this.lvPrinterLibrary.View = System.Windows.Forms.View.List;
			this.lvPrinterLibrary.SelectedIndexChanged += new System.EventHandler(this.lvPrinterLibrary_SelectedIndexChanged);
			this.lvPrinterLibrary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPrinterLibrary_KeyDown);
			// 
			// toolbarPrinterLibrary
			// 
			this.toolbarPrinterLibrary.AllowMerge = false;
			resources.ApplyResources(this.toolbarPrinterLibrary, "toolbarPrinterLibrary");
			this.toolbarPrinterLibrary.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbarPrinterLibrary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnSortPrinterLibraryAZ,
            this.toolStripSeparator1,
            this.bnDeletePrinterLibrary,
            this.bnDeleteAllPrinerLibrary});
			this.toolbarPrinterLibrary.Name = "toolbarPrinterLibrary";
			this.toolTip1.SetToolTip(this.toolbarPrinterLibrary, resources.GetString("toolbarPrinterLibrary.ToolTip"));
			// 
			// bnSortPrinterLibraryAZ
			// 
			resources.ApplyResources(this.bnSortPrinterLibraryAZ, "bnSortPrinterLibraryAZ");
			this.bnSortPrinterLibraryAZ.Image = ImageResources.Sort;
			this.bnSortPrinterLibraryAZ.Name = "bnSortPrinterLibraryAZ";
			this.bnSortPrinterLibraryAZ.Click += new System.EventHandler(this.bnSortPrinterLibraryAZ_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// bnDeletePrinterLibrary
			// 
			resources.ApplyResources(this.bnDeletePrinterLibrary, "bnDeletePrinterLibrary");
			this.bnDeletePrinterLibrary.Image = global::DYMO.RhinoPro.Properties.Resources.DeleteHS;
			this.bnDeletePrinterLibrary.Name = "bnDeletePrinterLibrary";
			this.bnDeletePrinterLibrary.Click += new System.EventHandler(this.bnDeletePrinterLibrary_Click);
			// 
			// bnDeleteAllPrinerLibrary
			// 
			resources.ApplyResources(this.bnDeleteAllPrinerLibrary, "bnDeleteAllPrinerLibrary");
			this.bnDeleteAllPrinerLibrary.Image = ImageResources.DeleteAll;
			this.bnDeleteAllPrinerLibrary.Name = "bnDeleteAllPrinerLibrary";
			this.bnDeleteAllPrinerLibrary.Click += new System.EventHandler(this.bnDeleteAllPrinerLibrary_Click);
			// 
			// llPrinterLibrary
			// 
			resources.ApplyResources(this.llPrinterLibrary, "llPrinterLibrary");
			this.llPrinterLibrary.AutoEllipsis = true;
			this.llPrinterLibrary.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
			this.llPrinterLibrary.ForeColor = System.Drawing.Color.White;
			this.llPrinterLibrary.Name = "llPrinterLibrary";
			this.toolTip1.SetToolTip(this.llPrinterLibrary, resources.GetString("llPrinterLibrary.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Image = global::DYMO.RhinoPro.Properties.Resources.WarningHS;
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// folderBrowserDialog
			// 
			resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.AddExtension = false;
			this.openFileDialog1.CheckFileExists = false;
			this.openFileDialog1.FileName = "openFileDialog1";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			this.openFileDialog1.InitialDirectory = ".";
			// 
			// DeviceManagerForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bnHelp);
			this.Controls.Add(this.llStatus);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.bnDownload);
			this.Controls.Add(this.bnClose);
			this.HelpButton = true;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceManagerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DeviceManagerForm_HelpButtonClicked);
			this.Shown += new System.EventHandler(this.DeviceManagerForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceManagerForm_FormClosing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DeviceManagerForm_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DeviceManagerForm_KeyDown);
			this.Load += new System.EventHandler(this.DeviceManagerForm_Load);
			this.splitContainerLabels.Panel1.ResumeLayout(false);
			this.splitContainerLabels.Panel2.ResumeLayout(false);
			this.splitContainerLabels.ResumeLayout(false);
			this.tlpLabels.ResumeLayout(false);
			this.tlpLabels.PerformLayout();
			this.pnPCLabels.ResumeLayout(false);
			this.pnPrinterLabels2.ResumeLayout(false);
			this.pnPrinterLabels2.PerformLayout();
			this.toolbarPrinterLabels.ResumeLayout(false);
			this.toolbarPrinterLabels.PerformLayout();
			this.pnPrinterLabels.ResumeLayout(false);
			this.pnPCLabels2.ResumeLayout(false);
			this.pnPCLabels2.PerformLayout();
			this.toolbarPCLabels.ResumeLayout(false);
			this.toolbarPCLabels.PerformLayout();
			this.tlpTransferButtons.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tshLabels.ResumeLayout(false);
			this.tshLSymbols.ResumeLayout(false);
			this.tlpSymbols.ResumeLayout(false);
			this.tlpSymbols.PerformLayout();
			this.pnPCSymbols.ResumeLayout(false);
			this.pnPCSymbols2.ResumeLayout(false);
			this.pnPCSymbols2.PerformLayout();
			this.toolbarPCSymbols.ResumeLayout(false);
			this.toolbarPCSymbols.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.pnPrinterSymbols.ResumeLayout(false);
			this.pnPrinterSymbols2.ResumeLayout(false);
			this.pnPrinterSymbols2.PerformLayout();
			this.toolbarPrinterSymbols.ResumeLayout(false);
			this.toolbarPrinterSymbols.PerformLayout();
			this.tshLibrary.ResumeLayout(false);
			this.tlpLibrary.ResumeLayout(false);
			this.tlpLibrary.PerformLayout();
			this.pnPCLibrary.ResumeLayout(false);
			this.pnPCLibrary2.ResumeLayout(false);
			this.pnPCLibrary2.PerformLayout();
			this.toolbarPCLibrary.ResumeLayout(false);
			this.toolbarPCLibrary.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.pnPrinterLibrary.ResumeLayout(false);
			this.pnPrinterLibrary2.ResumeLayout(false);
			this.pnPrinterLibrary2.PerformLayout();
			this.toolbarPrinterLibrary.ResumeLayout(false);
			this.toolbarPrinterLibrary.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region create form

		/// <summary>
		/// Opens the device of the framework's current printer; throws for a network or
		/// disconnected printer.
		/// </summary>
		public DeviceManagerForm(RhinoFramework framework)
		{
			// InitializeComponent must run before the saved size is applied and before the device
			// manager is created, because OnProgress touches progressBar.
			this._framework = framework;
			this._validationErrors = new List<ValidationError>();
			this._sortAscending = true;
			this.InitializeComponent();
			// An empty saved size means none was stored yet, so the designer size stays.
			if (!Preferences.Instance.DeviceManagerFormSize.IsEmpty)
				this.Size = Preferences.Instance.DeviceManagerFormSize;
			this._deviceManager = new DeviceManager(framework.CommLibraryAdapter, framework.CurrentPrinter, this.OnProgress,
				framework.SymbolManager, Preferences.Instance.Units);
		}

		/// <summary>
		/// Opens the form modally and disposes it afterwards. The PC folder comes from the
		/// preference, with the Personal folder as the fallback when it is empty.
		/// </summary>
		public static void ShowForm(RhinoFramework framework)
		{
			using (DeviceManagerForm form = new DeviceManagerForm(framework))
			{
				form.CurrentLabelFolder = Preferences.Instance.LastUsedDeviceManagerPCLabelsFolder;
				if (form.CurrentLabelFolder == "")
				{
					form.CurrentLabelFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
				form.ShowDialog();
			}
		}

		#endregion

		#region public poperties

		public string CurrentLabelFolder
		{
			get { return this._currentLabelFolder; }
			set { this._currentLabelFolder = value; }
		}

		#endregion


		#region device manager progress

		/// <summary>
		/// Progress callback for DeviceManager transfers. It copies the range and position into the
		/// progress bar, casting each value to int. When a cancel was requested it reports
		/// cancelled and sets UploadCancelled as well. DoEvents lets Escape, close and power
		/// messages be processed during the blocking transfer; that is the only point at which
		/// those handlers can set _uploadingCancelled.
		/// </summary>
		private void OnProgress(uint min, uint max, uint progress, out bool cancelled)
		{
			this.progressBar.Minimum = (int)min;
			this.progressBar.Maximum = (int)max;
			this.progressBar.Value = (int)progress;
			cancelled = false;
			if (this._uploadingCancelled) 
			{
				cancelled = true;
				this._deviceManager.UploadCancelled = true;
			}
			Application.DoEvents();
		}

		#endregion

		#region private memebres

		/// <summary>
		/// Notification names passed to NotificationManager after PC symbols or the PC library are
		/// edited from this form.
		/// </summary>
		public const string SymbolManagerChanged = "DeviceManagerForm.SymbolManagerChanged";
		public const string LibraryManagerChanged = "DeviceManagerForm.SymbolManagerChanged";
		const int _suspendCancelledTooltopHeight = 54;
		/// <summary>
		/// The folder whose *.rhino files make up the PC label list, and the destination for labels
		/// copied from the printer.
		/// </summary>
		private string _currentLabelFolder;
		private readonly RhinoFramework _framework;
		private DeviceManager _deviceManager;
		/// <summary>
		/// Cached result of GetValidatationErrors. It drives the error pane, the printer label
		/// icons and the download guard.
		/// </summary>
		private readonly List<ValidationError> _validationErrors;
		/// <summary>
		/// _uploading is true only during PerformUpload in the Shown handler; _uploadingCancelled
		/// asks OnProgress to stop that upload.
		/// </summary>
		bool _uploading;
		bool _uploadingCancelled;
		/// <summary>
		/// _downloading is true only during PerformDownload; _suspending marks a close caused by a
		/// system suspend.
		/// </summary>
		bool _downloading;
		bool _suspending;

		/// <summary>
		/// True means the next sort click sorts A–Z.
		/// </summary>
		private bool _sortAscending;
		private System.ComponentModel.IContainer components;
		private Button bnClose;
		private Button bnDownload;
		private DYMO.Controls.TabControl tabControl;
		private TabPage tshLabels;
		private TabPage tshLSymbols;
		private ProgressBar progressBar;
		private Label llStatus;
		private TabPage tshLibrary;
		private ToolTip toolTip1;
		private SplitContainer splitContainerLabels;
		private TableLayoutPanel tlpLabels;
		private Panel pnPCLabels;
		private Panel pnPrinterLabels;
		private TableLayoutPanel tlpTransferButtons;
		public Button bnTransferLabelsToPrinter;
		private Button bnTransferLabelsToPC;
		private DYMO.Controls.ListView lvValidationErrors;
		private Label llDescription;
		private ImageList imageList1;
		private FolderBrowserDialog folderBrowserDialog;
		private OpenFileDialog openFileDialog1;
		
		private ColumnHeader columnHeaderMessage;
		private ColumnHeader columnHeaderFile;
		private ColumnHeader columnHeader1;
		private Label llValidationErrorsCaption;
		private TableLayoutPanel tlpSymbols;
		private Panel pnPCSymbols;
		private Panel pnPCSymbols2;
		private DYMO.Controls.ListView lvPCSymbols;
		private ToolStrip toolbarPCSymbols;
		private ToolStripButton bnImportSymbols;
		private Label llPCSymbols;
		private TableLayoutPanel tableLayoutPanel2;
		private Button bnTransferSymbolsToPrinter;
		private Button bnTransferSymbolsToPC;
		private Label label3;
		private ImageList imageListPCSymbols;
		private ImageList imageListPrinterSymbols;
		private TableLayoutPanel tlpLibrary;
		private Panel pnPCLibrary;
		private Panel pnPCLibrary2;
		private DYMO.Controls.ListView lvPCLibrary;
		private ToolStrip toolbarPCLibrary;
		private ToolStripButton bnEditMyLibrary;
		private Label llPCLibrary;
		private Panel pnPrinterLibrary;
		private Panel pnPrinterLibrary2;
		private DYMO.Controls.ListView lvPrinterLibrary;
		private ToolStrip toolbarPrinterLibrary;
		private ToolStripButton bnSortPrinterLibraryAZ;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton bnDeletePrinterLibrary;
		private ToolStripButton bnDeleteAllPrinerLibrary;
		private Label llPrinterLibrary;
		private TableLayoutPanel tableLayoutPanel3;
		private Button bnTransferLibraryToPrinter;
		private Button bnTransferLibraryToPC;
		private Label label4;
		private Panel pnPrinterLabels2;
		public DYMO.Controls.ListView lvPrinterLabels;
		private ToolStrip toolbarPrinterLabels;
		public ToolStripButton bnDeletePrinterLabel;
		public ToolStripButton bnDeleteAllPrinterLabels;
		private Label llPrinterLabels;
		private Panel pnPCLabels2;
		private DYMO.Controls.ListView lvPCLabels;
		private ToolStrip toolbarPCLabels;
		private ToolStripButton bnChangeLabelFolder;
		private Label llPCLabels;
		private ToolStripSeparator toolStripSeparator3;
		private Panel pnPrinterSymbols;
		private Panel pnPrinterSymbols2;
		private DYMO.Controls.ListView lvPrinterSymbols;
		private ToolStrip toolbarPrinterSymbols;
		private ToolStripButton bnDeletePrinterSymbol;
		private ToolStripButton bnDeletePrinterSymbolsAll;
		private Label llPrinterSymbols;
		private Label label1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton bnMovePrinterLabelUp;
		private ToolStripButton bnMovePrinterLabelDown;
		private Button bnHelp;
		
		#endregion
	}
}
