namespace DYMO.RhinoPro.Wizard
{
    partial class WizardItem_TerminalBlock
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_TerminalBlock));
            this.cbTapeWidth = new WizardControlTapeWidth();
            this.tbTerminalStep = new WizardControlNumericLabel();
            this.cbTerminals = new DYMO.Controls.NumericComboBox();
            this.printSeparatorsCheck = new System.Windows.Forms.CheckBox();
            this.DownloadCheck = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            System.Windows.Forms.Label label2;
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.GroupBox groupBox2;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.GroupBox groupBox3;
            label2 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AccessibleDescription = null;
            label2.AccessibleName = null;
            resources.ApplyResources(label2, "label2");
            this.errorProvider1.SetError(label2, resources.GetString("label2.Error"));
            label2.Font = null;
            this.errorProvider1.SetIconAlignment(label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(label2, ((int)(resources.GetObject("label2.IconPadding"))));
            label2.Name = "label2";
            // 
            // groupBox1
            // 
            groupBox1.AccessibleDescription = null;
            groupBox1.AccessibleName = null;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.BackgroundImage = null;
            groupBox1.Controls.Add(this.cbTapeWidth);
            this.errorProvider1.SetError(groupBox1, resources.GetString("groupBox1.Error"));
            groupBox1.Font = null;
            this.errorProvider1.SetIconAlignment(groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            // 
            // cbTapeWidth
            // 
            this.cbTapeWidth.AccessibleDescription = null;
            this.cbTapeWidth.AccessibleName = null;
            resources.ApplyResources(this.cbTapeWidth, "cbTapeWidth");
            this.cbTapeWidth.BackgroundImage = null;
            this.errorProvider1.SetError(this.cbTapeWidth, resources.GetString("cbTapeWidth.Error"));
            this.cbTapeWidth.Font = null;
            this.errorProvider1.SetIconAlignment(this.cbTapeWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbTapeWidth.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cbTapeWidth, ((int)(resources.GetObject("cbTapeWidth.IconPadding"))));
            // 
            // groupBox2
            // 
            groupBox2.AccessibleDescription = null;
            groupBox2.AccessibleName = null;
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.BackgroundImage = null;
            groupBox2.Controls.Add(this.tbTerminalStep);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(this.cbTerminals);
            groupBox2.Controls.Add(label2);
            this.errorProvider1.SetError(groupBox2, resources.GetString("groupBox2.Error"));
            groupBox2.Font = null;
            this.errorProvider1.SetIconAlignment(groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            // 
            // tbTerminalStep
            // 
            this.tbTerminalStep.AccessibleDescription = null;
            this.tbTerminalStep.AccessibleName = null;
            resources.ApplyResources(this.tbTerminalStep, "tbTerminalStep");
            this.tbTerminalStep.BackgroundImage = null;
            this.errorProvider1.SetError(this.tbTerminalStep, resources.GetString("tbTerminalStep.Error"));
            this.tbTerminalStep.Font = null;
            this.errorProvider1.SetIconAlignment(this.tbTerminalStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbTerminalStep.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tbTerminalStep, ((int)(resources.GetObject("tbTerminalStep.IconPadding"))));
            // 
            // label1
            // 
            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            this.errorProvider1.SetError(label1, resources.GetString("label1.Error"));
            label1.Font = null;
            this.errorProvider1.SetIconAlignment(label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(label1, ((int)(resources.GetObject("label1.IconPadding"))));
            // 
            // cbTerminals
            // 
            this.cbTerminals.AccessibleDescription = null;
            this.cbTerminals.AccessibleName = null;
            resources.ApplyResources(this.cbTerminals, "cbTerminals");
            this.cbTerminals.BackgroundImage = null;
            this.errorProvider1.SetError(this.cbTerminals, resources.GetString("cbTerminals.Error"));
            this.cbTerminals.ErrorMessageIfOutOfRange = Strings.sWizardDataSourcePage_NoData;
            this.cbTerminals.Font = null;
            this.errorProvider1.SetIconAlignment(this.cbTerminals, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbTerminals.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cbTerminals, ((int)(resources.GetObject("cbTerminals.IconPadding"))));
            this.cbTerminals.Items.AddRange(new object[] {
            resources.GetString("cbTerminals.Items"),
            resources.GetString("cbTerminals.Items1"),
            resources.GetString("cbTerminals.Items2"),
            resources.GetString("cbTerminals.Items3"),
            resources.GetString("cbTerminals.Items4"),
            resources.GetString("cbTerminals.Items5"),
            resources.GetString("cbTerminals.Items6")});
            // 
            // groupBox3
            // 
            groupBox3.AccessibleDescription = null;
            groupBox3.AccessibleName = null;
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.BackgroundImage = null;
            groupBox3.Controls.Add(this.printSeparatorsCheck);
            groupBox3.Controls.Add(this.DownloadCheck);
            this.errorProvider1.SetError(groupBox3, resources.GetString("groupBox3.Error"));
            groupBox3.Font = null;
            this.errorProvider1.SetIconAlignment(groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            // 
            // printSeparatorsCheck
            // 
            this.printSeparatorsCheck.AccessibleDescription = null;
            this.printSeparatorsCheck.AccessibleName = null;
            resources.ApplyResources(this.printSeparatorsCheck, "printSeparatorsCheck");
            this.printSeparatorsCheck.BackgroundImage = null;
            this.errorProvider1.SetError(this.printSeparatorsCheck, resources.GetString("printSeparatorsCheck.Error"));
            this.printSeparatorsCheck.Font = null;
            this.errorProvider1.SetIconAlignment(this.printSeparatorsCheck, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("printSeparatorsCheck.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.printSeparatorsCheck, ((int)(resources.GetObject("printSeparatorsCheck.IconPadding"))));
            // 
            // DownloadCheck
            // 
            this.DownloadCheck.AccessibleDescription = null;
            this.DownloadCheck.AccessibleName = null;
            resources.ApplyResources(this.DownloadCheck, "DownloadCheck");
            this.DownloadCheck.BackgroundImage = null;
            this.errorProvider1.SetError(this.DownloadCheck, resources.GetString("DownloadCheck.Error"));
            this.DownloadCheck.Font = null;
            this.errorProvider1.SetIconAlignment(this.DownloadCheck, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DownloadCheck.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.DownloadCheck, ((int)(resources.GetObject("DownloadCheck.IconPadding"))));
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // WizardItem_TerminalBlock
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private WizardControlTapeWidth cbTapeWidth;
        private DYMO.Controls.NumericComboBox cbTerminals;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private WizardControlNumericLabel tbTerminalStep;
        private System.Windows.Forms.CheckBox DownloadCheck;
        private System.Windows.Forms.CheckBox printSeparatorsCheck;

    }
}
