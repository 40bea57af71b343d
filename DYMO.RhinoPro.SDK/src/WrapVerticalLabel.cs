/*
 * One-cell vertical wrap label whose fixed length is the circumference of a cable, so diameter and
 * length are two views of one stored value. A wire gauge id, when set, takes the diameter from the
 * shared wire gauge list, and any direct change to the diameter or fixed length clears the id. The
 * id is saved with the label properties and restored after the base properties load.
 */
using System;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
	public class WrapVerticalLabel : OneCellLabel
	{
		private const string WireGaugeIdKey = "WireGaugeId";

		private string _wireGaugeId = "";
		public string WireGaugeId
		{
			get
			{
				return _wireGaugeId;
			}
			set
			{
				WireGauge wireGauge = WireGaugeList.Instance.GetWireGaugeById(value);
				// An unknown id is ignored, which leaves both the id and the diameter as they
				// were.
				if (wireGauge == null) return;

				this.CableDiameter = wireGauge.Diameter;
				// Assigned after CableDiameter because that setter clears the id; in the opposite
				// order the id would be lost.
				_wireGaugeId = value;
			}
		}

		public WrapVerticalLabel()
			: base(typeof(WrapVerticalLabelCell))
		{
			if( System.Globalization.CultureInfo.CurrentCulture.LCID == 1033 ) // English US
			{
				if( WireGaugeList.Instance.WireGauges.Count > 0 )
				{
					this.WireGaugeId = WireGaugeList.Instance.WireGauges[0].Id;
				}
				else
				{
					this.CableDiameter = 2160f;
				}
			}
			else
			{
				this.CableDiameter = 2160f;
			}
		}

		public override bool HasFixedLength
		{
			get { return true; }
			set { }
		}
	
		public override bool IsVertical
		{
			get { return true; }
		}

		public float MaxCableDiameter
		{
			get
			{
				return Math.Max(Tools.UnitsToTwips(RhinoDefaults.GetMaxCableDiameter(MeasureUnits.Inches), MeasureUnits.Inches),
				    Tools.UnitsToTwips(RhinoDefaults.GetMaxCableDiameter(MeasureUnits.Centimeters), MeasureUnits.Centimeters));
			}
		}
		
		public float MinCableDiameter
		{
			get
			{
				return Math.Min(Tools.UnitsToTwips(RhinoDefaults.GetMinCableDiameter(MeasureUnits.Inches), MeasureUnits.Inches),
				    Tools.UnitsToTwips(RhinoDefaults.GetMinCableDiameter(MeasureUnits.Centimeters), MeasureUnits.Centimeters));
			}
		}
		
		public float CableDiameter
		{ 
			get
			{
				// Inverts the setter: a fixed length of 3141.59 gives a diameter of about 1000.
				return (float)(FixedLabelLength / (1) / Math.PI);
			}
			set
			{
				// The range spans both the inch and centimeter defaults, so a value valid in
				// either unit passes.
				if( value < this.MinCableDiameter || value > this.MaxCableDiameter )
				{
					throw new ArgumentException( string.Format(
						Resource.InvalidVerticalWrapCableDiameterValue, MinCableDiameter, MaxCableDiameter)
						);
				}
				FixedLabelLength = (float)(1*value*Math.PI);
				_wireGaugeId = "";
				return;
			}
		}

		public override float FixedLabelLength
		{
			set
			{
				base.FixedLabelLength = value;
				_wireGaugeId = "";
			}
		}
		
		public override float MaxLabelLength
		{
			get { return (float)(1 * MaxCableDiameter * Math.PI * 1440); }
		}

		protected override void SaveLabelPropertiesToDict(TDictionary dict)
		{
			base.SaveLabelPropertiesToDict(dict);
			dict.Add(WrapVerticalLabel.WireGaugeIdKey, this.WireGaugeId);
		}

		protected override void LoadLabelPropertiesFromDict(TDictionary dict)
		{
			base.LoadLabelPropertiesFromDict(dict);
			this.WireGaugeId = dict.AsString(WrapVerticalLabel.WireGaugeIdKey);
		}
	}
}
