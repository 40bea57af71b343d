/*
 * Drives the main window through the App harness the way a user would. Each test builds an App,
 * arms App.OnDialog for every modal dialog a handler will open, and only then calls the handler
 * through Click, because the modal dialog blocks until it closes. Afterwards the test checks the
 * label template, the label data, the grid, or the files the printer writes under the App's Root.
 * Controls, handlers and private fields are reached by name through reflection. A renamed member
 * therefore fails only when the test runs, not when it compiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro;
using DYMO.RhinoPro.SDK;
using DYMO.RhinoPro.Wizard;
using Xunit;

namespace DYMO.RhinoPro.Tests
{
	/// <summary>
	/// Each test owns its App inside a using block, so its folder, its config folder and its window
	/// go away even when an assertion fails.
	/// </summary>
	public class AppTests
	{
		/// <summary>
		/// File > New, choosing the label type of that name.
		/// </summary>
		private static void NewLabel(App app, string name)
		{
			// Armed before the Click below, since the New dialog is only reachable once the
			// handler has shown it.
			App.OnDialog<NewLabelForm>(dialog =>
			{
				ListView list = App.Field<ListView>(dialog, "lvLabels");
				// Every item is set, so only items whose text equals the name end up selected; a
				// name matching none leaves nothing selected.
				foreach (ListViewItem item in list.Items)
					item.Selected = item.Text == name;
				// Setting DialogResult on a modal form closes it, and the handler then reads the
				// selection.
				dialog.DialogResult = DialogResult.OK;
			});
			app.Click("miFileNew_Click");
		}

		[Fact]
		public void WindowOpensWithAnUntitledLabel()
		{
			using (App app = new App())
			{
				Assert.Contains(Strings.Untitled, app.Form.Text);
				Assert.IsType<GeneralLabel>(app.Form.Framework.LabelTemplate);
			}
		}

		[Fact]
		public void FileNewCreatesALabelOfTheChosenType()
		{
			using (App app = new App())
			{
				NewLabel(app, Strings.NewLabel_TerminalBlockName);
				Assert.IsType<TerminalBlockLabel>(app.Form.Framework.LabelTemplate);
				Assert.Equal(8, app.Form.Framework.LabelData.DataTable.Columns.Count);
			}
		}

		[Fact]
		public void AFileGivenAtStartOpensAndSavesBack()
		{
			// A second root of its own, so the file exists before the App starts and outlives the
			// App's own root.
			using (SimRoot root = new SimRoot())
			{
				string file = Path.Combine(root.Path, "cables.rhino");
				// A separate framework writes the file, so the window must open it only through
				// the command file name.
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(FlagLabel));
				framework.LabelManager.InsertSequence(new List<string> { "W1", "W2" }, 0, 0, BarcodeType.None);
				framework.LabelManager.SaveToFile(file);

				using (App app = new App(file))
				{
					Assert.IsType<FlagLabel>(app.Form.Framework.LabelTemplate);
					Assert.Contains("cables", app.Form.Text);
					// Row 1, column 0 holds the second inserted value, W2.
					Assert.Equal("W2", app.Cell(1, 0));

					app.Grid.SelectCell(1, 0);
					// Edited through the grid rather than the data, so the form sees the change
					// before Save.
					app.Grid.UpdateDataCellContent("W3", false, false);
					app.Click("miFileSave_Click");
				}
				// The same framework reloads the file after the window is gone, which shows that
				// Save wrote back to the file given at start.
				framework.LabelManager.LoadFromFile(file);
				Assert.Equal("W3", framework.LabelData[1, 0].ToString());
			}
		}

		[Fact]
		public void FileExitSavesTheRecentFilesThatTheNextStartOffers()
		{
			using (App app = new App())
			{
				string file = Path.Combine(app.Root.Path, "cables.rhino");
				Preferences.Instance.AddIntoRecentFilesList(file);
				app.Click("miFileExit_Click");
				Assert.True(app.Form.IsDisposed);

				// The next start reads the list back from the preferences file.
				Preferences.Instance.ClearRecentFilesList();
				// The new form is never shown, so its recent-files menu must already be filled
				// once it is constructed.
				using (MainForm next = new MainForm())
					Assert.Equal(file, App.Field<ToolStripMenuItem>(next, "miFileRecent").DropDownItems[0].Tag);
			}
		}

		[Fact]
		public void PrintSendsTheChosenCopiesToThePrinter()
		{
			using (App app = new App())
			{
				app.Paste("A", "B", "C");
				App.OnDialog<PrintForm>(dialog =>
				{
					// Two copies from row 2 of three rows print rows 2 and 3 twice, which makes
					// the four pages counted below.
					App.Field<NumericUpDown>(dialog, "_copies").Value = 2;
					App.Field<TextBox>(dialog, "_from").Text = "2";
					dialog.AcceptButton.PerformClick();
				});
				app.Click("miFilePrint_Click");
				// Each printed page appears as one PNG in the printer's printed folder.
				string[] pages = Directory.GetFiles(Path.Combine(app.Root.Printer, "printed"), "*.png");
				Assert.Equal(4, pages.Length);
				using (Bitmap page = new Bitmap(pages[0]))
					Assert.True(page.Width > page.Height);
			}
		}

		[Fact]
		public void ImportReadsBackExportedData()
		{
			using (App app = new App())
			{
				// The comma checks that export and import keep a value containing the separator as
				// one cell.
				app.Paste("one", "two, with comma");
				string file = Path.Combine(app.Root.Path, "data.csv");
				ExportManager export = new ExportManager();
				export.LabelData = app.Form.Framework.LabelData;
				export.ExportToFile(file);

				// This row must vanish again, since the import below clears the data first.
				app.Paste("three");
				App.OnDialog<ImportDataForm>(dialog =>
				{
					App.Field<TextBox>(dialog, "tbFile").Text = file;
					// Skipping the first row of the file still leaves "one" in row 0, as asserted
					// below.
					App.Field<CheckBox>(dialog, "chkIgnoreFirstRow").Checked = true;
					App.Field<CheckBox>(dialog, "chkClearData").Checked = true;
					// The Import button's handler is called directly and closes the dialog itself.
					App.Call(dialog, "bnImport_Click", dialog, EventArgs.Empty);
				});
				app.Click("miFileImport_Click");
				Assert.Equal("one", app.Cell(0, 0));
				Assert.Equal("two, with comma", app.Cell(1, 0));
				Assert.Equal(2, app.Form.Framework.LabelData.RowsCount);
			}
		}

		[Fact]
		public void InsertSymbolPutsTheChosenSymbolInTheCell()
		{
			using (App app = new App())
			{
				App.OnDialog<InsertSymbolForm>(dialog =>
				{
					App.Field<SymbolMap>(dialog, "symbolMapRhinoSymbols").SelectedIndex = 0;
					dialog.DialogResult = DialogResult.OK;
				});
				app.Grid.SelectCell(0, 0);
				app.Click("miInsertSymbol_Click");
				// Ends the edit so the symbol reaches the label data before it is read.
				app.Grid.EndEdit();
				Assert.IsType<CellDataSymbol>(app.Form.Framework.LabelData[0, 0].Items.First());
			}
		}

		[Fact]
		public void InsertBarcodePutsABarcodeInTheCell()
		{
			using (App app = new App())
			{
				bool refused = false;
				App.OnDialog<BarcodeSettingsForm>(dialog =>
				{
					// A type the printer doesn't offer leaves no type chosen: OK asks for one.
					dialog.BarcodeType = BarcodeType.Codabar;
					dialog.BarcodeData = "ABC123";
					// The ready test skips the settings form itself, which is also modal and
					// visible, and closes only the message box that the refused OK shows.
					App.OnDialog<Form>(box => box.Close(), box => !(box is BarcodeSettingsForm) && box.Modal);
					App.Call(dialog, "bnOK_Click", dialog, EventArgs.Empty);
					// A result still at None means the dialog stayed open after the first OK.
					refused = dialog.DialogResult == DialogResult.None;
					dialog.BarcodeType = BarcodeType.Code39;
					App.Call(dialog, "bnOK_Click", dialog, EventArgs.Empty);
				});
				app.Grid.SelectCell(0, 0);
				app.Click("miInsertBarcode_Click");
				app.Grid.EndEdit();
				Assert.True(refused);
				CellDataBarcode barcode = Assert.IsType<CellDataBarcode>(app.Form.Framework.LabelData[0, 0].Items.First());
				Assert.Equal(BarcodeType.Code39, barcode.Type);
			}
		}

		[Fact]
		public void LibraryTextIsInsertedAndUndone()
		{
			using (App app = new App())
			{
				app.Grid.SelectCell(0, 0);
				// The handler reads the entry from its sender, so a menu item with that text is
				// passed instead of the form.
				app.Click("miLibraryItem_Click", new ToolStripMenuItem("GND"));
				app.Grid.EndEdit();
				Assert.Equal("GND", app.Cell(0, 0));

				app.Click("miEditUndo_Click");
				// Undo leaves no rows at all, so the insert itself created row 0.
				Assert.Equal(0, app.Form.Framework.LabelData.RowsCount);
				app.Click("miEditRedo_Click");
				Assert.Equal("GND", app.Cell(0, 0));
			}
		}

		[Fact]
		public void SerializeFillsRowsFromThePattern()
		{
			using (App app = new App())
			{
				App.OnDialog<SerializationForm>(dialog =>
				{
					SerializationFormPattern pattern = App.Field<SerializationFormPattern>(dialog, "ucPattern1");
					// With the caret on the 8, the key-up event lets the pattern control take that
					// selection before the Select button uses it.
					pattern.Pattern = "A8";
					pattern.GetTextBox32Control.Select(1, 1);
					App.Call(pattern, "tbPattern_KeyUp", pattern, new KeyEventArgs(Keys.Right));
					App.Call(dialog, "selectButton_Click", dialog, EventArgs.Empty);
					// A count of 3 starting from A8 gives A8, A9 and A10, so row 2 holds A10.
					App.Field<Control>(dialog, "tbCounter1").Text = "3";
					App.Field<Button>(dialog, "okButton").PerformClick();
				});
				app.Grid.SelectCell(0, 0);
				app.Click("miInsertSerialize_Click");
				Assert.Equal(3, app.Form.Framework.LabelData.RowsCount);
				Assert.Equal("A10", app.Cell(2, 0));
			}
		}

		[Fact]
		public void APropertyChangedInThePaneChangesTheLabelAndIsUndone()
		{
			using (App app = new App())
			{
				object selected = app.Field<RhinoProGrid>("rhinoProGrid").SelectedObject;
				PropertyDescriptor border = TypeDescriptor.GetProperties(selected)["Border"];
				// Set through the property descriptor, as the pane does, so the change goes
				// through the same path that undo records.
				border.SetValue(selected, true);
				Assert.True(app.Form.Framework.LabelTemplate.HasBorder);
				Assert.True(app.Form.Modified);

				app.Click("miEditUndo_Click");
				Assert.False(app.Form.Framework.LabelTemplate.HasBorder);
			}
		}

		[Fact]
		public void ATapeWidthChosenInThePaneIsTheNextLabelsWidth()
		{
			// Preferences is shared by all tests, so the width is saved here and restored in
			// finally.
			TapeWidth lastUsed = Preferences.Instance.LastUsedTapeWidth;
			try
			{
				using (App app = new App())
				{
					// As the pane's drop-down sets it, through the grid the pane shows.
					object shown = ((System.Windows.Forms.PropertyGrid)app.Field<RhinoProGrid>("rhinoProGrid").Controls[0]).SelectedObject;
					PropertyDescriptor tapeWidth = TypeDescriptor.GetProperties(shown)["TapeWidth"];
					// A copy of the current value with only the width changed, as the drop-down
					// makes it.
					RangeTapeWidth value = new RangeTapeWidth((RangeTapeWidth)tapeWidth.GetValue(shown)) { _tapeWidth = TapeWidth.Standard24mm };
					tapeWidth.SetValue(shown, value);

					// The label changed: not saved.
					App.OnDialog<Form>(box => box.DialogResult = DialogResult.No, box => box != app.Form && box.Modal);
					NewLabel(app, Strings.NewLabel_GeneralName);
					Assert.Equal(TapeWidth.Standard24mm, app.Form.Framework.LabelTemplate.TapeWidth);
				}
			}
			finally
			{
				Preferences.Instance.LastUsedTapeWidth = lastUsed;
			}
		}

		[Fact]
		public void ACellImageIsPlacedInTheSelectedCell()
		{
			using (App app = new App())
			{
				app.Paste("A");
				App.OnDialog<ImageEditorForm>(dialog =>
				{
					dialog.SelectedImage = new Bitmap(40, 20);
					dialog.AcceptButton.PerformClick();
				});
				// The handler name is matched case-sensitively by reflection, so its odd casing
				// must stay as it is.
				app.Click("miInsertImageCell_CLick");
				Assert.Contains(app.Form.Framework.LabelTemplate.AllCells, cell => cell.HasGraphics);
			}
		}

		[Fact]
		public void APrinterWithoutTheLastUsedWidthStartsAndMakesNewLabels()
		{
			// The printer lists only 24 mm tapes, so both the first label and a new one must use
			// that width.
			using (App app = new App(printerIni: "Tapes=24"))
			{
				Assert.Equal(TapeWidth.Standard24mm, app.Form.Framework.LabelTemplate.TapeWidth);
				NewLabel(app, Strings.NewLabel_FlagName);
				Assert.Equal(TapeWidth.Standard24mm, app.Form.Framework.LabelTemplate.TapeWidth);
			}
		}

		[Fact]
		public void TheWizardStaysOpenOnAnInvalidPage()
		{
			using (App app = new App())
			{
				bool open = false;
				App.OnDialog<StartUpWizard>(dialog =>
				{
					App.Field<ListBox>(dialog, "lbLabelTypes").SelectedIndex = 5;
					// Zero terminals makes the wizard's first page invalid, so Finish must raise a
					// warning instead of closing.
					App.Field<ComboBox>(dialog.PageCollection.GetPage(0), "cbTerminals").Text = "0";
					bool closed = false;
					dialog.FormClosed += (sender, e) => closed = true;
					// The warning about the page is answered.
					App.OnDialog<Form>(box => box.Close(), box => !(box is StartUpWizard) && box.Modal);
					App.Field<Button>(dialog, "buttonFinish").PerformClick();
					// Lets FormClosed run if Finish did close the wizard.
					App.Pump();
					// The harness cancels a modal form left at None after the action, so the Click
					// below still returns.
					open = !closed && dialog.DialogResult == DialogResult.None;
				});
				app.Click("miToolsWizard_Click");
				Assert.True(open);
			}
		}

		[Fact]
		public void TheWizardsWireMarkerPageMakesAFlagLabel()
		{
			using (App app = new App())
			{
				App.OnDialog<StartUpWizard>(dialog =>
				{
					App.Field<ListBox>(dialog, "lbLabelTypes").SelectedIndex = 0;
					App.Field<Button>(dialog, "buttonFinish").PerformClick();
				});
				app.Click("miToolsWizard_Click");
				Assert.IsType<FlagLabel>(app.Form.Framework.LabelTemplate);
			}
		}

		[Fact]
		public void TheWizardMakesAPatchPanelLabelWithTheFilesData()
		{
			using (App app = new App())
			{
				string file = Path.Combine(app.Root.Path, "ports.csv");
				File.WriteAllLines(file, new[] { "A1,A2,A3", "B1,B2,B3", "C1,C2,C3" });
				App.OnDialog<StartUpWizard>(dialog =>
				{
					App.Field<ListBox>(dialog, "lbLabelTypes").SelectedIndex = 3;
					// As the data page's Import button leaves it.
					typeof(WizardItem_DataSourcePage).GetField("_dataFilename", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.SetValue(dialog.PageCollection.GetPage(2), file);
					App.Field<Button>(dialog, "buttonFinish").PerformClick();
				});
				app.Click("miToolsWizard_Click");
				Assert.IsType<PatchPanelLabel>(app.Form.Framework.LabelTemplate);
				// Nine values over six ports: two rows, and the grid's new row.
				Assert.Equal(2, app.Form.Framework.LabelData.RowsCount);
				Assert.Equal(3, app.Grid.RowCount);
				// The DataGridView indexer takes the column first, so this is row 1, column 2; six
				// ports per row put C1 to C3 in row 1.
				Assert.Equal("C3", app.Grid[2, 1].Value.ToString());
			}
		}

		[Fact]
		public void RowsTypedOneAfterTheOtherAreTheLabelsRows()
		{
			using (App app = new App())
			{
				foreach (string text in new[] { "R1", "R2" })
				{
					// Into the new row, ended as the end-edit key ends it.
					app.Grid.CurrentCell = app.Grid[0, app.Grid.NewRowIndex];
					// Typing into the new row opens the cell editor that EndEdit then commits.
					app.Type(text);
					app.Grid.EndEdit();
					App.Pump();
				}
				Assert.Equal(new[] { "R1", "R2" }, new[] { app.Cell(0, 0), app.Cell(1, 0) });
				Assert.Equal(2, app.Form.Framework.LabelData.RowsCount);
				Assert.Equal(3, app.Grid.RowCount);
				Assert.True(app.Form.Modified);

				// A backspace, then a delete in the editor: both go from the text, and undo takes
				// back the delete alone.
				app.Grid.CurrentCell = app.Grid[0, app.Grid.NewRowIndex];
				app.Type("abcd");
				LabelDataEditor editor = (LabelDataEditor)app.Grid.EditingControl;
				// The caret between c and d makes backspace remove c, leaving "abd", and delete
				// then remove d, leaving "ab".
				editor.Select(3, 0);
				app.Key(Keys.Back);
				app.Key(Keys.Delete);
				Assert.Equal("ab", editor.Text);
				app.Key(Keys.Control | Keys.Z);
				// The editor's data is checked, not its text, because undo restores the data state
				// from before the delete.
				Assert.Equal("abd", editor.Data.ToString());
			}
		}

		[Fact]
		public void TheDeviceManagerSendsALabelToThePrinter()
		{
			using (App app = new App())
			{
				string folder = Path.Combine(app.Root.Path, "labels");
				Directory.CreateDirectory(folder);
				app.Paste("L1");
				app.Form.Framework.LabelManager.SaveToFile(Path.Combine(folder, "panel.rhino"));
				// The device manager lists the PC labels from this folder.
				Preferences.Instance.LastUsedDeviceManagerPCLabelsFolder = folder;

				// Stays at -1 unless the action runs, so the assertion also fails when the dialog
				// is never handled.
				int sent = -1;
				App.OnDialog<DeviceManagerForm>(dialog =>
				{
					ListView pcLabels = App.Field<ListView>(dialog, "lvPCLabels");
					pcLabels.Items[0].Selected = true;
					App.Call(dialog, "bnTransferLabelsToPrinter_Click", dialog, EventArgs.Empty);
					sent = App.Field<ListView>(dialog, "lvPrinterLabels").Items.Count;
					App.Call(dialog, "bnDownload_Click", dialog, EventArgs.Empty);
					dialog.Close();
				}, dialog => App.Field<ListView>(dialog, "lvPCLabels").Items.Count > 0);
				app.Click("miToolsDeviceManager_Click");
				Assert.Equal(1, sent);
				// The device folder is searched recursively for any XML file that contains the
				// pasted text.
				string[] onDevice = Directory.GetFiles(Path.Combine(app.Root.Printer, "device"), "*.xml", SearchOption.AllDirectories);
				Assert.Contains(onDevice, file => File.ReadAllText(file).Contains("L1"));
			}
		}

		[Fact]
		public void AnImageIsPlacedInTheLeader()
		{
			using (App app = new App())
			{
				NewLabel(app, Strings.NewLabel_TerminalBlockName);
				App.OnDialog<ImageEditorForm>(dialog =>
				{
					dialog.SelectedImage = new Bitmap(40, 20);
					dialog.AcceptButton.PerformClick();
				});
				app.Click("miInsertImageLeader_Click");
				// A terminal block label is a multi-cell label, so the cast reaches its leader
				// cell.
				Assert.NotNull(((MultiCellLabel)app.Form.Framework.LabelTemplate).LeaderCell.Graphic.Image);
			}
		}
	}
}
