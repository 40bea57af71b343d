using System;
using System.Collections.Generic;
using System.Globalization;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// A wire or cable size for wrap labels; the diameter is in twips.
	/// </summary>
	public class WireGauge
	{
		public readonly string Id;
		public readonly string Type;
		public readonly float Diameter;

		/// <param name="description">the list's text about the wire, which nothing shows</param>
		public WireGauge(string id, string type, string description, float diameter)
		{
			Id = id;
			Type = type;
			Diameter = diameter;
		}

		public override string ToString()
		{
			return Type;
		}
	}

	/// <summary>
	/// The known wire gauges, read from the resource WireGaugeList: one per line,
	/// "id;type;description;diameter in twips".
	/// </summary>
	public class WireGaugeList
	{
		private static WireGaugeList _instance;
		private readonly List<WireGauge> _wireGauges = new List<WireGauge>();

		private WireGaugeList()
		{
			foreach (string line in Resource.WireGaugeList.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] fields = line.Split(';');
				_wireGauges.Add(new WireGauge(fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), float.Parse(fields[3], CultureInfo.InvariantCulture)));
			}
		}

		public static WireGaugeList Instance
		{
			get { return _instance ?? (_instance = new WireGaugeList()); }
		}

		public List<WireGauge> WireGauges
		{
			get { return _wireGauges; }
		}

		/// <summary>
		/// The gauge of that id, or null.
		/// </summary>
		public WireGauge GetWireGaugeById(string id)
		{
			return _wireGauges.Find(g => g.Id == id);
		}
	}
}
