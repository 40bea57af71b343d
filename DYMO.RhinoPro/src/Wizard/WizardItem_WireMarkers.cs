/*
 * Wire marker and vertical label wizard pages share a base that builds the tape-width list, the
 * length entry and the download checkbox, and each page writes its choices into a dictionary
 * handed in through SetPageProperties. On the wire marker page, the chosen kind maps through
 * WireMarkerType to a label type. That label type refills the tape widths, shows the wire-size
 * entry instead of the length entry for vertical wraps, and raises WireChanged. GetPageProperties
 * clears and refills that same dictionary on each call, and SerializeProperties stores the tape
 * width and marker kind as the defaults for the next run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
	/// <summary>
	/// A kind of wire marker and the label type that prints it.
	/// </summary>
	public class WireMarkerType
	{
		private readonly WireMarkerTypes _type;

		public WireMarkerType(WireMarkerTypes type)
		{
			_type = type;
		}

		public WireMarkerTypes Type
		{
			get { return _type; }
		}

		public Type LabelType
		{
			get
			{
				switch (_type)
				{
					case WireMarkerTypes.eWrapVertical: return typeof(WrapVerticalLabel);
					case WireMarkerTypes.eWrapHorizontal: return typeof(WrapHorizontalLabel);
					case WireMarkerTypes.eSelfLam: return typeof(SelfLaminatedLabel);
					// eFlag and any value not listed above both map to the flag label.
					default: return typeof(FlagLabel);
				}
			}
		}
	}

	/// <summary>
	/// The body of the wire marker and vertical label pages: the tape, the label's length and
	/// whether it goes to the printer's device.
	/// </summary>
	public abstract class WizardTapeLengthPage : UserControl
	{
		protected readonly WizardControlTapeWidth _tapeWidth;
		protected readonly WizardControlHWrap _length;
		protected readonly CheckBox _download;
		/// <summary>
		/// Starts empty, but after SetPageProperties it is the caller's own dictionary, so
		/// GetPageProperties empties and refills the caller's object.
		/// </summary>
		protected TDictionary _values = new TDictionary();

		protected WizardTapeLengthPage(Point tapeLocation, Point lengthLocation)
		{
			GroupBox tape = new GroupBox { Text = PropertyStrings.LabelTemplateAdapter_TapeWidth_DisplayName, Location = tapeLocation, Size = new Size(200, 56) };
			_tapeWidth = new WizardControlTapeWidth { Location = new Point(10, 22), Size = new Size(180, 21) };
			tape.Controls.Add(_tapeWidth);
			_length = new WizardControlHWrap { Location = lengthLocation };
			_download = new CheckBox { Text = Strings.sWizard_DownloadLabel, Location = new Point(8, 146), Size = new Size(300, 22) };
			Controls.AddRange(new Control[] { tape, _length, _download });
			Size = new Size(430, 180);
		}

		public int HelpTopicID
		{
			get { return 1011; }
		}

		public void SetPageProperties(TDictionary values)
		{
			_values = values;
		}

		public virtual void SerializeProperties()
		{
			Preferences.Instance.LastUsedTapeWidth = _tapeWidth.SelectedTapeWidth;
		}
	}

	/// <summary>
	/// The wire marker page: the kind of marker, its tape, its length (flag, horizontal wrap,
	/// self-laminating) or the wire it goes round (vertical wrap), and whether it goes to the
	/// printer's device.
	/// </summary>
	public class WizardItem_WireMarkers : WizardTapeLengthPage, IWizardPage
	{
		/// <summary>
		/// The order here must match the names array and the radio buttons: index i links a button
		/// to its kind, and button i sits at y = 20 + 26 * i (i = 3 gives 98, inside the 130-high
		/// group).
		/// </summary>
		private static readonly WireMarkerTypes[] Kinds = { WireMarkerTypes.eFlag, WireMarkerTypes.eWrapVertical, WireMarkerTypes.eWrapHorizontal, WireMarkerTypes.eSelfLam };
		private readonly RadioButton[] _kinds;
		private readonly WizardControlVWrap _wire;

		public event EventHandler WireChanged;

		public WizardItem_WireMarkers() : base(new Point(216, 8), new Point(216, 72))
		{
			string[] names = { Strings.NewLabel_FlagName, Strings.NewLabel_WrapVerticalName, Strings.NewLabel_WrapHorizontalName, Strings.NewLabel_SelfLamName };
			GroupBox kinds = new GroupBox { Text = Strings.sWizard_labelCat1, Location = new Point(8, 8), Size = new Size(200, 130) };
			_kinds = new RadioButton[Kinds.Length];
			for (int i = 0; i < Kinds.Length; i++)
			{
				_kinds[i] = new RadioButton { Text = names[i], Location = new Point(10, 20 + 26 * i), Size = new Size(180, 22) };
				// CheckedChanged fires on the button being cleared as well as the one being set;
				// the test makes a switch act only once.
				_kinds[i].CheckedChanged += (sender, e) =>
				{
					if (((RadioButton)sender).Checked)
						OnKindChanged();
				};
				kinds.Controls.Add(_kinds[i]);
			}
			_wire = new WizardControlVWrap { Location = new Point(216, 72) };
			Controls.AddRange(new Control[] { kinds, _wire });

			// Finds the kind whose label type was last used; if none matches, index 0 (flag) stays
			// selected.
			int last = 0;
			for (int i = 0; i < Kinds.Length; i++)
				if (new WireMarkerType(Kinds[i]).LabelType == Preferences.Instance.LastUsedWizardWireMarker)
					last = i;
			_kinds[last].Checked = true;
			// Called directly so the tape list and the visible entry match the selection once the
			// constructor ends.
			OnKindChanged();
		}

		public WireMarkerType WireMarkerType
		{
			get
			{
				for (int i = 0; i < Kinds.Length; i++)
					if (_kinds[i].Checked)
						return new WireMarkerType(Kinds[i]);
				// No button checked falls back to a flag marker.
				return new WireMarkerType(WireMarkerTypes.eFlag);
			}
		}

		private void OnKindChanged()
		{
			Type labelType = WireMarkerType.LabelType;
			// Self-laminating markers get only the 12 mm width; the last used width is reselected
			// when present, otherwise the first.
			_tapeWidth.UpdateTapeWidthList(labelType);
			_wire.Visible = labelType == typeof(WrapVerticalLabel);
			// Exactly one of the two entries is visible, and ValidateProperties picks which one to
			// check by this visibility.
			_length.Visible = !_wire.Visible;
			if (WireChanged != null)
				WireChanged(this, EventArgs.Empty);
		}

		#region IWizardPage Members

		public TDictionary GetPageProperties()
		{
			Type labelType = WireMarkerType.LabelType;
			// Clearing first drops keys from an earlier kind, such as a FlagLength left behind
			// after switching to vertical wrap.
			_values.Clear();
			_values.Add(WizardItems.LabelType, labelType);
			_values.Add(WizardItems.TapeWidth, _tapeWidth.SelectedTapeWidth);
			_values.Add(WizardItems.DownloadLabel, _download.Checked);
			if (labelType == typeof(WrapVerticalLabel))
			{
				// A chosen wire gauge wins; only when none is chosen is the typed cable diameter
				// stored, so exactly one of the two keys is added.
				if (_wire.SelectedWireGauge != null)
					_values.Add(WizardItems.WireGaugeId, _wire.SelectedWireGauge.Id);
				else
					_values.Add(WizardItems.CableDiameter, _wire.CableDiameter);
			}
			else
			{
				// Flags store their length under FlagLength; horizontal wraps and self-laminating
				// labels use LabelLength.
				_values.Add(labelType == typeof(FlagLabel) ? WizardItems.FlagLength : WizardItems.LabelLength, _length.LabelLengthTwips);
				_values.Add(WizardItems.LabelLengthMode, _length.LabelLengthMode);
			}
			return _values;
		}

		public bool ValidateProperties()
		{
			return _wire.Visible ? _wire.IsValidCableDiameter() : _length.ValidateChildren();
		}

		public override void SerializeProperties()
		{
			// The base stores the tape width; this adds the marker kind that the constructor reads
			// back.
			base.SerializeProperties();
			Preferences.Instance.LastUsedWizardWireMarker = WireMarkerType.LabelType;
		}

		#endregion
	}

	/// <summary>
	/// The vertical label page: tape, length and whether it goes to the printer's device.
	/// </summary>
	public class WizardItem_Vertical : WizardTapeLengthPage, IWizardPage
	{
		public WizardItem_Vertical() : base(new Point(8, 8), new Point(216, 8))
		{
			// The label type of this page never changes, so the width list is filled once here.
			_tapeWidth.UpdateTapeWidthList(typeof(VerticalLabel));
		}

		public TDictionary GetPageProperties()
		{
			_values.Clear();
			_values.Add(WizardItems.TapeWidth, _tapeWidth.SelectedTapeWidth);
			_values.Add(WizardItems.LabelLengthMode, _length.LabelLengthMode);
			_values.Add(WizardItems.LabelLength, _length.LabelLengthTwips);
			_values.Add(WizardItems.DownloadLabel, _download.Checked);
			return _values;
		}

		public bool ValidateProperties()
		{
			return _length.ValidateChildren();
		}
	}
}
