// Stand-in for the printer driver's printing-support library (DYMOPrintingSupportLib), which
// is not available here. Printers are the sub-folders of one folder, named by the environment
// variable LABEL_SIM_ROOT (default: LabelSim in the user's application-data folder; a ready,
// local tape printer is created there when it is empty). A printer folder may hold printer.ini:
//   Status=Ready|NotActive  Connection=Local|Network  Resolution=180  Tapes=6,9,12,19,24  AutoCut=true
// Print jobs render each page through the caller's IPrintEvents into a bitmap at the printer's
// resolution and save it as PNG (in <printer>/printed, or next to the file name given).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using DYMO.Common;

namespace DYMOPrintingSupportLib
{
	public enum PrinterStatus
	{
		PrinterStatus_Ready,
		PrinterStatus_NotActive,
		Disconnected = PrinterStatus_NotActive,
	}

	public enum PrinterConnection
	{
		Local,
		Network,
	}

	public enum PaperOrientation
	{
		DYPaperPortrait,
		Landscape,
	}

	public enum PrintOption
	{
		PrintQuality,
		LabelAlign,
		Cut,
		TapeSize,
		HalfCut,
	}

	public interface IPrintEvents
	{
		void OnRender(long DC, out bool DoMorePages);
		void OnSetupDevMode(long DC, IPrintJob Job, out bool Cancel);
	}

	public interface ISpoolerMonitorEvents
	{
		void OnStatusChanged(string PrinterName);
	}

	public interface ISpoolerMonitor
	{
		void Run(ISpoolerMonitorEvents events);
		void Stop();
	}

	public interface IPrintJob
	{
		string DocName { get; set; }
		void SetOption(PrintOption option, int value);
		void SetCustomPaper(uint paperSize, uint paperLength);
		void PrintToFile(IPrintEvents events, string fileName);
	}

	public interface IResolution
	{
		int ResX { get; }
		int ResY { get; }
	}

	public interface IResolutions
	{
		IResolution get_Resolution(uint index);
		IResolution this[uint index] { get; }
	}

	public interface ILayoutDC
	{
		long DC { get; }
	}

	public interface ITape
	{
		TapeWidth TapeWidth { get; }
		/// <summary>Tape width in twips.</summary>
		uint Width { get; }
		/// <summary>Printable width across the tape in twips.</summary>
		uint PrintableWidth { get; }
		void GetPrintableMargins(PaperOrientation orientation, LabelAlignment alignment, out uint top, out uint left, out uint right, out uint bottom);
		/// <summary>The paper length in tenths of a millimetre for a label length in twips.</summary>
		uint GetDevModePaperLength(LabelAlignment alignment, uint length);
	}

	public interface ITapes
	{
		uint Count { get; }
		ITape get_Tape(uint index);
		ITape this[uint index] { get; }
		ITape GetTapeByWidth(TapeWidth width);
	}

	public interface IPrinter
	{
		string Name { get; }
		PrinterStatus Status { get; }
	}

	public interface ITapePrinter : IPrinter
	{
		PrinterConnection Connection { get; }
		ITapes Tapes { get; }
		IResolutions Resolutions { get; }
		ILayoutDC LayoutDC { get; }
		bool IsAutoCutSupported { get; }
		IPrintJob CreateJob();
	}

	public interface IPrinters
	{
		uint Count { get; }
		IPrinter get_Printer(uint index);
		IPrinter this[uint index] { get; }
		string[] PrinterName { get; }
		IPrinter GetPrinterByName(string name);
		ISpoolerMonitor CreateSpoolerMonitor();
	}

	public class DymoPrintingSupportClass
	{
		public const string DefaultPrinterName = "TapePrinter";

		/// <summary>
		/// The folder that holds the simulated printers.
		/// </summary>
		public static string Root
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("LABEL_SIM_ROOT");
				if (string.IsNullOrEmpty(root))
					root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "LabelSim");
				return root;
			}
		}

		/// <summary>
		/// The key=value lines of a settings file over the defaults (no file keeps them).
		/// </summary>
		internal static Dictionary<string, string> ReadSettings(string path, Dictionary<string, string> settings)
		{
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			return settings;
		}

		/// <param name="flags">Which printers to list; every simulated printer is a tape printer.</param>
		public IPrinters GetPrinters(int flags)
		{
			string root = Root;
			Directory.CreateDirectory(root);
			if (Directory.GetDirectories(root).Length == 0)
				Directory.CreateDirectory(Path.Combine(Path.Combine(root, DefaultPrinterName), "device"));
			return new Printers(Directory.GetDirectories(root).OrderBy(d => d, StringComparer.Ordinal).Select(d => new TapePrinter(d)).ToList());
		}
	}

	internal class Printers : IPrinters
	{
		private readonly List<TapePrinter> _printers;

		public Printers(List<TapePrinter> printers)
		{
			_printers = printers;
		}

		public uint Count
		{
			get { return (uint)_printers.Count; }
		}

		public IPrinter get_Printer(uint index)
		{
			return _printers[(int)index];
		}

		public IPrinter this[uint index]
		{
			get { return get_Printer(index); }
		}

		public string[] PrinterName
		{
			get { return _printers.Select(p => p.Name).ToArray(); }
		}

		public IPrinter GetPrinterByName(string name)
		{
			return _printers.FirstOrDefault(p => p.Name == name);
		}

		public ISpoolerMonitor CreateSpoolerMonitor()
		{
			return new SpoolerMonitor(_printers);
		}
	}

	internal class TapePrinter : ITapePrinter, ITapes, IResolutions, IResolution, ILayoutDC
	{
		private static readonly Dictionary<int, float> PrintableMillimeters = new Dictionary<int, float>
		{
			{ 6, 4f }, { 9, 6.5f }, { 12, 9f }, { 19, 15f }, { 24, 18f },
		};
		private const float LeaderMillimeters = 5f;

		private readonly string _folder;
		private Bitmap _layoutBitmap;
		private Graphics _layoutGraphics;

		public TapePrinter(string folder)
		{
			_folder = folder;
		}

		public string Folder
		{
			get { return _folder; }
		}

		internal Dictionary<string, string> Settings
		{
			get
			{
				Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
				{
					{ "Status", "Ready" }, { "Connection", "Local" }, { "Resolution", "180" },
					{ "Tapes", "6,9,12,19,24" }, { "AutoCut", "true" },
				};
				return DymoPrintingSupportClass.ReadSettings(Path.Combine(_folder, "printer.ini"), settings);
			}
		}

		public string Name
		{
			get { return Path.GetFileName(_folder); }
		}

		public PrinterStatus Status
		{
			get { return Settings["Status"].Equals("Ready", StringComparison.OrdinalIgnoreCase) ? PrinterStatus.PrinterStatus_Ready : PrinterStatus.PrinterStatus_NotActive; }
		}

		public PrinterConnection Connection
		{
			get { return Settings["Connection"].Equals("Network", StringComparison.OrdinalIgnoreCase) ? PrinterConnection.Network : PrinterConnection.Local; }
		}

		public bool IsAutoCutSupported
		{
			get { return bool.Parse(Settings["AutoCut"]); }
		}

		public ITapes Tapes
		{
			get { return this; }
		}

		public IResolutions Resolutions
		{
			get { return this; }
		}

		/// <summary>
		/// A measuring DC: that of a bitmap at the printer resolution, kept for the printer's life.
		/// </summary>
		public ILayoutDC LayoutDC
		{
			get { return this; }
		}

		public IPrintJob CreateJob()
		{
			return new PrintJob(this);
		}

		#region ITapes

		private List<Tape> TapeList
		{
			get
			{
				List<Tape> tapes = new List<Tape>();
				foreach (string mm in Settings["Tapes"].Split(','))
				{
					int width = int.Parse(mm.Trim());
					tapes.Add(new Tape(Tape.WidthOf(width), width, PrintableMillimeters[width], LeaderMillimeters));
				}
				return tapes;
			}
		}

		uint ITapes.Count
		{
			get { return (uint)TapeList.Count; }
		}

		public ITape get_Tape(uint index)
		{
			return TapeList[(int)index];
		}

		ITape ITapes.this[uint index]
		{
			get { return get_Tape(index); }
		}

		public ITape GetTapeByWidth(TapeWidth width)
		{
			return TapeList.FirstOrDefault(t => t.TapeWidth == width);
		}

		#endregion

		#region IResolutions, IResolution

		public IResolution get_Resolution(uint index)
		{
			return this;
		}

		IResolution IResolutions.this[uint index]
		{
			get { return this; }
		}

		public int ResX
		{
			get { return int.Parse(Settings["Resolution"]); }
		}

		public int ResY
		{
			get { return ResX; }
		}

		#endregion

		long ILayoutDC.DC
		{
			get
			{
				if (_layoutGraphics == null)
				{
					_layoutBitmap = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
					_layoutBitmap.SetResolution(ResX, ResY);
					_layoutGraphics = Graphics.FromImage(_layoutBitmap);
				}
				return HdcOf(_layoutGraphics);
			}
		}

		/// <summary>
		/// The graphics' DC as a number; it is released at once, as holding it would lock the
		/// graphics (the DC stays usable while the graphics lives).
		/// </summary>
		internal static long HdcOf(Graphics g)
		{
			IntPtr hdc = g.GetHdc();
			g.ReleaseHdc(hdc);
			return hdc.ToInt64();
		}
	}

	internal class Tape : ITape
	{
		private const float TwipsPerMillimeter = 1440f / 25.4f;
		private readonly TapeWidth _tapeWidth;
		private readonly int _widthMillimeters;
		private readonly float _printableMillimeters;
		private readonly float _leaderMillimeters;

		public Tape(TapeWidth tapeWidth, int widthMillimeters, float printableMillimeters, float leaderMillimeters)
		{
			_tapeWidth = tapeWidth;
			_widthMillimeters = widthMillimeters;
			_printableMillimeters = printableMillimeters;
			_leaderMillimeters = leaderMillimeters;
		}

		internal static TapeWidth WidthOf(int millimeters)
		{
			switch (millimeters)
			{
				case 6: return TapeWidth.mm_6;
				case 9: return TapeWidth.mm_9;
				case 12: return TapeWidth.mm_12;
				case 19: return TapeWidth.mm_18;
				case 24: return TapeWidth.mm_24;
				default: throw new ArgumentException("No tape is " + millimeters + " mm wide.");
			}
		}

		public TapeWidth TapeWidth
		{
			get { return _tapeWidth; }
		}

		public uint Width
		{
			get { return (uint)Math.Round(_widthMillimeters * TwipsPerMillimeter); }
		}

		public uint PrintableWidth
		{
			get { return (uint)Math.Round(_printableMillimeters * TwipsPerMillimeter); }
		}

		/// <summary>
		/// Leader and trailer along the tape, the unprintable edges across it. Whatever the
		/// orientation, left and top are the leader, right and bottom the trailer.
		/// </summary>
		public void GetPrintableMargins(PaperOrientation orientation, LabelAlignment alignment, out uint top, out uint left, out uint right, out uint bottom)
		{
			uint leader = (uint)Math.Round(_leaderMillimeters * TwipsPerMillimeter);
			top = left = right = bottom = leader;
		}

		public uint GetDevModePaperLength(LabelAlignment alignment, uint length)
		{
			return (uint)Math.Round(length * 254.0 / 1440.0);
		}
	}

	internal class PrintJob : IPrintJob
	{
		private readonly TapePrinter _printer;
		private readonly Dictionary<PrintOption, int> _options = new Dictionary<PrintOption, int>();
		private uint _paperLength;

		public PrintJob(TapePrinter printer)
		{
			_printer = printer;
		}

		public string DocName { get; set; }

		public void SetOption(PrintOption option, int value)
		{
			_options[option] = value;
		}

		public void SetCustomPaper(uint paperSize, uint paperLength)
		{
			_paperLength = paperLength;
		}

		/// <summary>
		/// Sets up the job, then renders pages while the caller has more; each page is saved as
		/// PNG: "name-pNNN.png" beside fileName, or in the printer's "printed" folder when fileName
		/// is empty.
		/// </summary>
		public void PrintToFile(IPrintEvents events, string fileName)
		{
			int dpi = _printer.ResX;
			bool cancel;
			using (Bitmap setup = new Bitmap(1, 1, PixelFormat.Format32bppArgb))
			{
				setup.SetResolution(dpi, dpi);
				using (Graphics g = Graphics.FromImage(setup))
					events.OnSetupDevMode(TapePrinter.HdcOf(g), this, out cancel);
			}
			if (cancel)
				return;

			string stem;
			if (string.IsNullOrEmpty(fileName))
			{
				string folder = Path.Combine(_printer.Folder, "printed");
				Directory.CreateDirectory(folder);
				stem = Path.Combine(folder, Tools.FixFileName(DocName ?? "job", '_') + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			}
			else
				stem = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName));

			int option;
			ITape tape = _options.TryGetValue(PrintOption.TapeSize, out option) ? _printer.GetTapeByWidth((TapeWidth)option) : null;
			int across = (int)Math.Ceiling((tape != null ? tape.Width : 0) * dpi / 1440.0);
			int along = (int)Math.Ceiling(_paperLength / 254.0 * dpi);
			bool vertical = _options.TryGetValue(PrintOption.PrintQuality, out option) && option == 1;

			bool more = true;
			for (int page = 1; more; page++)
			{
				using (Bitmap bitmap = new Bitmap(Math.Max(1, vertical ? across : along), Math.Max(1, vertical ? along : across), PixelFormat.Format32bppArgb))
				{
					bitmap.SetResolution(dpi, dpi);
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						g.Clear(Color.White);
						events.OnRender(TapePrinter.HdcOf(g), out more);
					}
					bitmap.Save(string.Format("{0}-p{1:000}.png", stem, page), ImageFormat.Png);
				}
			}
		}
	}

	/// <summary>
	/// Looks at the printers' status every two seconds and reports each change from its own
	/// thread.
	/// </summary>
	internal class SpoolerMonitor : ISpoolerMonitor
	{
		private readonly List<TapePrinter> _printers;
		private Timer _timer;

		public SpoolerMonitor(List<TapePrinter> printers)
		{
			_printers = printers;
		}

		public void Run(ISpoolerMonitorEvents events)
		{
			Dictionary<string, PrinterStatus> last = _printers.ToDictionary(p => p.Name, p => p.Status);
			_timer = new Timer(state =>
			{
				foreach (TapePrinter printer in _printers)
				{
					PrinterStatus status = printer.Status;
					if (last[printer.Name] != status)
					{
						last[printer.Name] = status;
						events.OnStatusChanged(printer.Name);
					}
				}
			}, null, 2000, 2000);
		}

		public void Stop()
		{
			if (_timer != null)
				_timer.Dispose();
			_timer = null;
		}
	}
}
