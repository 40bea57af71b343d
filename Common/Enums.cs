namespace DYMO.Common
{
	/// <summary>
	/// The tape widths. The code names each width in several schemes; each name is an alias of
	/// the width's one value, and the widths are consecutive from the narrowest.
	/// </summary>
	public enum TapeWidth
	{
		Undefined = -1,

		mm_6 = 0, Mm6 = 0, Standard6mm = 0, SmallW = 0, w4mm = 0, Metric6mm = 0, US6mm = 0, _6mm = 0,
		mm_9 = 1, Mm9 = 1, Standard9mm = 1, NarrowW = 1, w6mm = 1, Metric9mm = 1, US9mm = 1, _9mm = 1,
		mm_12 = 2, Mm12 = 2, Standard12mm = 2, RegularW = 2, w9mm = 2, Metric12mm = 2, US12mm = 2, _12mm = 2,
		Width12 = 2, Tape12mm = 2, TapeWidth12mm = 2,
		mm_18 = 3, Mm19 = 3, Standard19mm = 3, WideW = 3, w12mm = 3, Metric19mm = 3, US19mm = 3, _19mm = 3,
		Tape19mm = 3, mm19 = 3,
		mm_24 = 4, Mm24 = 4, Standard24mm = 4, ExtraWideW = 4, w19mm = 4, Metric24mm = 4, US24mm = 4, _24mm = 4,
	}

	/// <summary>
	/// Barcode symbologies; None (no barcode) is 0.
	/// </summary>
	public enum BarcodeType
	{
		None = 0, NonBarcode = 0, NotABarcode = 0, UNKNOWN = 0,
		Code39,
		Code39CS,
		Code128Auto, Code128 = Code128Auto, Barcode128 = Code128Auto,
		Code128A,
		Code128B,
		Code128C,
		Code2of5,
		UPCA, UpcA = UPCA,
		UPCE, UpcE = UPCE,
		EAN8, Ean8 = EAN8,
		EAN13, Ean13 = EAN13,
		Codabar,
		POSTNET,
		Code39LibR,
		Code39LibL,
		CodabarLibR,
		CodabarLibL,
		Code128EAN,
		ITF14, I2of5 = ITF14,
		PLANET,
		PDF417,
		Datamatrix,
	}

	/// <summary>
	/// Measure units: inches or millimetres, each under the names the code uses.
	/// </summary>
	public enum MeasureUnits
	{
		Inches = 0, Inch = 0, English = 0, Twips = 0, mmetric = 0,
		Millimeters = 1, Millimeter = 1, Mm = 1, Metric = 1, Centimeters = 1,
	}

	public enum LabelAlignment
	{
		Left,
	}

	/// <summary>
	/// How an auto-cut printer separates labels: cut each one, or chain them with marks.
	/// </summary>
	public enum TapeCutMode
	{
		cmCutAtPerforations = 0,
		cmChainMarks = 1, NoCut = 1, Chain = 1, CutAtEnd = 1,
	}
}
