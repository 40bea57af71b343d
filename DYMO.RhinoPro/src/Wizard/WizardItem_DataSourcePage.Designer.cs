namespace DYMO.RhinoPro.Wizard
{
    partial class WizardItem_DataSourcePage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_DataSourcePage));
            this.rbSerialize = new System.Windows.Forms.RadioButton();
            this.rbImportData = new System.Windows.Forms.RadioButton();
            this.buttonImport = new System.Windows.Forms.Button();
            this.DataSourceStatusLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox2;
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.AccessibleDescription = null;
            groupBox2.AccessibleName = null;
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.BackgroundImage = null;
            groupBox2.Controls.Add(this.rbSerialize);
            groupBox2.Controls.Add(this.rbImportData);
            groupBox2.Controls.Add(this.buttonImport);
            groupBox2.Controls.Add(this.DataSourceStatusLabel);
            groupBox2.Font = null;
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // rbSerialize
            // 
            this.rbSerialize.AccessibleDescription = null;
            this.rbSerialize.AccessibleName = null;
            resources.ApplyResources(this.rbSerialize, "rbSerialize");
            this.rbSerialize.BackgroundImage = null;
            this.rbSerialize.Font = null;
            this.rbSerialize.Name = "rbSerialize";
            this.rbSerialize.TabStop = true;
            this.rbSerialize.UseVisualStyleBackColor = true;
            this.rbSerialize.CheckedChanged += new System.EventHandler(this.rbSerialize_CheckedChanged);
            // 
            // rbImportData
            // 
            this.rbImportData.AccessibleDescription = null;
            this.rbImportData.AccessibleName = null;
            resources.ApplyResources(this.rbImportData, "rbImportData");
            this.rbImportData.BackgroundImage = null;
            this.rbImportData.Font = null;
            this.rbImportData.Name = "rbImportData";
            this.rbImportData.TabStop = true;
            this.rbImportData.UseVisualStyleBackColor = true;
            this.rbImportData.CheckedChanged += new System.EventHandler(this.rbImportData_CheckedChanged);
            // 
            // buttonImport
            // 
            this.buttonImport.AccessibleDescription = null;
            this.buttonImport.AccessibleName = null;
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.BackgroundImage = null;
            this.buttonImport.Font = null;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.importButton_Click);
            // 
            // DataSourceStatusLabel
            // 
            this.DataSourceStatusLabel.AccessibleDescription = null;
            this.DataSourceStatusLabel.AccessibleName = null;
            resources.ApplyResources(this.DataSourceStatusLabel, "DataSourceStatusLabel");
            this.DataSourceStatusLabel.Font = null;
            this.DataSourceStatusLabel.Name = "DataSourceStatusLabel";
            // 
            // WizardItem_DataSourcePage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(groupBox2);
            this.Font = null;
            this.Name = "WizardItem_DataSourcePage";
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton rbSerialize;
        private System.Windows.Forms.RadioButton rbImportData;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Label DataSourceStatusLabel;



    }
}
