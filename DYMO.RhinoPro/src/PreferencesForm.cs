/*
 * Shows a modal preferences dialog that copies the current `Preferences.Instance` values into its
 * controls on load and writes them back only when OK is clicked. Cancel leaves the stored
 * preferences untouched. The font choice and the end-edit key are kept in private fields while the
 * dialog is open. The two end-edit combo boxes react to each other so that exactly one key ends
 * editing. The language list is built from the supported cultures, and the chosen display text is
 * mapped back to a culture name when the dialog is accepted.
 */
namespace DYMO.RhinoPro
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DYMO.Common;
    using DYMO.Controls;
    using DYMO.RhinoPro.SDK;

    /// <summary>
    /// "Preferences" dialog
    /// </summary>
    public class PreferencesForm : Form
    {
        #region ' Private members '

        /// <summary>
        /// Working copy of the default font with its size rounded to a whole number. It is stored
        /// into preferences only by btnOK_Click.
        /// </summary>
        private Font _defFont;

        /// <summary>
        /// The key that currently ends editing; the other key inserts a new line. It is kept in
        /// step by the two combo handlers and saved on OK.
        /// </summary>
        Preferences.EndEditOptions _editOpt;
        #endregion

        #region ' Private methods '

        #region Help

        private void PreferencesForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // HACK: from "help_ids.h"
            int id = 1009;
            // Cancelling the event stops the form from entering its own context-help mode, so the
            // topic opens straight away.
            e.Cancel = true;
            Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, id.ToString());
        }

        private void PreferencesForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // HACK: from "help_ids.h"
            int id = 1009;
            // Marking the event handled stops it from being passed on to the parent control.
            hlpevent.Handled = true;
            Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, id.ToString());
        }
        #endregion

        /// <summary>
        /// Add item to default combo
        /// </summary>
        /// <param name="item">item name</param>
        /// <param name="itemType">item type</param>
        internal int AddItem(string item, System.Type itemType)
        {
            // Items.Add returns the index of the new item, which CreateLabelTypesList uses to find
            // the entry to preselect.
            return this.cbDefaultLabel.Items.Add(new ComboLabelItem(item, -1, itemType));
        }

        /// <summary>
        /// Create default labels list
        /// </summary>
        internal void CreateLabelTypesList(System.Type defaultType)
        {
            int n;
            // This stays -1, leaving no item selected, when defaultType matches none of the ten
            // types added below.
            int selectedIndex = -1;
            n = this.AddItem(Strings.NewLabel_GeneralName, typeof(GeneralLabel));
            if (defaultType == typeof(GeneralLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_FixedName, typeof(FixedLabel));
            if (defaultType == typeof(FixedLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_WrapVerticalName, typeof(WrapVerticalLabel));
            if (defaultType == typeof(WrapVerticalLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_WrapHorizontalName, typeof(WrapHorizontalLabel));
            if (defaultType == typeof(WrapHorizontalLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_FlagName, typeof(FlagLabel));
            if (defaultType == typeof(FlagLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_SelfLamName, typeof(SelfLaminatedLabel));
            if (defaultType == typeof(SelfLaminatedLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_PatchPanelName, typeof(PatchPanelLabel));
            if (defaultType == typeof(PatchPanelLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_ModuleName, typeof(ModuleLabel));
            if (defaultType == typeof(ModuleLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_TerminalBlockName, typeof(TerminalBlockLabel));
            if (defaultType == typeof(TerminalBlockLabel))
            {
                selectedIndex = n;
            }
            n = this.AddItem(Strings.NewLabel_VerticalName, typeof(VerticalLabel));
            if (defaultType == typeof(VerticalLabel))
            {
                selectedIndex = n;
            }
            // Every added entry is compared with defaultType, so the matching entry becomes the
            // selection whatever its position.
            this.cbDefaultLabel.SelectedIndex = selectedIndex;
            // This equals the number of entries added above, so the whole list drops down without
            // scrolling.
            this.cbDefaultLabel.MaxDropDownItems = 10;
        }

        internal void CreateEditOptionsList(ComboBox ctrl)
        {
            ctrl.Items.Add(Strings.sEditOption_NewLine);
            ctrl.Items.Add(Strings.sEditOption_EndEdit);
        }

        internal void SelectEndEditOption(ComboBox ctrl)
        {
            // FindStringExact returns -1 when the combo has no items yet, which clears the
            // selection.
            int index = ctrl.FindStringExact(Strings.sEditOption_EndEdit);
            ctrl.SelectedIndex = index;
        }

        internal void SelectNewLineOption(ComboBox ctrl)
        {
            int index = ctrl.FindStringExact(Strings.sEditOption_NewLine);
            ctrl.SelectedIndex = index;
        }

        internal bool IsEndEditSelected(ComboBox ctrl)
        {
            // Compares the displayed text, so the result depends on the item strings matching
            // those added by CreateEditOptionsList.
            return ctrl.SelectedItem.ToString() == Strings.sEditOption_EndEdit;
        }
        #endregion

        #region ' Event handlers '

        /// <summary>
        /// PreferencesForm_Load event handler
        /// </summary>
        private void PreferencesForm_Load(object sender, System.EventArgs e)
        {
            // start-up dialog show
            ckbShowStartupDlg.Checked = Preferences.Instance.ShowStartupDialog;

            // start with last saved
            ckbStartLastSavedLabel.Checked = Preferences.Instance.StartWithLastSaved;

            // units
            if (Preferences.Instance.Units == MeasureUnits.English)
            {
                this.rbtnEnglish.Checked = true;
            }
            else
            {
                this.rbtnMetrics.Checked = true;
            }

            // font
            Font defFont = Preferences.Instance.DefaultFont;
            // Math.Round uses banker's rounding, so a size of 10.5 becomes 10 and 11.5 becomes 12.
            this._defFont = new Font(defFont.Name, (float)Math.Round(defFont.Size, 0), defFont.Style);
            // The preview always uses size 10 with the chosen name and style, while the text shows
            // the real size, e.g. " Name, 12".
            this.rtfDefFont.Font = new Font(this._defFont.Name, 10, this._defFont.Style);
            this.rtfDefFont.Text = " " + this._defFont.Name + ", " + this._defFont.Size;

            // default label
            CreateLabelTypesList(Preferences.Instance.DefaultLabel);

            // end edit options
            CreateEditOptionsList(this.cbEditOptionsCtrlReturn);
            // Filling and selecting this combo fires EditOptCtrlReturn_SelectedIndexChanged. At
            // that point the other combo is still empty, so its selection is cleared. The second
            // combo filled below then sets a consistent pair.
            if (Preferences.Instance.DefaultEndEditOption == Preferences.EndEditOptions.CtrlReturn)
            {
                SelectEndEditOption(this.cbEditOptionsCtrlReturn);
            }
            else
            {
                SelectNewLineOption(this.cbEditOptionsCtrlReturn);
            }

            CreateEditOptionsList(this.cbEditOptionsReturn);
            if (Preferences.Instance.DefaultEndEditOption == Preferences.EndEditOptions.Return)
            {
                SelectEndEditOption(this.cbEditOptionsReturn);
            }
            else
            {
                SelectNewLineOption(this.cbEditOptionsReturn);
            }

            // The selection changes above run the combo handlers, which write _editOpt. This line
            // resets it to the stored value.
            this._editOpt = Preferences.Instance.DefaultEndEditOption;

            LoadInterfaceLanguages();
        }

        private void LoadInterfaceLanguages()
        {
            string curr = Preferences.Instance.CurrentCulture;

            // combobox; default selection
            this.cbLanguages.Items.Clear();
            int currIeem = -1;

            foreach (string cult in Preferences.Instance.SupportedCultures)
            {
                System.Globalization.CultureInfo culture = null;
                try
                {
                    // GetCultureInfo throws for a name it does not recognise. Such entries are
                    // skipped instead of stopping the list.
                    culture = System.Globalization.CultureInfo.GetCultureInfo(cult);
                }
                catch (Exception)
                {
                }

                if (culture != null)
                {
                    this.cbLanguages.Items.Add(Tools.PrettyName(culture.NativeName, culture));
                    if (culture.Name == curr)
                    {
                        // This records the index of the culture whose name equals the current
                        // culture.
                        currIeem = this.cbLanguages.Items.Count - 1;
                    }
                }
            }

            // Index 0 is used both when the current culture is the first entry and when it was not
            // found (-1).
            if (currIeem <= 0)
                // 0 is already selected, due to item(0)
                // or if none found in the items list; i.e. current = "en-EN"
                this.cbLanguages.SelectedIndex = 0;
            else
                this.cbLanguages.SelectedIndex = currIeem;
        }

        /// <summary>
        /// btnSelect_Click event handler
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the working font, so it opens on the last choice made in
            // this session rather than on the stored one.
            this.fontDlg.Font = this._defFont;

            if (this.fontDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen size is rounded the same way as on load, so the stored font always
                // has a whole-number size.
                this._defFont = new Font(this.fontDlg.Font.Name, (float)Math.Round(this.fontDlg.Font.Size, 0),
                    this.fontDlg.Font.Style);
                this.rtfDefFont.Font = new Font(this._defFont.Name, 10, this._defFont.Style);
                this.rtfDefFont.Text = " " + this._defFont.Name + ", " + this._defFont.Size;
            }
        }

        /// <summary>
        /// btnOK_Click event handler
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Preferences.Instance.ShowStartupDialog = this.ckbShowStartupDlg.Checked;
            Preferences.Instance.StartWithLastSaved = this.ckbStartLastSavedLabel.Checked;
            if (this.rbtnEnglish.Checked)
            {
                Preferences.Instance.Units = MeasureUnits.English;
            }
            else
            {
                Preferences.Instance.Units = MeasureUnits.Metric;
            }
            // Cancelling the dialog discards this working copy, because only this handler stores
            // it.
            Preferences.Instance.DefaultFont = this._defFont;

            // The `as` cast relies on every item in cbDefaultLabel being a ComboLabelItem, which
            // AddItem guarantees.
            ComboLabelItem item = this.cbDefaultLabel.SelectedItem as ComboLabelItem;
            Preferences.Instance.DefaultLabel = item.LabelType;

            Preferences.Instance.DefaultEndEditOption = this._editOpt;

            // apply changes in language
            Preferences.Instance.CurrentCulture = Preferences.Instance.CultureForNativeName(this.cbLanguages.Text);

            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void ShowStartUp_CheckedChanged(object sender, EventArgs e)
        {
            // Showing the startup dialog and starting with the last saved label cannot both be on.
            // Ticking this box clears and locks the other one.
            if (this.ckbShowStartupDlg.Checked)
            {
                this.ckbStartLastSavedLabel.Enabled = false;
                this.ckbStartLastSavedLabel.Checked = false;
            }
            else
            {
                this.ckbStartLastSavedLabel.Enabled = true;
            }
        }

        private void DefaultLabel_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void EditOptReturn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = sender as ComboBox;
            // Choosing End Edit here sets the Ctrl+Return combo to New Line, and the reverse. That
            // change fires the other handler, which writes the same _editOpt value. It then
            // selects an item that is already selected, so no further event follows.
            if (IsEndEditSelected(ctrl))
            {
                _editOpt = Preferences.EndEditOptions.Return;
                SelectNewLineOption(this.cbEditOptionsCtrlReturn);
            }
            else
            {
                _editOpt = Preferences.EndEditOptions.CtrlReturn;
                SelectEndEditOption(this.cbEditOptionsCtrlReturn);
            }
        }

        private void EditOptCtrlReturn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox ctrl = sender as ComboBox;
            // This mirrors EditOptReturn_SelectedIndexChanged with the roles of the two keys
            // swapped.
            if (IsEndEditSelected(ctrl))
            {
                _editOpt = Preferences.EndEditOptions.CtrlReturn;
                SelectNewLineOption(this.cbEditOptionsReturn);
            }
            else
            {
                _editOpt = Preferences.EndEditOptions.Return;
                SelectEndEditOption(this.cbEditOptionsReturn);
            }
        }

        // generic help
        private void helpButton_Click(object sender, EventArgs e)
        {
            // Uses the same topic id as the title-bar help button and F1.
            RhinoHelp.Show(1009);
        }
        #endregion

        #region ' Constructors and destructor '

        /// <summary>
        /// Initialize a new instance of the <see cref="PreferencesForm"/> class.
        /// </summary>
        public PreferencesForm()
        {
            // This builds and lays out the controls. Their values are filled in later by
            // PreferencesForm_Load.
            this.InitializeComponent();
        }
        #endregion

        #region ' Dispose and other housekeeping '

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer code shown never assigns components, hence the null check.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ' Windows Form Designer generated code '
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbStartLastSavedLabel = new System.Windows.Forms.CheckBox();
            this.ckbShowStartupDlg = new System.Windows.Forms.CheckBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbEditOptionsReturn = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbEditOptionsCtrlReturn = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rtfDefFont = new System.Windows.Forms.RichTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbtnMetrics = new System.Windows.Forms.RadioButton();
            this.rbtnEnglish = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbDefaultLabel = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fontDlg = new System.Windows.Forms.FontDialog();
            this.helpButton = new System.Windows.Forms.Button();
            this.gbInterfaceLanguage = new System.Windows.Forms.GroupBox();
            this.cbLanguages = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbInterfaceLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbStartLastSavedLabel);
            this.groupBox1.Controls.Add(this.ckbShowStartupDlg);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ckbStartLastSavedLabel
            // 
            resources.ApplyResources(this.ckbStartLastSavedLabel, "ckbStartLastSavedLabel");
            this.ckbStartLastSavedLabel.Name = "ckbStartLastSavedLabel";
            this.ckbStartLastSavedLabel.UseVisualStyleBackColor = true;
            // 
            // ckbShowStartupDlg
            // 
            resources.ApplyResources(this.ckbShowStartupDlg, "ckbShowStartupDlg");
            this.ckbShowStartupDlg.Name = "ckbShowStartupDlg";
            this.ckbShowStartupDlg.UseVisualStyleBackColor = true;
            this.ckbShowStartupDlg.CheckedChanged += new System.EventHandler(this.ShowStartUp_CheckedChanged);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cbEditOptionsReturn);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.cbEditOptionsCtrlReturn);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // cbEditOptionsReturn
            // 
            this.cbEditOptionsReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEditOptionsReturn.FormattingEnabled = true;
            resources.ApplyResources(this.cbEditOptionsReturn, "cbEditOptionsReturn");
            this.cbEditOptionsReturn.Name = "cbEditOptionsReturn";
            this.cbEditOptionsReturn.SelectedIndexChanged += new System.EventHandler(this.EditOptReturn_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbEditOptionsCtrlReturn
            // 
            this.cbEditOptionsCtrlReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEditOptionsCtrlReturn.FormattingEnabled = true;
            resources.ApplyResources(this.cbEditOptionsCtrlReturn, "cbEditOptionsCtrlReturn");
            this.cbEditOptionsCtrlReturn.Name = "cbEditOptionsCtrlReturn";
            this.cbEditOptionsCtrlReturn.SelectedIndexChanged += new System.EventHandler(this.EditOptCtrlReturn_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rtfDefFont);
            this.groupBox5.Controls.Add(this.btnSelect);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // rtfDefFont
            // 
            this.rtfDefFont.BackColor = System.Drawing.Color.Gainsboro;
            this.rtfDefFont.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfDefFont.CausesValidation = false;
            this.rtfDefFont.DetectUrls = false;
            resources.ApplyResources(this.rtfDefFont, "rtfDefFont");
            this.rtfDefFont.Name = "rtfDefFont";
            this.rtfDefFont.ReadOnly = true;
            this.rtfDefFont.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbtnMetrics);
            this.groupBox3.Controls.Add(this.rbtnEnglish);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbtnMetrics
            // 
            resources.ApplyResources(this.rbtnMetrics, "rbtnMetrics");
            this.rbtnMetrics.Name = "rbtnMetrics";
            this.rbtnMetrics.TabStop = true;
            this.rbtnMetrics.UseVisualStyleBackColor = true;
            // 
            // rbtnEnglish
            // 
            resources.ApplyResources(this.rbtnEnglish, "rbtnEnglish");
            this.rbtnEnglish.Name = "rbtnEnglish";
            this.rbtnEnglish.TabStop = true;
            this.rbtnEnglish.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbDefaultLabel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbDefaultLabel
            // 
            this.cbDefaultLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultLabel.FormattingEnabled = true;
            resources.ApplyResources(this.cbDefaultLabel, "cbDefaultLabel");
            this.cbDefaultLabel.Name = "cbDefaultLabel";
            this.cbDefaultLabel.SelectedIndexChanged += new System.EventHandler(this.DefaultLabel_SelectedIndexChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // helpButton
            // 
            this.helpButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // gbInterfaceLanguage
            // 
            this.gbInterfaceLanguage.Controls.Add(this.cbLanguages);
            resources.ApplyResources(this.gbInterfaceLanguage, "gbInterfaceLanguage");
            this.gbInterfaceLanguage.Name = "gbInterfaceLanguage";
            this.gbInterfaceLanguage.TabStop = false;
            // 
            // cbLanguages
            // 
            this.cbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguages.FormattingEnabled = true;
            resources.ApplyResources(this.cbLanguages, "cbLanguages");
            this.cbLanguages.Name = "cbLanguages";
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.gbInterfaceLanguage);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PreferencesForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PreferencesForm_HelpRequested);
            this.Load += new System.EventHandler(this.PreferencesForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gbInterfaceLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox ckbShowStartupDlg;
        private CheckBox ckbStartLastSavedLabel;
        private Button btnSelect;
        private GroupBox groupBox4;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// One font dialog is reused for every Select click.
        /// </summary>
        private FontDialog fontDlg;
        /// <summary>
        /// A read-only preview of the chosen font; it is never stored.
        /// </summary>
        private RichTextBox rtfDefFont;
        private RadioButton rbtnMetrics;
        private RadioButton rbtnEnglish;
        private ComboBox cbDefaultLabel;
        /// <summary>
        /// Holds the New Line and End Edit entries for Ctrl+Return and is kept opposite to
        /// cbEditOptionsReturn.
        /// </summary>
        private ComboBox cbEditOptionsCtrlReturn;
        private Label label6;
        /// <summary>
        /// Holds the same two entries for Return.
        /// </summary>
        private ComboBox cbEditOptionsReturn;
        private Label label5;
        private Button helpButton;
        private GroupBox gbInterfaceLanguage;
        /// <summary>
        /// Has no change handler; it is read only when OK is clicked.
        /// </summary>
        private ComboBox cbLanguages;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        #endregion
    }
}
