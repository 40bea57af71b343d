namespace DYMO.RhinoPro.Wizard
{
    partial class WizardItem_FixedLengthLabel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_FixedLengthLabel));
            this.DownloadCheck = new System.Windows.Forms.CheckBox();
            this.labelLength = new WizardControlNumericLabel();
            this.cbTapeWidth = new WizardControlTapeWidth();
            System.Windows.Forms.GroupBox groupBox3;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.GroupBox groupBox1;
            groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.DownloadCheck);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // DownloadCheck
            // 
            resources.ApplyResources(this.DownloadCheck, "DownloadCheck");
            this.DownloadCheck.Name = "DownloadCheck";
            this.DownloadCheck.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.labelLength);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // labelLength
            // 
            this.labelLength.DecimalPlaces = 0;
            this.labelLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.labelLength, "labelLength");
            this.labelLength.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.labelLength.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.labelLength.Name = "labelLength";
            this.labelLength.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.cbTapeWidth);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // cbTapeWidth
            // 
            this.cbTapeWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTapeWidth.FormattingEnabled = true;
            resources.ApplyResources(this.cbTapeWidth, "cbTapeWidth");
            this.cbTapeWidth.Name = "cbTapeWidth";
            // 
            // WizardItem_FixedLengthLabel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Name = "WizardItem_FixedLengthLabel";
            groupBox3.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private WizardControlTapeWidth cbTapeWidth;
        private WizardControlNumericLabel labelLength;
        private System.Windows.Forms.CheckBox DownloadCheck;

    }
}
