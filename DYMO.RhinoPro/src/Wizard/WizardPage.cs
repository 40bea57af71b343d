/*
 * Defines the label wizards: each one holds an ordered list of page controls and applies their
 * settings to a label template. Each subclass fills the list in its constructor. Its
 * UpdateLabelParameters copies page 0's dictionary onto the matching concrete LabelTemplate and
 * then passes later pages to the shared graphic and data-source helpers. GetPageState reads the
 * live control values, while SavePagesState keeps a snapshot in _state that
 * WizardWireMarkers.GetLabelType depends on, so SavePagesState must run before that call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using DYMO.Common;
using DYMO.Controls;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
	/// <summary>
	/// Generic wizard page used to access stored page parameters
	/// </summary>
	public abstract class WizardPageCollection : IWizardPagesCollection
	{
		/// <summary>
		/// Stays null until SavePagesState runs, and holds one dictionary per page in page order.
		/// </summary>
		protected TDictionary[] _state;
		protected List<IWizardPage> _pages = new List<IWizardPage>();

		protected WizardPageCollection()
		{
		}

		/// <summary>
		/// Functions returns the type od the resulting label
		/// </summary>
		/// <returns></returns>
		public abstract Type GetLabelType();

		/// <summary>
		/// Number of pages
		/// </summary>
		public int PagesCount
		{
			get { return _pages.Count; }
		}

		/// <summary>
		/// Returns the page at the given index (starting from 0)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public IWizardPage GetPage(int index)
		{
			// An index outside the list returns null instead of throwing.
			if (index < 0 || index >= PagesCount)
				return null;

			return _pages[index];
		}

		public UserControl GetPageControl(int index)
		{
			if (index < 0 || index >= PagesCount)
				return null;

			// This cast throws InvalidCastException for a page that is not a UserControl.
			return (UserControl)_pages[index];
		}
		/// <summary>
		/// Returns the properties stored in the control at the given index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public TDictionary GetPageState(int index)
		{
			if (index < 0 || index >= PagesCount)
				return null;

			// This reads the controls' current values, not the _state snapshot.
			return _pages[index].GetPageProperties();
		}

		/// <summary>
		/// Stores page parameters
		/// </summary>
		public void SavePagesState()
		{
			// Each call allocates a new array, which replaces any earlier snapshot.
			_state = new TDictionary[PagesCount];
			for (int i = 0; i < PagesCount; i++)
			{
				_state[i] = _pages[i].GetPageProperties();
			}
		}

		public bool ValidatePages()
		{
			bool valid = true;
			for (int i = 0; i < PagesCount; i++)
			{
				// The assignment keeps the result of the last page checked, and the loop stops at
				// the first invalid page. With no pages, the method returns true.
				if (!(valid = _pages[i].ValidateProperties()))
					break;
			}
			return valid;
		}

		public void SerializePages()
		{
			for (int i = 0; i < PagesCount; i++)
			{
				_pages[i].SerializeProperties();
			}
		}

		public abstract bool UpdateLabelParameters(LabelTemplate tTemplate);

		/// <summary>
		/// Loads the leader graphic and then the trailer graphic from the file paths in the
		/// dictionary, sized from each image's pixel dimensions and resolution. It returns true if
		/// either graphic is assigned. Image.FromFile exceptions are not caught here.
		/// </summary>
		public bool ProcessGraphicPage(LabelTemplate tTemplate, TDictionary dict)
		{
			string filename = string.Empty;
			Image graphic;
			bool graphicFound = false;

			if (dict.ContainsKey("GraphicLeaderFile"))
			{
				filename = dict["GraphicLeaderFile"].ToString();
				if (filename != string.Empty)
				{
					// The file is loaded before the template type is tested, so a template that is
					// not a MultiCellLabel still opens the file but gets no graphic.
					if ((graphic = Image.FromFile(filename)) != null && tTemplate is MultiCellLabel)
					{
						(tTemplate as MultiCellLabel).LeaderCell.Graphic = new LabelCell.GraphicInfo(graphic, new SizeF(
							Tools.ToTwips(graphic.Width, graphic.HorizontalResolution),
							Tools.ToTwips(graphic.Height, graphic.VerticalResolution)));
						graphicFound = true;
					}
				}
			}

			if (dict.ContainsKey("GraphicTrailerFile"))
			{
				filename = dict["GraphicTrailerFile"].ToString();
				if (filename != string.Empty)
				{
					if ((graphic = Image.FromFile(filename)) != null && tTemplate is MultiCellLabel)
					{
						(tTemplate as MultiCellLabel).TrailerCell.Graphic = new LabelCell.GraphicInfo(graphic, new SizeF(
							Tools.ToTwips(graphic.Width, graphic.HorizontalResolution),
							Tools.ToTwips(graphic.Height, graphic.VerticalResolution)));
						graphicFound = true;
					}
				}
			}
			return graphicFound;
		}

		public bool ProcessDataSourcePage(LabelTemplate tTemplate, TDictionary dict)
		{
			string filename = string.Empty;
			bool sequenceFound = false;

			// An import file takes precedence over a serial sequence, and the existing label data
			// is cleared before the import. sequenceFound is already true when an IOException is
			// caught, so the method still returns true; other exceptions propagate.
			if (dict.ContainsKey("ImportDataFile") && (filename = dict["ImportDataFile"].ToString()) != string.Empty)
			{
				tTemplate.LabelManager.LabelData.Clear();
				sequenceFound = true;
				try
				{
					ImportManager importManager = new ImportManager();
					importManager.LabelData = tTemplate.LabelManager.LabelData;
					// The first line of the file is imported as data, not skipped as a header.
					importManager.SkipFirstLine = false;
					importManager.ImportFromFile(filename);
				}
				catch (IOException)
				{
					MessageBoxHelper.ShowError(string.Format(Strings.sImportIOError, filename));
				}
			}
			else if (dict.ContainsKey("SerialSequence"))
			{
				// The stored value must be a List<string>, or this cast throws.
				List<string> sequenceList = (List<string>)(dict["SerialSequence"]);
				BarcodeType barcodeType = BarcodeType.UNKNOWN;

				if (dict.ContainsKey("SerialSequenceBarcodeType"))
				{
					barcodeType = (BarcodeType)dict["SerialSequenceBarcodeType"];
				}

				// With an empty sequence nothing is inserted and the method returns false.
				if (sequenceList.Count > 0) // only serialize if the sequence is not empty
				{
					tTemplate.LabelManager.InsertSequence(sequenceList, 0, 0, barcodeType);
					sequenceFound = true;
				}
			}
			return sequenceFound;
		}

		public abstract bool DownlodableLabels();

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Wizard page for wire marker labels
	/// </summary>
	public class WizardWireMarkers : WizardPageCollection
	{
		public WizardWireMarkers()
		{
			_pages.Clear();
			_pages.Add(new WizardItem_WireMarkers());
			_pages.Add(new WizardItem_DataSourcePage());
		}

		public override Type GetLabelType()
		{
			// Unlike the other subclasses, this reads the _state snapshot, so it throws
			// NullReferenceException if SavePagesState has not run.
			if (_state[0].ContainsKey("LabelType"))
				return (Type)_state[0]["LabelType"];
			else
				return null;
		}

		public override bool UpdateLabelParameters(LabelTemplate tTemplate)
		{
			TDictionary dict = GetPageState(0);

			tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(dict["TapeWidth"]);
			LabelLengthMode lengthMode;
			// These are exact type comparisons, so a subclass of these label types falls through
			// to the exception.
			if (tTemplate.GetType() == typeof(FlagLabel))
			{
				FlagLabel flagLabel = (FlagLabel)tTemplate;
				flagLabel.FixedCellLength = Convert.ToSingle(dict["FlagLength"]);
				// This unboxing cast needs the stored value to be a LabelLengthMode.
				lengthMode = (LabelLengthMode)(dict["LabelLengthMode"]);
				flagLabel.HasFixedCellLength = (lengthMode == LabelLengthMode.Fixed);
			}
			else if (tTemplate.GetType() == typeof(WrapHorizontalLabel))
			{
				WrapHorizontalLabel WHLabel = (WrapHorizontalLabel)tTemplate;
				WHLabel.FixedLabelLength = Convert.ToSingle(dict["LabelLength"]);
				lengthMode = (LabelLengthMode)(dict["LabelLengthMode"]);
				WHLabel.HasFixedLength = (lengthMode == LabelLengthMode.Fixed);
			}
			else if (tTemplate.GetType() == typeof(WrapVerticalLabel))
			{
				WrapVerticalLabel WVLabel = (WrapVerticalLabel)tTemplate;
				// A wire gauge id takes precedence over a cable diameter, and if neither key is
				// present the label is left unchanged.
				if (dict.ContainsKey("WireGaugeId"))
					WVLabel.WireGaugeId = dict["WireGaugeId"] as string;
				else if (dict.ContainsKey("CableDiameter"))
					WVLabel.CableDiameter = Convert.ToSingle(dict["CableDiameter"]);
			}
			else if (tTemplate.GetType() == typeof(SelfLaminatedLabel))
			{
				SelfLaminatedLabel selfLabel = (SelfLaminatedLabel)tTemplate;
				selfLabel.FixedLabelLength = Convert.ToSingle(dict["LabelLength"]);
				lengthMode = (LabelLengthMode)(dict["LabelLengthMode"]);
				selfLabel.HasFixedLength = (lengthMode == LabelLengthMode.Fixed);
			}
			else
				throw new Exception("Could not update label parameters. Wrong label type.");

			// The data source page is at index 1 in this wizard.
			return ProcessDataSourcePage(tTemplate, GetPageState(1));
		}

		public override bool DownlodableLabels()
		{
			TDictionary state = GetPageState(0);
			// A missing key counts as not downloadable.
			return state.ContainsKey("DownloadLabel") && (bool)state["DownloadLabel"];
		}
	}


	/// <summary>
	/// Wizard for general labels
	/// </summary>
	public class WizardGeneralLabel : WizardPageCollection
	{
		public WizardGeneralLabel()
		{
			_pages.Clear();
			_pages.Add(new WizardItem_GeneralLabel());
			_pages.Add(new WizardItem_DataSourcePage());
		}

		public override Type GetLabelType()
		{
			return typeof(GeneralLabel);
		}

		public override bool UpdateLabelParameters(LabelTemplate tTemplate)
		{
			TDictionary dict = GetPageState(0);

			tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(dict["TapeWidth"]);

			// TapeWidth has already been set when the wrong-type exception is thrown.
			if (tTemplate.GetType() != typeof(GeneralLabel))
				throw new Exception("Could not update label parameters. Wrong label type.");

			return ProcessDataSourcePage(tTemplate, GetPageState(1));
		}

		public override bool DownlodableLabels()
		{
			TDictionary state = GetPageState(0);
			return state.ContainsKey("DownloadLabel") && (bool)state["DownloadLabel"];
		}
	}

	/// <summary>
	/// Wizard for fixed length labels
	/// </summary>
	public class WizardFixedLengthLabel : WizardPageCollection
	{
		public WizardFixedLengthLabel()
		{
			_pages.Clear();

			_pages.Add(new WizardItem_FixedLengthLabel());
			_pages.Add(new WizardItem_DataSourcePage());
		}

		public override Type GetLabelType()
		{
			return typeof(FixedLabel);
		}

		public override bool UpdateLabelParameters(LabelTemplate tTemplate)
		{
			TDictionary dict = GetPageState(0);

			tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(dict["TapeWidth"]);

			if (tTemplate.GetType() == typeof(FixedLabel))
			{
				FixedLabel fixedLabel = (FixedLabel)tTemplate;
				fixedLabel.FixedLabelLength = Convert.ToSingle(dict["LabelLength"]);
			}
			else
				throw new Exception("Could not update label parameters. Wrong label type.");

			return ProcessDataSourcePage(tTemplate, GetPageState(1));
		}

		public override bool DownlodableLabels()
		{
			TDictionary state = GetPageState(0);
			return state.ContainsKey("DownloadLabel") && (bool)state["DownloadLabel"];
		}
	}


	/// <summary>
	/// Wizard for patch panel labels
	/// </summary>
	public class WizardPPanel : WizardPageCollection
	{
		public WizardPPanel()
		{
			_pages.Clear();

			_pages.Add(new WizardItem_PPanel());
			// UpdateLabelParameters reads pages by position (0 settings, 1 graphics, 2 data
			// source), so changing this order breaks it.
			_pages.Add(new WizardItem_GraphicsPage(typeof(PatchPanelLabel)));
			_pages.Add(new WizardItem_DataSourcePage());
		}

		public override Type GetLabelType()
		{
			return typeof(PatchPanelLabel);
		}

		public override bool UpdateLabelParameters(LabelTemplate tTemplate)
		{
			TDictionary dict = GetPageState(0);

			tTemplate.TapeWidth = (TapeWidth)Convert.ToInt32(dict["TapeWidth"]);

			if (tTemplate.GetType() != typeof(PatchPanelLabel))
				throw new Exception("Could not update label parameters. Wrong label type.");
			PatchPanelLabel ppLabel = (PatchPanelLabel)tTemplate;
			// These unboxing casts match the exact types WizardItem_PPanel stores: int ports,
			// float step and bool flags.
			ppLabel.CellCount = (int)dict["PPanelPorts"];
			// The port step is entered in user units, so it is converted to twips using the units
			// current at the time this runs.
			ppLabel.CellLength = Tools.UnitsToTwips((float)dict["PPanelPortStep"], Preferences.Instance.Units);
			ppLabel.IsReversed = ((bool)dict["PPanelReverse"]);
			ppLabel.HasCellSeparator = ((bool)dict["PrintSeparator"]);

			bool graphicFound = ProcessGraphicPage(tTemplate, GetPageState(1));
			// The |= operator always runs the data-source step, so data is imported even when a
			// graphic was found. The result is true if either step found something.
			graphicFound |= ProcessDataSourcePage(tTemplate, GetPageState(2));
			return graphicFound;
		}

		public override bool DownlodableLabels()
		{
			TDictionary state = GetPageState(0);
			return state.ContainsKey("DownloadLabel") && (bool)state["DownloadLabel"];
		}
	}
}
