using DYMO.Common;
using DYMOPrintingSupportLib;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// The measures of a tape, in twips: leader and trailer (the unprintable lengths before and
	/// after the label), the tape width and the printable width across it.
	/// </summary>
	public class TapeMetrics
	{
		private readonly float _leader;
		private readonly float _trailer;
		private readonly float _width;
		private float _printableWidth;

		public TapeMetrics(float leader, float trailer, float width, float printableWidth)
		{
			_leader = leader;
			_trailer = trailer;
			_width = width;
			_printableWidth = printableWidth;
		}

		/// <summary>
		/// The measures of the printer's tape of that width.
		/// </summary>
		public TapeMetrics(ITapePrinter printer, TapeWidth tapeWidth, LabelAlignment alignment)
		{
			// Each read queries the printer for the tape again. It throws if the label's tape
			// width is not available on the current printer.
			ITape tape = printer.Tapes.GetTapeByWidth(tapeWidth);

			if (tape == null)
				throw new RhinoException(Resource.RhinoFramework_UnableToGetPrinterTape);

			uint marginTop;
			uint marginLeft;
			uint marginRight;
			uint marginBottom;
			// Margins are always requested for landscape orientation, whatever IsVertical is.
			// Only the left and bottom margins reach TapeMetrics.
			tape.GetPrintableMargins(PaperOrientation.Landscape, alignment, out marginTop, out marginLeft, out marginRight, out marginBottom);

			_leader = marginLeft;
			_trailer = marginBottom;
			_width = tape.Width;
			_printableWidth = tape.PrintableWidth;
		}

		public float Leader
		{
			get { return _leader; }
		}

		public float Trailer
		{
			get { return _trailer; }
		}

		public float Width
		{
			get { return _width; }
		}

		public float PrintableWidth
		{
			get { return _printableWidth; }
			set { _printableWidth = value; }
		}
	}
}
