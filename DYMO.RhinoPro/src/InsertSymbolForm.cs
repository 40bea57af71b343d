/*
 * Runs a dialog for picking a symbol from two tabs: built-in symbols grouped by category, and user
 * symbols that can be added from an image file or a font character, or deleted. The SymbolManager
 * passed to the constructor owns the symbol tables. The form adds entries to SM.UserSymbols and
 * removes them from it directly, making the same change in symbolMapMySymbols. ShowDialog(mode)
 * picks the starting tab and restores the saved size before the form is shown. Load fills the
 * category list and the user map. FormClosed saves the tab, size and category to Preferences, and
 * callers read SelectedSymbolTableIndex after the dialog closes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;
using DYMO.RhinoPro.Properties;
using System.Drawing.Text;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// Summary description for InsertSymbolForm.
	/// </summary>
	public class InsertSymbolForm : Form
	{
		/// <summary>
		/// RhinoSymbols opens on the built-in tab, EditMySymbols removes that tab, and LastUsed
		/// restores the tab index saved at the last close.
		/// </summary>
		public enum StartupMode
		{
			RhinoSymbols,
			EditMySymbols,
			LastUsed
		}

        #region ================================================================ Fields
        /// <summary>
        /// Supplies the categories and the user symbols; additions and deletions made here stay in
        /// its tables after the form closes.
        /// </summary>
        protected SymbolManager SM;

        //designer fields
        private System.ComponentModel.IContainer components;
        private Button bnOK;
        private Button bnCancel;
        private SymbolMap symbolMapRhinoSymbols;
        private SymbolMap symbolMapMySymbols;
        private OpenFileDialog openFileDialog;
        private TabControl tabControl;
        private TabPage tabPageRhinoSymbols;
        private TabPage tabPageMySymbols;
        private ToolStrip tbRhinoSymbols;
        private ToolStripLabel lblCategory;
        private ToolStripComboBox cmbCategory;
        private ToolStrip tbMySymbols;
        private ToolStripButton bnAddFromGraphic;
        private ToolStripButton bnAddFromFont;
        private ToolStripButton bnDelete;
        private System.Windows.Forms.Button helpButton;
        #endregion  ============================================================ Fields

        #region ================================================================ Properties
        /// <summary>
        /// Gives the TableIndex of the symbol selected on the visible page, or -1 if there is no
        /// selection or the map is empty. Pages are compared by reference rather than by index
        /// because EditMySymbols removes a page. bnOK closes the dialog with no check, so callers
        /// can receive -1 after OK.
        /// </summary>
        public int SelectedSymbolTableIndex
		{
			get
			{
				if (tabControl.TabPages[tabControl.SelectedIndex] == tabPageRhinoSymbols 
					&& symbolMapRhinoSymbols.SelectedIndex!=-1
					&& symbolMapRhinoSymbols.Count!=0)
					return symbolMapRhinoSymbols[symbolMapRhinoSymbols.SelectedIndex].TableIndex;
				else if (tabControl.TabPages[tabControl.SelectedIndex] == tabPageMySymbols 
					&& symbolMapMySymbols.SelectedIndex!=-1
					&& symbolMapMySymbols.Count!=0)
					return symbolMapMySymbols[symbolMapMySymbols.SelectedIndex].TableIndex;
				else
					return -1;
			}
		}
        #endregion ============================================================ Properties

        #region ================================================================ Public methods
        public InsertSymbolForm(SymbolManager sm)
		{
			InitializeComponent();
            SM = sm;
        }

        /// <summary>
        /// 'new' hides Form.ShowDialog, so a parameterless call on this type still goes through the
        /// mode handling with LastUsed. A call made through a plain Form reference skips it.
        /// </summary>
        public new DialogResult ShowDialog()
		{
			return ShowDialog(StartupMode.LastUsed);
		}

		public DialogResult ShowDialog(StartupMode mode)
		{
			switch (mode)
			{
				case StartupMode.RhinoSymbols:
					tabControl.SelectedIndex = 0;
					break;
				case StartupMode.EditMySymbols:
					// Once the built-in page is removed, index 0 is the My Symbols page.
					tabControl.TabPages.Remove(tabPageRhinoSymbols);
					tabControl.SelectedIndex = 0;
					Text = Strings.EditMySymbolsCaption; //Edit my symbols
					break;
				case StartupMode.LastUsed:
				default:
					tabControl.SelectedIndex = Preferences.Instance.InsertSymbolFormActiveTab;
					break;
			}
			// A stored size of zero means none has been saved yet, so the designer size is kept.
			if (Preferences.Instance.InsertSymbolFormWidth != 0)
				Width = Preferences.Instance.InsertSymbolFormWidth;
			if (Preferences.Instance.InsertSymbolFormHeight != 0)
				Height = Preferences.Instance.InsertSymbolFormHeight;
            // The tab and size are set before the form is shown; the Load handler runs inside
            // base.ShowDialog.
            return base.ShowDialog();
		}
        #endregion ============================================================ Public methods

        #region ================================================================ Event Handlers
        private void bnAddGraphic_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog.ShowDialog()==DialogResult.OK)
			{
				// Any exception from loading the image or adding the symbol produces the same
				// generic error message.
				try
				{
					Image img=Image.FromFile(openFileDialog.FileName);
					Symbol symbol=SM.AddUserSymbol(img);
					symbolMapMySymbols.AddSymbol(symbol, true);
					// New symbols are appended, so the last index scrolls the map to the one just
					// added.
					symbolMapMySymbols.EnsureVisible(symbolMapMySymbols.Count-1);
				}
				catch (Exception)
				{
                    DYMO.Controls.MessageBoxHelper.ShowError(Strings.sInsertSymbolFormCannotOpenImageFile);
				}
			}
		}

		private void InsertSymbolForm_Load(object sender, System.EventArgs e)
		{
			cmbCategory.Items.Clear();
			foreach(string category in SM.BuiltInSymbols.Keys)
				cmbCategory.Items.Add(category);
			// Setting SelectedIndex raises cmbCategory_SelectedIndexChanged, which fills the
			// built-in map. If there are no categories, the built-in map stays empty.
			if (cmbCategory.Items.Count>0)
			{
				if (Preferences.Instance.InsertSymbolFormCategory.Length > 0)
				{
					// FindStringExact returns -1 when there is no exact match, and the check then
					// falls through to selecting the first category.
					int idx = cmbCategory.FindStringExact(Preferences.Instance.InsertSymbolFormCategory);
					if (idx>=0 && idx<cmbCategory.Items.Count)
						cmbCategory.SelectedIndex = idx;
                }
                    
				if (cmbCategory.SelectedIndex == -1)
					cmbCategory.SelectedIndex = 0;
			}
			foreach(Symbol symbol in SM.UserSymbols.Values)
			{
				symbolMapMySymbols.AddSymbol(symbol);
			}
            // Both toolbars share a single renderer instance.
            var renderer = RhinoUtils.GetToolbarRenderer();
            tbMySymbols.Renderer = renderer;
            tbRhinoSymbols.Renderer = renderer;
            symbolMapMySymbols.IsDeleteKeySupported = true;
            // Called directly so that the Delete button's state matches the initial selection
            // before any change event has fired.
            this.symbolMapMySymbols_SelectedIndexChanged(this.symbolMapMySymbols, EventArgs.Empty);
		}

		private void bnAddFromFont_Click(object sender, System.EventArgs e)
		{
			AddSymbolFromFontForm formAddFromFont=new AddSymbolFromFontForm();
			if (formAddFromFont.ShowDialog() == DialogResult.OK)
			{
				Symbol symbolPrototype=formAddFromFont.GetSymbol();
				// A null prototype means no symbol was chosen, so nothing is added. SM builds the
				// new user symbol from the prototype's font family and character.
				if (symbolPrototype!=null)
				{
                    Symbol symbol=SM.AddUserSymbol(symbolPrototype.FontFamily, symbolPrototype.Char);
					symbolMapMySymbols.AddSymbol(symbol, true);
					symbolMapMySymbols.EnsureVisible(symbolMapMySymbols.Count-1);
				}
			}
		}

		private void bnDelete_Click(object sender, System.EventArgs e)
		{
            // The Delete button is enabled only while something is selected. The symbol is removed
            // from the map first and then from SM.UserSymbols, keyed by its TableIndex.
            Symbol symbol=symbolMapMySymbols[symbolMapMySymbols.SelectedIndex];
            if (symbol != null)
            {
                symbolMapMySymbols.RemoveSymbol(symbolMapMySymbols.SelectedIndex);
                SM.UserSymbols.Remove(symbol.TableIndex);
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The built-in map is rebuilt from scratch for the category whose text is used as the
			// dictionary key.
			symbolMapRhinoSymbols.Clear();
			foreach(Symbol symbol in SM.BuiltInSymbols[cmbCategory.Text].Values)
				symbolMapRhinoSymbols.AddSymbol(symbol);
		}

		private void InsertSymbolForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs however the form was closed; ShowDialog and Load read these values the next
			// time the form opens.
			Preferences.Instance.InsertSymbolFormActiveTab = tabControl.SelectedIndex;
			Preferences.Instance.InsertSymbolFormWidth=this.Width;
			Preferences.Instance.InsertSymbolFormHeight=this.Height;
			Preferences.Instance.InsertSymbolFormCategory=cmbCategory.Text;
		}

        private void symbolMapMySymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            bnDelete.Enabled = symbolMapMySymbols.SelectedIndex >= 0;
        }

        private void InsertSymbolForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            int iTopic = 1006;
            // Cancelling stops the default context-help cursor and opens the help-file topic
            // instead.
            e.Cancel = true;
            Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, iTopic.ToString());
        }

        private void InsertSymbolForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            int iTopic = 1006;
            // Handled stops the F1 request from reaching parent controls.
            hlpevent.Handled = true;
            Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, iTopic.ToString());
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Uses the same topic id as the two handlers above, shown through RhinoHelp.Show.
            RhinoHelp.Show(1006);
        }
        #endregion ============================================================ Event Handlers

        #region ================================================================ Cleanup
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container components are released only on explicit disposal; base.Dispose runs in
			// every case.
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
        }
        #endregion ============================================================ Cleanup

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InsertSymbolForm));
            this.bnOK = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageRhinoSymbols = new System.Windows.Forms.TabPage();
            this.tbRhinoSymbols = new System.Windows.Forms.ToolStrip();
            this.lblCategory = new System.Windows.Forms.ToolStripLabel();
            this.cmbCategory = new System.Windows.Forms.ToolStripComboBox();
            this.symbolMapRhinoSymbols = new DYMO.RhinoPro.SymbolMap();
            this.tabPageMySymbols = new System.Windows.Forms.TabPage();
            this.tbMySymbols = new System.Windows.Forms.ToolStrip();
            this.bnAddFromGraphic = new System.Windows.Forms.ToolStripButton();
            this.bnAddFromFont = new System.Windows.Forms.ToolStripButton();
            this.bnDelete = new System.Windows.Forms.ToolStripButton();
            this.symbolMapMySymbols = new DYMO.RhinoPro.SymbolMap();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.helpButton = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageRhinoSymbols.SuspendLayout();
            this.tbRhinoSymbols.SuspendLayout();
            this.tabPageMySymbols.SuspendLayout();
            this.tbMySymbols.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.bnOK, "bnOK");
            this.bnOK.Name = "bnOK";
            this.bnOK.UseVisualStyleBackColor = true;
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.bnCancel, "bnCancel");
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageRhinoSymbols);
            this.tabControl.Controls.Add(this.tabPageMySymbols);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageRhinoSymbols
            // 
            this.tabPageRhinoSymbols.Controls.Add(this.tbRhinoSymbols);
            this.tabPageRhinoSymbols.Controls.Add(this.symbolMapRhinoSymbols);
            resources.ApplyResources(this.tabPageRhinoSymbols, "tabPageRhinoSymbols");
            this.tabPageRhinoSymbols.Name = "tabPageRhinoSymbols";
            this.tabPageRhinoSymbols.UseVisualStyleBackColor = true;
            // 
            // tbRhinoSymbols
            // 
            this.tbRhinoSymbols.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbRhinoSymbols.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCategory,
            this.cmbCategory});
            resources.ApplyResources(this.tbRhinoSymbols, "tbRhinoSymbols");
            this.tbRhinoSymbols.Name = "tbRhinoSymbols";
            // 
            // lblCategory
            // 
            this.lblCategory.Name = "lblCategory";
            resources.ApplyResources(this.lblCategory, "lblCategory");
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.DropDownWidth = 121;
            resources.ApplyResources(this.cmbCategory, "cmbCategory");
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // symbolMapRhinoSymbols
            // 
            resources.ApplyResources(this.symbolMapRhinoSymbols, "symbolMapRhinoSymbols");
            this.symbolMapRhinoSymbols.BackColor = System.Drawing.SystemColors.Window;
            this.symbolMapRhinoSymbols.Name = "symbolMapRhinoSymbols";
            this.symbolMapRhinoSymbols.SelectedIndex = -1;
            // 
            // tabPageMySymbols
            // 
            this.tabPageMySymbols.Controls.Add(this.tbMySymbols);
            this.tabPageMySymbols.Controls.Add(this.symbolMapMySymbols);
            resources.ApplyResources(this.tabPageMySymbols, "tabPageMySymbols");
            this.tabPageMySymbols.Name = "tabPageMySymbols";
            this.tabPageMySymbols.UseVisualStyleBackColor = true;
            // 
            // tbMySymbols
            // 
            this.tbMySymbols.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbMySymbols.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bnAddFromGraphic,
            this.bnAddFromFont,
            this.bnDelete});
            this.tbMySymbols.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.tbMySymbols, "tbMySymbols");
            this.tbMySymbols.Name = "tbMySymbols";
            // 
            // bnAddFromGraphic
            // 
            this.bnAddFromGraphic.Image = global::DYMO.RhinoPro.Properties.Resources.InsertPictureHS;
            resources.ApplyResources(this.bnAddFromGraphic, "bnAddFromGraphic");
            this.bnAddFromGraphic.Name = "bnAddFromGraphic";
            this.bnAddFromGraphic.Click += new System.EventHandler(this.bnAddGraphic_Click);
            // 
            // bnAddFromFont
            // 
            this.bnAddFromFont.Image = global::DYMO.RhinoPro.Properties.Resources.SymbolHS;
            resources.ApplyResources(this.bnAddFromFont, "bnAddFromFont");
            this.bnAddFromFont.Name = "bnAddFromFont";
            this.bnAddFromFont.Click += new System.EventHandler(this.bnAddFromFont_Click);
            // 
            // bnDelete
            // 
            this.bnDelete.Image = global::DYMO.RhinoPro.Properties.Resources.DeleteHS;
            resources.ApplyResources(this.bnDelete, "bnDelete");
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
            // 
            // symbolMapMySymbols
            // 
            resources.ApplyResources(this.symbolMapMySymbols, "symbolMapMySymbols");
            this.symbolMapMySymbols.BackColor = System.Drawing.SystemColors.Window;
            this.symbolMapMySymbols.Name = "symbolMapMySymbols";
            this.symbolMapMySymbols.SelectedIndex = -1;
            this.symbolMapMySymbols.SelectedIndexChanged += new System.EventHandler(this.symbolMapMySymbols_SelectedIndexChanged);
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // InsertSymbolForm
            // 
            this.AcceptButton = this.bnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertSymbolForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InsertSymbolForm_FormClosed);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.InsertSymbolForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.InsertSymbolForm_HelpRequested);
            this.Load += new System.EventHandler(this.InsertSymbolForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageRhinoSymbols.ResumeLayout(false);
            this.tabPageRhinoSymbols.PerformLayout();
            this.tbRhinoSymbols.ResumeLayout(false);
            this.tbRhinoSymbols.PerformLayout();
            this.tabPageMySymbols.ResumeLayout(false);
            this.tabPageMySymbols.PerformLayout();
            this.tbMySymbols.ResumeLayout(false);
            this.tbMySymbols.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
