/*
 * Modal dialog that gathers the settings for a data import: the source file, the field delimiter,
 * whether to skip the first row and whether to clear existing data. The caller shows it, checks
 * for DialogResult.OK and then reads the Filename, Separator, SkipFirstRow and ClearData
 * properties. Import closes the dialog only after VerifyRequiredFields passes, while Cancel closes
 * with DialogResult.Cancel through the button's own DialogResult.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using DYMO.Common;

namespace DYMO.RhinoPro
{
   public class ImportDataForm : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Button bnImport;
      private System.Windows.Forms.Button bnCancel;
      private System.Windows.Forms.Label lImportFrom;
      private System.Windows.Forms.TextBox tbFile;
      private System.Windows.Forms.GroupBox gbDelimiter;
      private System.Windows.Forms.RadioButton rbComma;
      private System.Windows.Forms.Button bnBrowse;
      private System.Windows.Forms.RadioButton rbOther;
      private System.Windows.Forms.RadioButton rbTab;
      private System.Windows.Forms.TextBox tbOther;
      private System.Windows.Forms.GroupBox gbOptions;
      private System.Windows.Forms.CheckBox chkIgnoreFirstRow;
      private System.Windows.Forms.CheckBox chkClearData;
      private System.Windows.Forms.OpenFileDialog ofdDataFile;
      private System.Windows.Forms.Button helpButton;

      public ImportDataForm()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Opens the picker in the last used import folder and saves the chosen file's folder back to
      /// Preferences, but only when the user confirms with OK.
      /// </summary>
      private void bnBrowse_Click(object sender, EventArgs e)
      {
         ofdDataFile.InitialDirectory = Preferences.Instance.LastUsedImportFolder;
         if (ofdDataFile.ShowDialog() == DialogResult.OK)
         {
            Preferences.Instance.LastUsedImportFolder = Path.GetDirectoryName(ofdDataFile.FileName);
            this.tbFile.Text = ofdDataFile.FileName;
         }
      }
      private void bnImport_Click(object sender, EventArgs e)
      {
         // Setting DialogResult to OK is what tells the caller to read the properties; if
         // validation fails, the dialog stays open.
         if (VerifyRequiredFields() == true)
         {
            this.DialogResult = DialogResult.OK;
            this.Close();
         }
      }

      /// <summary>
      /// Checks the file first, so a missing file is reported even when the delimiter is also
      /// invalid.
      /// </summary>
      private bool VerifyRequiredFields()
      {
         if (!File.Exists(this.Filename))
         {
            DYMO.Controls.MessageBoxHelper.ShowError(Strings.sImportFileNotFound);
            return false;
         }
         // A custom delimiter must be exactly one character, so both "" and "ab" are rejected.
         if (((this.rbOther.Checked == true) &&
              (this.tbOther.Text.Length != 1)))
         {
            DYMO.Controls.MessageBoxHelper.ShowError(Strings.sImportEnterDelimiter);
            return false;
         }
         return true;
      }

      public char Separator
      {
         get
         {
            // Comma yields '\0', the same value as the final fallback.
            if (rbComma.Checked)
               return '\0';
            if (rbTab.Checked)
               return '\t';
            // Once the dialog has returned OK with Other selected, validation guarantees exactly
            // one character here.
            if (tbOther.Text.Length > 0)
               return tbOther.Text[0];

            return '\0';
         }
      }
      public bool SkipFirstRow
      {
         get
         {
            return chkIgnoreFirstRow.Checked;
         }
      }

      public bool ClearData
      {
         get
         {
            return this.chkClearData.Checked;
         }
      }

      public string Filename
      {
         get
         {
            return tbFile.Text;
         }
      }

      private void btHelp_Click(object sender, EventArgs e)
      {
          const int helpTopic = 1010;
          Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, helpTopic.ToString());
      }

      private void ImportDataForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
      {
          const int helpTopic = 1010;
          // Cancelling stops the title-bar help button from entering the default context-help
          // mode, so the help topic opens at once.
          e.Cancel = true;
          Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, helpTopic.ToString());
      }
      private void ImportDataForm_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
          const int helpTopic = 1010;
          // Marking the request handled stops F1 from being passed on to parent controls.
          hlpevent.Handled = true;
          Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, helpTopic.ToString());
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDataForm));
         this.bnImport = new System.Windows.Forms.Button();
         this.bnCancel = new System.Windows.Forms.Button();
         this.lImportFrom = new System.Windows.Forms.Label();
         this.tbFile = new System.Windows.Forms.TextBox();
         this.gbDelimiter = new System.Windows.Forms.GroupBox();
         this.tbOther = new System.Windows.Forms.TextBox();
         this.rbOther = new System.Windows.Forms.RadioButton();
         this.rbTab = new System.Windows.Forms.RadioButton();
         this.rbComma = new System.Windows.Forms.RadioButton();
         this.bnBrowse = new System.Windows.Forms.Button();
         this.gbOptions = new System.Windows.Forms.GroupBox();
         this.chkIgnoreFirstRow = new System.Windows.Forms.CheckBox();
         this.chkClearData = new System.Windows.Forms.CheckBox();
         this.ofdDataFile = new System.Windows.Forms.OpenFileDialog();
         this.helpButton = new System.Windows.Forms.Button();
         this.gbDelimiter.SuspendLayout();
         this.gbOptions.SuspendLayout();
         this.SuspendLayout();
         // 
         // bnImport
         // 
         this.bnImport.AccessibleDescription = null;
         this.bnImport.AccessibleName = null;
         resources.ApplyResources(this.bnImport, "bnImport");
         this.bnImport.BackgroundImage = null;
         this.bnImport.Font = null;
         this.bnImport.Name = "bnImport";
         this.bnImport.UseVisualStyleBackColor = true;
         this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
         // 
         // bnCancel
         // 
         this.bnCancel.AccessibleDescription = null;
         this.bnCancel.AccessibleName = null;
         resources.ApplyResources(this.bnCancel, "bnCancel");
         this.bnCancel.BackgroundImage = null;
         this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.bnCancel.Font = null;
         this.bnCancel.Name = "bnCancel";
         this.bnCancel.UseVisualStyleBackColor = true;
         // 
         // lImportFrom
         // 
         this.lImportFrom.AccessibleDescription = null;
         this.lImportFrom.AccessibleName = null;
         resources.ApplyResources(this.lImportFrom, "lImportFrom");
         this.lImportFrom.Font = null;
         this.lImportFrom.Name = "lImportFrom";
         // 
         // tbFile
         // 
         this.tbFile.AccessibleDescription = null;
         this.tbFile.AccessibleName = null;
         resources.ApplyResources(this.tbFile, "tbFile");
         this.tbFile.BackgroundImage = null;
         this.tbFile.Font = null;
         this.tbFile.Name = "tbFile";
         // 
         // gbDelimiter
         // 
         this.gbDelimiter.AccessibleDescription = null;
         this.gbDelimiter.AccessibleName = null;
         resources.ApplyResources(this.gbDelimiter, "gbDelimiter");
         this.gbDelimiter.BackgroundImage = null;
         this.gbDelimiter.Controls.Add(this.tbOther);
         this.gbDelimiter.Controls.Add(this.rbOther);
         this.gbDelimiter.Controls.Add(this.rbTab);
         this.gbDelimiter.Controls.Add(this.rbComma);
         this.gbDelimiter.Font = null;
         this.gbDelimiter.Name = "gbDelimiter";
         this.gbDelimiter.TabStop = false;
         // 
         // tbOther
         // 
         this.tbOther.AccessibleDescription = null;
         this.tbOther.AccessibleName = null;
         resources.ApplyResources(this.tbOther, "tbOther");
         this.tbOther.BackgroundImage = null;
         this.tbOther.Font = null;
         this.tbOther.Name = "tbOther";
         // 
         // rbOther
         // 
         this.rbOther.AccessibleDescription = null;
         this.rbOther.AccessibleName = null;
         resources.ApplyResources(this.rbOther, "rbOther");
         this.rbOther.BackgroundImage = null;
         this.rbOther.Font = null;
         this.rbOther.Name = "rbOther";
         this.rbOther.UseVisualStyleBackColor = true;
         // 
         // rbTab
         // 
         this.rbTab.AccessibleDescription = null;
         this.rbTab.AccessibleName = null;
         resources.ApplyResources(this.rbTab, "rbTab");
         this.rbTab.BackgroundImage = null;
         this.rbTab.Font = null;
         this.rbTab.Name = "rbTab";
         this.rbTab.UseVisualStyleBackColor = true;
         // 
         // rbComma
         // 
         this.rbComma.AccessibleDescription = null;
         this.rbComma.AccessibleName = null;
         resources.ApplyResources(this.rbComma, "rbComma");
         this.rbComma.BackgroundImage = null;
         this.rbComma.Checked = true;
         this.rbComma.Font = null;
         this.rbComma.Name = "rbComma";
         this.rbComma.TabStop = true;
         this.rbComma.UseVisualStyleBackColor = true;
         // 
         // bnBrowse
         // 
         this.bnBrowse.AccessibleDescription = null;
         this.bnBrowse.AccessibleName = null;
         resources.ApplyResources(this.bnBrowse, "bnBrowse");
         this.bnBrowse.BackgroundImage = null;
         this.bnBrowse.Font = null;
         this.bnBrowse.Name = "bnBrowse";
         this.bnBrowse.UseVisualStyleBackColor = true;
         this.bnBrowse.Click += new System.EventHandler(this.bnBrowse_Click);
         // 
         // gbOptions
         // 
         this.gbOptions.AccessibleDescription = null;
         this.gbOptions.AccessibleName = null;
         resources.ApplyResources(this.gbOptions, "gbOptions");
         this.gbOptions.BackgroundImage = null;
         this.gbOptions.Controls.Add(this.chkIgnoreFirstRow);
         this.gbOptions.Controls.Add(this.chkClearData);
         this.gbOptions.Font = null;
         this.gbOptions.Name = "gbOptions";
         this.gbOptions.TabStop = false;
         // 
         // chkIgnoreFirstRow
         // 
         this.chkIgnoreFirstRow.AccessibleDescription = null;
         this.chkIgnoreFirstRow.AccessibleName = null;
         resources.ApplyResources(this.chkIgnoreFirstRow, "chkIgnoreFirstRow");
         this.chkIgnoreFirstRow.BackgroundImage = null;
         this.chkIgnoreFirstRow.Checked = true;
         this.chkIgnoreFirstRow.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkIgnoreFirstRow.Font = null;
         this.chkIgnoreFirstRow.Name = "chkIgnoreFirstRow";
         this.chkIgnoreFirstRow.UseVisualStyleBackColor = true;
         // 
         // chkClearData
         // 
         this.chkClearData.AccessibleDescription = null;
         this.chkClearData.AccessibleName = null;
         resources.ApplyResources(this.chkClearData, "chkClearData");
         this.chkClearData.BackgroundImage = null;
         this.chkClearData.Checked = true;
         this.chkClearData.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkClearData.Font = null;
         this.chkClearData.Name = "chkClearData";
         this.chkClearData.UseVisualStyleBackColor = true;
         // 
         // ofdDataFile
         // 
         resources.ApplyResources(this.ofdDataFile, "ofdDataFile");
         // 
         // helpButton
         // 
         this.helpButton.AccessibleDescription = null;
         this.helpButton.AccessibleName = null;
         resources.ApplyResources(this.helpButton, "helpButton");
         this.helpButton.BackgroundImage = null;
         this.helpButton.Font = null;
         this.helpButton.Name = "helpButton";
         this.helpButton.UseVisualStyleBackColor = true;
         this.helpButton.Click += new System.EventHandler(this.btHelp_Click);
         // 
         // ImportDataForm
         // 
         this.AcceptButton = this.bnImport;
         this.AccessibleDescription = null;
         this.AccessibleName = null;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackgroundImage = null;
         this.CancelButton = this.bnCancel;
         this.Controls.Add(this.helpButton);
         this.Controls.Add(this.gbOptions);
         this.Controls.Add(this.bnBrowse);
         this.Controls.Add(this.gbDelimiter);
         this.Controls.Add(this.tbFile);
         this.Controls.Add(this.lImportFrom);
         this.Controls.Add(this.bnImport);
         this.Controls.Add(this.bnCancel);
         this.Font = null;
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.HelpButton = true;
         this.Icon = null;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ImportDataForm";
         this.ShowInTaskbar = false;
         this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ImportDataForm_HelpButtonClicked);
         this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportDataForm_HelpRequested);
         this.gbDelimiter.ResumeLayout(false);
         this.gbDelimiter.PerformLayout();
         this.gbOptions.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
