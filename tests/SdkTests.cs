/*
 * Drives RhinoFramework without the main window. The tests cover converting between label types,
 * saving and reopening a file, refusing bad files, CSV import, serialization and printer
 * validation. Each test builds its own framework inside a fresh SimRoot. Cell contents are
 * compared as text, either one cell at a time or a whole row through RowTexts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using DYMO.RhinoPro.SDK.CommLibrary;
using Xunit;

namespace DYMO.RhinoPro.Tests
{
	public class SdkTests
	{
		/// <summary>
		/// Wraps plain strings as CellData for the InsertSequence overload that takes cells, unlike
		/// the overload that takes strings and a barcode type.
		/// </summary>
		private static List<CellData> Texts(params string[] texts)
		{
			return texts.Select(t => new CellData(t)).ToList();
		}

		/// <summary>
		/// Gives every column of one row as text, so a whole row can be compared in one assertion.
		/// </summary>
		private static string[] RowTexts(LabelData data, int row)
		{
			return data[row].ItemArray.Select(v => v.ToString()).ToArray();
		}

		[Fact]
		public void EveryLabelTypeIsCreatedAndConvertedKeepingItsData()
		{
			using (new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				foreach (Type type in RhinoCommon.GetLabelTypes())
				{
					// Each pass starts from a new terminal-block label holding a, b, c, so each
					// conversion works on the same data, including the conversion to terminal
					// block itself.
					framework.NewLabel(typeof(TerminalBlockLabel));
					framework.LabelManager.InsertSequence(Texts("a", "b", "c"), 0, 0);
					framework.ConvertLabel(type);

					Assert.IsType(type, framework.LabelTemplate);
					Assert.Equal(framework.LabelTemplate.DataColumnCount, framework.LabelData.DataTable.Columns.Count);
					// Reads the cells row by row and drops empty ones, so the rows and columns may
					// change but a, b, c must keep their order.
					string[] cells = Enumerable.Range(0, framework.LabelData.RowsCount).SelectMany(r => RowTexts(framework.LabelData, r)).Where(t => t != "").ToArray();
					Assert.Equal(new[] { "a", "b", "c" }, cells);
				}
			}
		}

		[Fact]
		public void LabelWithDataIsSavedAndOpenedBackEqual()
		{
			using (SimRoot root = new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(PatchPanelLabel));
				PatchPanelLabel label = (PatchPanelLabel)framework.LabelTemplate;
				// With three cells per row, the values 1, 2 and 3 fill row 0 and 4 wraps to row 1,
				// column 0; the barcode then goes into row 1, column 1.
				label.CellCount = 3;
				label.IsReversed = true;
				framework.LabelManager.InsertSequence(new List<string> { "1", "2", "3", "4" }, 0, 0, BarcodeType.None);
				framework.LabelManager.InsertSequence(new List<string> { "12345" }, 1, 1, BarcodeType.Code128);
				string path = Path.Combine(root.Path, "label" + RhinoConstants.LabelFileExtension);
				framework.SaveLabelFile(path);

				// Opening a general label first means the load must restore the patch-panel type
				// and its settings instead of finding them still in place.
				framework.NewLabel(typeof(GeneralLabel));
				framework.LoadLabelFile(path);

				label = Assert.IsType<PatchPanelLabel>(framework.LabelTemplate);
				Assert.Equal(3, label.CellCount);
				Assert.True(label.IsReversed);
				Assert.Equal(new[] { "1", "2", "3" }, RowTexts(framework.LabelData, 0));
				Assert.Equal("4", framework.LabelData[1, 0].ToString());
				Assert.IsType<CellDataBarcode>(framework.LabelData[1, 1].Items.Single());
			}
		}

		[Fact]
		public void FileOfAnotherVersionOrUnknownTypeIsRefusedAndTheLabelStays()
		{
			using (SimRoot root = new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(FlagLabel));
				TDictionary dict = new TDictionary();
				framework.LabelManager.SaveToDict(dict);
				string path = Path.Combine(root.Path, "other.rhino");

				// A major version one above the program's own must be refused.
				dict["VersionMajor"] = RhinoConstants.VersionMajor + 1;
				new XmlSerializer().WritePropertyList(dict, path);
				Assert.Throws<RhinoException>(() => framework.LoadLabelFile(path));

				dict["VersionMajor"] = RhinoConstants.VersionMajor;
				// With the right version, an unknown label type name must be refused as well.
				dict["LabelType"] = "DYMO.RhinoPro.SDK.NoSuchLabel";
				new XmlSerializer().WritePropertyList(dict, path);
				Assert.Throws<RhinoException>(() => framework.LoadLabelFile(path));

				// After both refusals the flag label is still the current one.
				Assert.IsType<FlagLabel>(framework.LabelTemplate);
			}
		}

		[Fact]
		public void CsvImportFillsRowsAcrossTheColumns()
		{
			using (SimRoot root = new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(TerminalBlockLabel));
				((MultiCellLabel)framework.LabelTemplate).CellCount = 2;
				string path = Path.Combine(root.Path, "data.csv");
				// Traced with two columns: the header line is skipped and the quoted "A;1" stays
				// one value, giving row A;1 | B. Then C, D, E fill C | D and wrap E into a third
				// row whose second cell is empty.
				File.WriteAllText(path, "Name;Value\n\"A;1\";B\nC;D;E\n");

				ImportManager import = new ImportManager();
				import.LabelData = framework.LabelData;
				import.Separator = ';';
				import.SkipFirstLine = true;
				import.ImportFromFile(path);

				Assert.Equal(3, framework.LabelData.RowsCount);
				Assert.Equal(new[] { "A;1", "B" }, RowTexts(framework.LabelData, 0));
				Assert.Equal(new[] { "C", "D" }, RowTexts(framework.LabelData, 1));
				Assert.Equal(new[] { "E", "" }, RowTexts(framework.LabelData, 2));
			}
		}

		[Fact]
		public void SerializationFillsTheSequence()
		{
			using (new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(GeneralLabel));
				// The result is the literal "A-" followed by three values counting up from "08"
				// with their two-digit width kept: 08, 09, 10.
				List<object> pattern = new List<object> { "A-", new SerializationManager.VariableInfo("08", 1, 3) };
				new SerializationManager(SerializationType.Simple, pattern, true).Serialize(framework.LabelData, -1);

				Assert.Equal(new[] { "A-08", "A-09", "A-10" }, Enumerable.Range(0, 3).Select(r => framework.LabelData[r, 0].ToString()));
			}
		}

		[Fact]
		public void ValidationReportsACellTooSmallForItsText()
		{
			using (new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(TerminalBlockLabel));
				MultiCellLabel label = (MultiCellLabel)framework.LabelTemplate;
				// The smallest cell length leaves no room for the long unbroken word.
				label.CellLength = label.MinCellLength;
				framework.LabelManager.InsertSequence(Texts("short", "AnUnbrokenWordFarTooLongForTheSmallestTerminalBlock"), 0, 0);

				ValidationManager vm = new ValidationManager(ValidationType.Printer, framework.CommLibraryAdapter, framework.LabelManager, framework.CurrentPrinter, framework.SymbolManager);
				// Only the long text fails: both texts are on label 0, and the error points at its
				// cell 1.
				ValidationError error = Assert.Single(vm.Validate(null));
				Assert.Equal(1, error.CellIndex);
				Assert.Equal(0, error.LabelIndex);
			}
		}
	}
}
