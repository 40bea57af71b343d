/*
 * Edits the strings in a LibraryManager's UserGroup list (add, rename, delete, move and sort),
 * keeping the list view in step with that list index for index. Each action changes UserGroup at
 * once, so ShowForm snapshots the library into a dictionary first and loads it back on any result
 * but OK. Actions that reorder first call EndEdit, then reload the view from UserGroup and refresh
 * the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
	public partial class OrganizeLibraryForm : Form
	{
	#region Dialog

		public static DialogResult ShowForm(LibraryManager libraryManager)
		{
			using (OrganizeLibraryForm dialog = new OrganizeLibraryForm())
			{
				dialog.LibraryManager = libraryManager;
				DYMO.Common.TDictionary tempLibrary = new DYMO.Common.TDictionary();
				libraryManager.SaveToDict(tempLibrary);
				DialogResult res = dialog.ShowDialog();
				if (res != DialogResult.OK)
				{
					libraryManager.LoadFromDict(tempLibrary);
				}
				return res;
			}
		}

		private LibraryManager _libraryManager = null;
		public LibraryManager LibraryManager
		{
			get { return _libraryManager; }
			set { _libraryManager = value; }
		}

		#endregion Dialog

	#region Constructor

		public OrganizeLibraryForm()
		{
			InitializeComponent();
			// Reuses the size stored by Dispose only if both its width and height are positive.
			Size size = Preferences.Instance.OrganizeMyLibraryFormSize;
			if (size.Width > 0 && size.Height > 0)
			{
				this.Size = size;
			}
		}

		public void OrganizeLibraryForm_Load(object sender, EventArgs e)
		{
			LoadLibraryItems();
			UpdateToolbarButtons();

            ToolStripRenderer r = RhinoUtils.GetToolbarRenderer();
            toolbar.Renderer = r;
		}
		
		/// <summary>
		/// Afterwards, item i shows UserGroup[i].
		/// </summary>
		private void LoadLibraryItems()
		{
			lvLibrary.BeginUpdate();
			try
			{
				lvLibrary.Items.Clear();
				foreach(string str in LibraryManager.UserGroup)
				{
					lvLibrary.Items.Add(str);
				}
			}
			finally
			{
				lvLibrary.EndUpdate();
			}
		}

		#endregion Constructor

	#region Controls

		/// <summary>
		/// Appends the same default text to both the model and the view and opens the new item's
		/// editor; AfterLabelEdit stores the name the user types.
		/// </summary>
		private void bnAdd_Click(object sender, EventArgs e)
		{
			LibraryManager.UserGroup.Add(Strings.LibraryItem);
			ListViewItem viewItem = lvLibrary.Items.Add(Strings.LibraryItem);
			lvLibrary.SelectedItems.Clear();
			viewItem.Selected = true;
			viewItem.BeginEdit();
		}

		private void lvLibrary_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// EndEdit's temporary item lies past the end of UserGroup, so its edit is dropped
			// here; a null Label means the edit was cancelled.
			if (e.Item >= LibraryManager.UserGroup.Count)
			{
				return;
			}
			if (e.Label != null)
			{
				LibraryManager.UserGroup[e.Item] = e.Label;
			}
		}

		private void bnDelete_Click(object sender, EventArgs e)
		{
			DeleteItems();
		}

		public void DeleteItems()
		{
			// Walking backwards keeps the indices not yet visited valid: with items 1 and 3
			// selected, 3 is removed first, so 1 still names the same entry in both lists.
			for (int i = lvLibrary.Items.Count - 1; i >= 0; i--)
			{
				if (lvLibrary.Items[i].Selected)
				{
					lvLibrary.Items.RemoveAt(i);
					LibraryManager.UserGroup.RemoveAt(i);
				}
			}
		}

		private void lvLibrary_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteItems();
			}
		}

		private void lvLibrary_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateToolbarButtons();
		}

		#region Toolbar Buttons

		/// <summary>
		/// With three items and index 2 selected, MoveDown is off because 2 &lt; 2 fails.
		/// </summary>
		private void UpdateToolbarButtons()
		{
			bnDelete.Enabled = lvLibrary.SelectedIndices.Count > 0;
			bnRename.Enabled = lvLibrary.SelectedIndices.Count == 1;
			bnMoveUp.Enabled = lvLibrary.SelectedIndices.Count == 1 &&
				lvLibrary.SelectedIndices[0] > 0;
			bnMoveDown.Enabled = lvLibrary.SelectedIndices.Count == 1 &&
				(lvLibrary.SelectedIndices[0] < (lvLibrary.Items.Count - 1));
		}

		private void bnRename_Click(object sender, EventArgs e)
		{
			if (lvLibrary.SelectedIndices.Count != 1)
			{
				return;
			}
			lvLibrary.Items[lvLibrary.SelectedIndices[0]].BeginEdit();
		}

		/// <summary>
		/// Runs only when UpdateToolbarButtons has enabled it, which needs exactly one selected
		/// item below the top. With A, B, C and B selected, the list becomes B, A, C and index 0 is
		/// reselected.
		/// </summary>
		private void bnMoveUp_Click(object sender, EventArgs e)
		{
			int index = lvLibrary.SelectedIndices[0];
			lvLibrary.BeginUpdate();
			try
			{
				EndEdit();
				string str = LibraryManager.UserGroup[index - 1];
				LibraryManager.UserGroup[index - 1] = LibraryManager.UserGroup[index];
				LibraryManager.UserGroup[index] = str;
				LoadLibraryItems();
				lvLibrary.SelectedIndices.Add(index - 1);
				UpdateToolbarButtons();
			}
			finally
			{
				lvLibrary.EndUpdate();
			}
		}

		/// <summary>
		/// Mirrors bnMoveUp_Click but swaps with the entry below.
		/// </summary>
		private void bnMoveDown_Click(object sender, EventArgs e)
		{
			int index = lvLibrary.SelectedIndices[0];
			lvLibrary.BeginUpdate();
			try
			{
				EndEdit();
				string str = LibraryManager.UserGroup[index + 1];
				LibraryManager.UserGroup[index + 1] = LibraryManager.UserGroup[index];
				LibraryManager.UserGroup[index] = str;
				LoadLibraryItems();
				lvLibrary.SelectedIndices.Add(index + 1);
				UpdateToolbarButtons();
			}
			finally
			{
				lvLibrary.EndUpdate();
			}
		}

		/// <summary>
		/// Beginning an edit on a throwaway item appended past the end closes any open label edit,
		/// so its text reaches UserGroup before entries move; the throwaway item is then removed.
		/// </summary>
		private void EndEdit()
		{
			ListViewItem viewItem = lvLibrary.Items.Add("");
			viewItem.Selected = true;
			viewItem.BeginEdit();
			viewItem.Remove();
		}

		private void bnSortAZ_Click(object sender, EventArgs e)
		{
			lvLibrary.BeginUpdate();
			try
			{
				EndEdit();
				LibraryManager.UserGroup.Sort();
				LoadLibraryItems();
				UpdateToolbarButtons();
			}
			finally
			{
				lvLibrary.EndUpdate();
			}
		}

		private void bnSortZA_Click(object sender, EventArgs e)
		{
			lvLibrary.BeginUpdate();
			try
			{
				EndEdit();
				// Negating the comparison gives descending order.
				LibraryManager.UserGroup.Sort(
					delegate(string x, string y) 
					{
						return -x.CompareTo(y); 
					} );
				LoadLibraryItems();
				UpdateToolbarButtons();
			}
			finally
			{
				lvLibrary.EndUpdate();
			}
		}

		#endregion Toolbar Buttons

		/// <summary>
		/// Cancelling keeps the form out of its what's-this help mode; topic 1004 is shown at once
		/// instead.
		/// </summary>
		private void OrganizeLibraryForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			RhinoHelp.Show(1004);
			e.Cancel = true;
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			RhinoHelp.Show(1004);
		}

		#endregion Controls

        /// <summary>
        /// Setting Handled stops the F1 request from reaching parent controls.
        /// </summary>
        private void OrganizeLibraryForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            RhinoHelp.Show(1004);
            hlpevent.Handled = true;
        }
	}
}
