using System;
using System.IO;
using DYMO.RhinoPro.SDK;
using Xunit;

namespace DYMO.RhinoPro.Tests
{
	public class SdkTests
	{
		[Fact]
		public void FrameworkStartsOnTheStandIns()
		{
			using (SimRoot root = new SimRoot())
			{
				RhinoFramework framework = new RhinoFramework();
				Assert.Equal("TapePrinter", framework.CurrentPrinterName);
				Assert.NotEmpty(framework.SymbolManager.BuiltInSymbols);
			}
		}
	}
}
