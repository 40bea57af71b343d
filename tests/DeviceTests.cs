/*
 * Runs two checks against the printer's device side. The first builds a general label and expects
 * Device validation to flag the one character the device font cannot show. The second sends a
 * saved label, a user symbol and a library entry to the printer in one DeviceManager session. It
 * then reads them all back in a second session. Each test works inside its own SimRoot, so the
 * printer folder is new and is removed at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DYMO.Common;
using DYMO.RhinoPro.SDK;
using DYMO.RhinoPro.SDK.CommLibrary;
using Xunit;

namespace DYMO.RhinoPro.Tests
{
	public class DeviceTests
	{
		/// <summary>
		/// Progress callback for DeviceManager that never sets cancel, so every transfer runs to
		/// the end.
		/// </summary>
		private static void NoProgress(uint min, uint max, uint position, out bool cancel)
		{
			cancel = false;
		}

		[Fact]
		public void DeviceValidationReportsACharacterTheDeviceFontLacks()
		{
			using (new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(GeneralLabel));
				framework.LabelManager.InsertSequence(new List<CellData> { new CellData("caf\u00e9"), new CellData("A\u4e2dB") }, 0, 0);

				ValidationManager vm = new ValidationManager(ValidationType.Device, framework.CommLibraryAdapter, framework.LabelManager, framework.CurrentPrinter, framework.SymbolManager);
				ValidationError error = Assert.Single(vm.Validate(null), e => e.Message.Contains("\u4e2d"));
				Assert.Equal(1, error.LabelIndex);
			}
		}

		[Fact]
		public void DeviceManagerSendsLabelsSymbolsAndLibraryAndReadsThemBack()
		{
			using (SimRoot root = new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(TerminalBlockLabel));
				// The second cell has the five lines a cell may have on the printer.
				framework.LabelManager.InsertSequence(new List<string> { "L1", "L2\n2\n3\n4\n5" }, 0, 0, BarcodeType.None);
				// The space in the file name is kept, and the device lists the label under the
				// name without its extension, as the later check on "Panel A" shows.
				string file = Path.Combine(root.Path, "Panel A.rhino");
				framework.SaveLabelFile(file);
				Symbol symbol = new Symbol(SymbolManager.FirstUserDefinedIndex, "DejaVu Sans", '\u263a');

				using (DeviceManager dm = new DeviceManager(framework.CommLibraryAdapter, framework.CurrentPrinter, NoProgress, framework.SymbolManager, MeasureUnits.Millimeters))
				{
					// The device content is read first, and then the label, symbol and library
					// entry are added before PerformDownload sends them.
					dm.PerformUpload(true);
					dm.AddLabel(file);
					dm.AddSymbol(symbol);
					dm.AddLibrary("Pump 3");
					dm.PerformDownload(true);
				}
				// Sending the label leaves exactly one file in the printer's device instances
				// folder.
				Assert.Single(Directory.GetFiles(Path.Combine(root.Printer, "device", "instances")));

				string back = Path.Combine(root.Path, "back");
				Directory.CreateDirectory(back);
				LibraryManager library = new LibraryManager();
				SymbolManager symbols = new SymbolManager();
				// A new manager reads everything again from the printer, so the checks depend on
				// what was stored and not on the first session.
				using (DeviceManager dm = new DeviceManager(framework.CommLibraryAdapter, framework.CurrentPrinter, NoProgress, framework.SymbolManager, MeasureUnits.Millimeters))
				{
					dm.PerformUpload(true);
					Assert.Equal("Panel A", dm.GetLabels().Single().Name);
					// Writes "Panel A.rhino" into the back folder, which is the file opened below.
					dm.UploadLabels(new[] { "Panel A" }, back);
					dm.UploadSymbols(symbols);
					dm.UploadLibrary(library);
				}

				framework.LoadLabelFile(Path.Combine(back, "Panel A.rhino"));
				Assert.IsType<TerminalBlockLabel>(framework.LabelTemplate);
				// All five lines and their line breaks come back unchanged.
				Assert.Equal("L2\n2\n3\n4\n5", framework.LabelData[0, 1].ToString());
				Assert.True(symbols.UserSymbols.ContainsKey(SymbolManager.FirstUserDefinedIndex));
				Assert.Equal(new[] { "Pump 3" }, library.UserGroup);
			}
		}
	}
}
