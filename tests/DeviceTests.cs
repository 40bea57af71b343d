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
		private static void NoProgress(uint min, uint max, uint position, out bool cancel)
		{
			cancel = false;
		}

		[Fact]
		public void CommunicationLibraryMeasuresAndKnowsTheCharacterSet()
		{
			using (new SimRoot())
			{
				CommunicationLibraryAdapter comm = new CommunicationLibraryAdapter();
				DeviceFont regular = new DeviceFont(DeviceFont.FontType.Arial, DeviceFont.FontSize.M, DeviceFont.FontStyle.Regular);
				DeviceFont bold = new DeviceFont(DeviceFont.FontType.Arial, DeviceFont.FontSize.M, DeviceFont.FontStyle.Bold);

				Assert.True(comm.GetCharWidth('W', regular, TapeWidth.mm_12, typeof(GeneralLabel), false) > comm.GetCharWidth('i', regular, TapeWidth.mm_12, typeof(GeneralLabel), false));
				Assert.True(comm.GetCharWidth('W', bold, TapeWidth.mm_12, typeof(GeneralLabel), false) > comm.GetCharWidth('W', regular, TapeWidth.mm_12, typeof(GeneralLabel), false));
				Assert.True(comm.GetLineHeight(DeviceFont.FontSize.XXL, TapeWidth.mm_12) > comm.GetLineHeight(DeviceFont.FontSize.XS, TapeWidth.mm_12));
				Assert.True(comm.GetLineHeight(DeviceFont.FontSize.BIG, TapeWidth.mm_24) > comm.GetLineHeight(DeviceFont.FontSize.BIG, TapeWidth.mm_6));
				Assert.True(comm.IsCharacterSupported('\u00e9'));
				Assert.False(comm.IsCharacterSupportedForBigFont('\u00e9'));
				Assert.False(comm.IsCharacterSupported('\u4e2d'));
				Assert.True(comm.GetBarcodeWidth("12345678", BarcodeType.Code128, true) > comm.GetBarcodeWidth("12", BarcodeType.Code128, true));
			}
		}

		[Fact]
		public void DeviceManagerSendsLabelsSymbolsAndLibraryAndReadsThemBack()
		{
			using (SimRoot root = new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				framework.NewLabel(typeof(TerminalBlockLabel));
				framework.LabelManager.InsertSequence(new List<string> { "L1", "L2" }, 0, 0, BarcodeType.None);
				string file = Path.Combine(root.Path, "Panel A.rhino");
				framework.SaveLabelFile(file);
				Symbol symbol = new Symbol(SymbolManager.FirstUserDefinedIndex, "DejaVu Sans", '\u263a');

				using (DeviceManager dm = new DeviceManager(framework.CommLibraryAdapter, framework.CurrentPrinter, NoProgress, framework.SymbolManager, MeasureUnits.Millimeters))
				{
					dm.PerformUpload(true);
					dm.AddLabel(file);
					dm.AddSymbol(symbol);
					dm.AddLibrary("Pump 3");
					dm.PerformDownload(true);
				}
				Assert.Single(Directory.GetFiles(Path.Combine(root.Printer, "device", "instances")));

				string back = Path.Combine(root.Path, "back");
				Directory.CreateDirectory(back);
				LibraryManager library = new LibraryManager();
				SymbolManager symbols = new SymbolManager();
				using (DeviceManager dm = new DeviceManager(framework.CommLibraryAdapter, framework.CurrentPrinter, NoProgress, framework.SymbolManager, MeasureUnits.Millimeters))
				{
					dm.PerformUpload(true);
					Assert.Equal("Panel A", dm.GetLabels().Single().Name);
					dm.UploadLabels(new[] { "Panel A" }, back);
					dm.UploadSymbols(symbols);
					dm.UploadLibrary(library);
				}

				framework.LoadLabelFile(Path.Combine(back, "Panel A.rhino"));
				Assert.IsType<TerminalBlockLabel>(framework.LabelTemplate);
				Assert.Equal("L2", framework.LabelData[0, 1].ToString());
				Assert.True(symbols.UserSymbols.ContainsKey(SymbolManager.FirstUserDefinedIndex));
				Assert.Equal(new[] { "Pump 3" }, library.UserGroup);
			}
		}
	}
}
