using System;
using System.IO;

// The stand-ins read their folder from the process environment, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DYMO.RhinoPro.Tests
{
	/// <summary>
	/// Points the printer and device stand-ins at a fresh folder for the life of a test.
	/// </summary>
	public class SimRoot : IDisposable
	{
		public readonly string Path;

		public SimRoot()
		{
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "labelsim-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path);
			Environment.SetEnvironmentVariable("LABEL_SIM_ROOT", Path);
		}

		public string Printer
		{
			get { return System.IO.Path.Combine(Path, "TapePrinter"); }
		}

		public void Dispose()
		{
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}
}
