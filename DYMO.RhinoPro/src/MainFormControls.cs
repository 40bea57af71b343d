/*
 * Controls of the main form: a toolbar list of ten label types, a tool tip that measures and draws
 * its text in its own font, and a list of validation warnings. The label list holds ComboLabelItem
 * entries. It reports only the user's picks through LabelSelectionChanged and stays silent while
 * SelectedLabel is set in code. The warning list keeps each warning's place as a Point in the
 * item's tag and reports selection changes through WarningChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// A label type in a list: its name and its type.
	/// </summary>
	public class ComboLabelItem
	{
		private readonly string _name;
		private readonly Type _labelType;

		/// <summary>
		/// The lists show no images: imageIndex is not used.
		/// </summary>
		public ComboLabelItem(string name, int imageIndex, Type labelType)
		{
			_name = name;
			_labelType = labelType;
		}

		public Type LabelType
		{
			get { return _labelType; }
		}

		/// <summary>
		/// The name is what the combo box shows for the item.
		/// </summary>
		public override string ToString()
		{
			return _name;
		}
	}

	/// <summary>
	/// The toolbar's list of label types; picking one raises LabelSelectionChanged.
	/// </summary>
	public class RhinoLabelComboToolStripItem : ToolStripComboBox
	{
		/// <summary>
		/// True while SelectedLabel's setter runs, so OnSelectedIndexChanged holds back
		/// LabelSelectionChanged.
		/// </summary>
		private bool _settingSelection;

		public event EventHandler LabelSelectionChanged;

		public RhinoLabelComboToolStripItem()
		{
			// DropDownList lets the user only pick from the items, never type a name.
			DropDownStyle = ComboBoxStyle.DropDownList;
			Items.AddRange(new object[]
			{
				new ComboLabelItem(Strings.sGeneralLabel, -1, typeof(GeneralLabel)),
				new ComboLabelItem(Strings.sFixedLengthLabel, -1, typeof(FixedLabel)),
				new ComboLabelItem(Strings.sWrapVerticalLabel, -1, typeof(WrapVerticalLabel)),
				new ComboLabelItem(Strings.sWrapHorizontalLabel, -1, typeof(WrapHorizontalLabel)),
				new ComboLabelItem(Strings.sFlagLabel, -1, typeof(FlagLabel)),
				new ComboLabelItem(Strings.sSelfLaminatingLabel, -1, typeof(SelfLaminatedLabel)),
				new ComboLabelItem(Strings.sPatchPanelLabel, -1, typeof(PatchPanelLabel)),
				new ComboLabelItem(Strings.sModuleLabel, -1, typeof(ModuleLabel)),
				new ComboLabelItem(Strings.sTerminalBlockLabel, -1, typeof(TerminalBlockLabel)),
				new ComboLabelItem(Strings.sVerticalLabel, -1, typeof(VerticalLabel)),
			});
		}

		public Type SelectedLabel
		{
			// Null while no item is selected.
			get
			{
				ComboLabelItem item = SelectedItem as ComboLabelItem;
				return item == null ? null : item.LabelType;
			}
			set
			{
				_settingSelection = true;
				try
				{
					// A type not in the list, or null, matches no item and leaves the selection as
					// it was.
					foreach (ComboLabelItem item in Items)
						if (item.LabelType == value)
							SelectedItem = item;
				}
				finally
				{
					_settingSelection = false;
				}
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!_settingSelection && LabelSelectionChanged != null)
				LabelSelectionChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A tool tip drawn in its own font.
	/// </summary>
	public class RhinoToolTip : ToolTip
	{
		public RhinoToolTip(IContainer container) : base(container)
		{
			Draw += OnDraw;
			Popup += OnPopup;
		}

		public Font ToolTipFont { get; set; }

		private void OnPopup(object sender, PopupEventArgs e)
		{
			// Sizes the tip to its text in ToolTipFont plus 8 by 6 pixels of margin; without owner
			// drawing or a font, the default size stays.
			if (OwnerDraw && ToolTipFont != null)
				e.ToolTipSize = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl) ?? "", ToolTipFont) + new Size(8, 6);
		}

		private void OnDraw(object sender, DrawToolTipEventArgs e)
		{
			e.DrawBackground();
			e.DrawBorder();
			// Falls back to the event's font when ToolTipFont is null; the text is centred both
			// ways in the bounds.
			TextRenderer.DrawText(e.Graphics, e.ToolTipText, ToolTipFont ?? e.Font, e.Bounds, SystemColors.InfoText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
		}
	}

	/// <summary>
	/// The list of the label's validation warnings: what is wrong and where (the tag holds the
	/// cell in X, -1 for a whole label, and the label in Y).
	/// </summary>
	public class WarningPanel : UserControl
	{
		private readonly ListView _list;

		public event EventHandler WarningChanged;

		public WarningPanel()
		{
			_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, HeaderStyle = ColumnHeaderStyle.Nonclickable };
			_list.Columns.Add(Strings.sWarningPanel_DescriptionColumn, 400);
			_list.Columns.Add(Strings.sWarningPanel_LocationColumn, 150);
			_list.SelectedIndexChanged += (sender, e) =>
			{
				if (WarningChanged != null)
					WarningChanged(this, EventArgs.Empty);
			};
			Controls.Add(_list);
		}

		public int WarningsCount
		{
			get { return _list.Items.Count; }
		}

		/// <summary>
		/// The place of the selected warning, or (-1, -1).
		/// </summary>
		public Point SelectedWarning
		{
			// AddWarning sets every item's Tag to a Point; MultiSelect is off, so at most one item
			// is selected.
			get { return _list.SelectedItems.Count > 0 ? (Point)_list.SelectedItems[0].Tag : new Point(-1, -1); }
		}

		public void ClearAllWarnings()
		{
			_list.Items.Clear();
		}

		public void AddWarning(string message, string type, Point tag)
		{
			// Label and cell are shown one-based: tag (2, 0) gives "type (1, 3)", and tag (-1, 4)
			// gives "type (5)".
			string place = tag.X >= 0 ? string.Format("{0} ({1}, {2})", type, tag.Y + 1, tag.X + 1) : string.Format("{0} ({1})", type, tag.Y + 1);
			ListViewItem item = new ListViewItem(new[] { message, place });
			item.Tag = tag;
			_list.Items.Add(item);
		}
	}
}
