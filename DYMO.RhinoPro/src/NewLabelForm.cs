/*
 * Lets the user pick one of ten label types, shown as list items grouped under Wire, General and
 * Other. The constructor fills a table of ItemInfo records. On Load that table replaces the list
 * items, the item matching LabelType (or else the first) is selected, and the items are sorted by
 * tag. Each selection change writes the chosen Type back into LabelType, so it holds the choice
 * once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	public partial class NewLabelForm : Form
	{
		/// <summary>
		/// One table row: Tag is the item's key and sort order, ImageIndex is a position in
		/// imageList1, and Group is a key looked up in lvLabels.Groups.
		/// </summary>
		private class ItemInfo
		{
			public ItemInfo(Type labelType,
				int tag, string group, string toolTip, int imageIndex, string name)
			{
				LabelType = labelType;
				Tag = tag;
				Group = group;
				ToolTip = toolTip;
				ImageIndex = imageIndex;
                Name = name;
			}
			public Type LabelType;
			public int Tag;
			public string Group;
			public string ToolTip;
			public int ImageIndex;
            public string Name;
		}

		#region Fields
		private const string WireGroupName = "Wire";
		private const string GeneralGroupName = "General";
		private const string OtherGroupName = "Other";
		private readonly List<ItemInfo> _itemInfos;
		private Type _LabelType;
		#endregion

		#region Public
		public NewLabelForm()
		{
			InitializeComponent();

			_itemInfos = new List<ItemInfo>();

			InitListViewItemsInfo();
		}

		public Type LabelType
		{
			get { return _LabelType; }
			set { _LabelType = value; }
		}
        #endregion

		#region Implementation
		/// <summary>
		/// Tags run 0 to 9 in insertion order, so an item's list position equals its tag both
		/// before and after sorting.
		/// </summary>
		private void InitListViewItemsInfo()
		{
			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.WrapVerticalLabel), (int)0, 
				WireGroupName, 
                Strings.NewLabel_WrapVerticalTooltip, (int)9, Strings.NewLabel_WrapVerticalName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.WrapHorizontalLabel), (int)1,
				WireGroupName, 
				Strings.NewLabel_WrapHorizontalTooltip, 10, Strings.NewLabel_WrapHorizontalName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.FlagLabel), 2, 
				WireGroupName, 
				Strings.NewLabel_FlagTooltip, 1, Strings.NewLabel_FlagName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.SelfLaminatedLabel), 3, 
				WireGroupName,
				Strings.NewLabel_SelfLamTooltip, 6, Strings.NewLabel_SelfLamName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.FixedLabel), 4,
				GeneralGroupName, 
				Strings.NewLabel_FixedTooltip, 0, Strings.NewLabel_FixedName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.GeneralLabel), 5,
				GeneralGroupName, 
				Strings.NewLabel_GeneralTooltip, 2, Strings.NewLabel_GeneralName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.PatchPanelLabel), 6, 
				OtherGroupName, 
				Strings.NewLabel_PatchPanelTooltip, 4, Strings.NewLabel_PatchPanelName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.ModuleLabel), 7, 
				OtherGroupName, 
				Strings.NewLabel_ModuleTooltip, 3, Strings.NewLabel_ModuleName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.TerminalBlockLabel), 8, 
				OtherGroupName, 
				Strings.NewLabel_TerminalBlockTooltip, 7, Strings.NewLabel_TerminalBlockName));

			_itemInfos.Add(
				new ItemInfo(typeof(DYMO.RhinoPro.SDK.VerticalLabel), 9, 
				OtherGroupName, 
				Strings.NewLabel_VerticalTooltip, 8, Strings.NewLabel_VerticalName));
		}

		/// <summary>
		/// Replaces the items loaded from the designer resources; Name is set to the tag text so
		/// LabelTypeToIndex can find an item with IndexOfKey.
		/// </summary>
		private void InitLabelsItems()
		{
			lvLabels.Items.Clear();

			foreach (ItemInfo itemInfo in _itemInfos)
			{
				ListViewItem item = new ListViewItem(itemInfo.Name, itemInfo.ImageIndex,
					lvLabels.Groups[itemInfo.Group]);

				item.Tag = itemInfo.Tag;
				item.ToolTipText = itemInfo.ToolTip;
                item.Name = itemInfo.Tag.ToString();

				lvLabels.Items.Add(item);
			}
		}

		/// <summary>
		/// Skips the event raised while no item is selected, so LabelType keeps its last value; the
		/// item's tooltip doubles as the description.
		/// </summary>
		private void lvLabels_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvLabels.SelectedIndices.Count > 0)
			{
				_LabelType = IndexToLabelType(
					lvLabels.SelectedIndices[0]
					);

				eDescription.Text = lvLabels.Items[lvLabels.SelectedIndices[0]].ToolTipText;
			}
		}

		#region Onversion helpers
		/// <summary>
		/// For example, typeof(FlagLabel) finds tag 2 and IndexOfKey("2") returns 2; a null or
		/// unknown Type gives -1.
		/// </summary>
		private int LabelTypeToIndex(Type Type)
		{
            ItemInfo info = _itemInfos.Find(delegate(ItemInfo itemInfo)
            { return itemInfo.LabelType == Type; });

            if (info == null) return -1;

            return lvLabels.Items.IndexOfKey(info.Tag.ToString());
		}

		/// <summary>
		/// Reads the int tag of the item at Index and returns the Type of the row with that tag, or
		/// null if no row matches.
		/// </summary>
		private Type IndexToLabelType(int Index)
		{
            ItemInfo info = _itemInfos.Find(
                delegate(ItemInfo itemInfo)
                { return itemInfo.Tag == (int)lvLabels.Items[Index].Tag; });

            if (info == null) return null;
            else return info.LabelType;
		}
		#endregion

		#region LabelsViewItemsComparer
		class LabelsViewItemsComparer : IComparer
		{
			#region IComparer Members
			public int Compare(object x, object y)
			{
				return ((x as ListViewItem).Tag as IComparable).CompareTo((y as ListViewItem).Tag);
			}
			#endregion
		}
		#endregion

		#region Events
		private void NewLabelForm_Load(object sender, EventArgs e)
		{
			InitLabelsItems();
            // A result of -1 is raised to 0, which selects WrapVerticalLabel; selecting fires
            // SelectedIndexChanged, which sets LabelType.
            int select = Math.Max(0,LabelTypeToIndex(_LabelType));
			lvLabels.Items[select].Selected = true;

			// Sorting after selecting leaves the selected position unchanged because the items
			// were already added in tag order.
			lvLabels.ListViewItemSorter = new LabelsViewItemsComparer();
			lvLabels.Sort();
		}

		/// <summary>
		/// No lookup happens here: the result is whatever LabelType the last selection change
		/// recorded.
		/// </summary>
		private void lvLabels_DoubleClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Cancelling keeps the form out of its what's-this help mode; the topic is shown at once
		/// instead.
		/// </summary>
		private void NewLabelForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			RhinoHelp.Show(HelpTopicID);
			e.Cancel = true;
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			RhinoHelp.Show(HelpTopicID);
		}
		#endregion
        #endregion

        /// <summary>
        /// Setting Handled stops the F1 request from reaching parent controls.
        /// </summary>
        private void NewLabelForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            RhinoHelp.Show(HelpTopicID);
            hlpevent.Handled = true;
        }

        private int HelpTopicID { get { return NewLabel ? 1025 : 1026; } }

        public bool NewLabel = true;

	}
}
