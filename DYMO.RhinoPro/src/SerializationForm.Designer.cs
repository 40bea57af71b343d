namespace DYMO.RhinoPro
{
    partial class SerializationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label17;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerializationForm));
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label22;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label20;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label24;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label25;
            System.Windows.Forms.TabControl tabControl2;
            System.Windows.Forms.TabPage tabPage4;
            System.Windows.Forms.TabPage tabPage5;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.TabControl tabControl3;
            System.Windows.Forms.TabPage tabPage6;
            System.Windows.Forms.TabPage tabPage7;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.TabControl tabControl4;
            System.Windows.Forms.TabPage tabPage8;
            System.Windows.Forms.TabPage tabPage9;
            System.Windows.Forms.Label label13;
            this.tbSecondVariable3 = new System.Windows.Forms.Label();
            this.tbFirstVariable3 = new System.Windows.Forms.Label();
            this.tbFirstCounter3 = new DYMO.Controls.NumericTextBox();
            this.selectButtonAdv1 = new System.Windows.Forms.Button();
            this.selectButtonAdv2 = new System.Windows.Forms.Button();
            this.cbFirstIncrement3 = new DYMO.Controls.NumericComboBox();
            this.cbSecondIncrement3 = new DYMO.Controls.NumericComboBox();
            this.tbSecondCounter3 = new DYMO.Controls.NumericTextBox();
            this.barcodeCheck3 = new System.Windows.Forms.CheckBox();
            this.cbBarcode3 = new System.Windows.Forms.ComboBox();
            this.tbSecondVariable2 = new System.Windows.Forms.Label();
            this.tbFirstVariable2 = new System.Windows.Forms.Label();
            this.selectButtonSim1 = new System.Windows.Forms.Button();
            this.tbCounter2 = new DYMO.Controls.NumericTextBox();
            this.cbIncrement2 = new DYMO.Controls.NumericComboBox();
            this.selectButtonSim2 = new System.Windows.Forms.Button();
            this.barcodeCheck2 = new System.Windows.Forms.CheckBox();
            this.cbBarcode2 = new System.Windows.Forms.ComboBox();
            this.tbVariable1 = new System.Windows.Forms.Label();
            this.selectButtonSimple = new System.Windows.Forms.Button();
            this.tbCounter1 = new DYMO.Controls.NumericTextBox();
            this.cbIncrement1 = new DYMO.Controls.NumericComboBox();
            this.barcodeCheck1 = new System.Windows.Forms.CheckBox();
            this.cbBarcode1 = new System.Windows.Forms.ComboBox();
            this.tbResult1 = new System.Windows.Forms.TextBox();
            this.tbResult2 = new System.Windows.Forms.TextBox();
            this.tbResult3 = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ucPattern1 = new SerializationFormPattern();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ucPattern2 = new SerializationFormPattern();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.ucPattern3 = new SerializationFormPattern();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            label17 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            tabControl2 = new System.Windows.Forms.TabControl();
            tabPage4 = new System.Windows.Forms.TabPage();
            tabPage5 = new System.Windows.Forms.TabPage();
            label1 = new System.Windows.Forms.Label();
            tabControl3 = new System.Windows.Forms.TabControl();
            tabPage6 = new System.Windows.Forms.TabPage();
            tabPage7 = new System.Windows.Forms.TabPage();
            label5 = new System.Windows.Forms.Label();
            tabControl4 = new System.Windows.Forms.TabControl();
            tabPage8 = new System.Windows.Forms.TabPage();
            tabPage9 = new System.Windows.Forms.TabPage();
            label13 = new System.Windows.Forms.Label();
            tabControl2.SuspendLayout();
            tabPage4.SuspendLayout();
            tabPage5.SuspendLayout();
            tabControl3.SuspendLayout();
            tabPage6.SuspendLayout();
            tabPage7.SuspendLayout();
            tabControl4.SuspendLayout();
            tabPage8.SuspendLayout();
            tabPage9.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            label17.UseMnemonic = false;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.Name = "label22";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label25
            // 
            resources.ApplyResources(label25, "label25");
            label25.Name = "label25";
            // 
            // tabControl2
            // 
            tabControl2.Controls.Add(tabPage4);
            tabControl2.Controls.Add(tabPage5);
            resources.ApplyResources(tabControl2, "tabControl2");
            tabControl2.Name = "tabControl2";
            tabControl2.SelectedIndex = 0;
            // 
            // tabPage4
            // 
            tabPage4.Controls.Add(this.tbSecondVariable3);
            tabPage4.Controls.Add(label6);
            tabPage4.Controls.Add(this.tbFirstVariable3);
            tabPage4.Controls.Add(this.tbFirstCounter3);
            tabPage4.Controls.Add(label11);
            tabPage4.Controls.Add(this.selectButtonAdv1);
            tabPage4.Controls.Add(label7);
            tabPage4.Controls.Add(this.selectButtonAdv2);
            tabPage4.Controls.Add(label25);
            tabPage4.Controls.Add(this.cbFirstIncrement3);
            tabPage4.Controls.Add(this.cbSecondIncrement3);
            tabPage4.Controls.Add(label8);
            tabPage4.Controls.Add(label10);
            tabPage4.Controls.Add(this.tbSecondCounter3);
            resources.ApplyResources(tabPage4, "tabPage4");
            tabPage4.Name = "tabPage4";
            // 
            // tbSecondVariable3
            // 
            this.tbSecondVariable3.BackColor = System.Drawing.SystemColors.Window;
            this.tbSecondVariable3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSecondVariable3, "tbSecondVariable3");
            this.tbSecondVariable3.Name = "tbSecondVariable3";
            this.tbSecondVariable3.TextChanged += new System.EventHandler(this.tbSecondVariable3_TextChanged);
            // 
            // tbFirstVariable3
            // 
            this.tbFirstVariable3.BackColor = System.Drawing.SystemColors.Window;
            this.tbFirstVariable3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbFirstVariable3, "tbFirstVariable3");
            this.tbFirstVariable3.Name = "tbFirstVariable3";
            this.tbFirstVariable3.TextChanged += new System.EventHandler(this.tbFirstVariable3_TextChanged);
            // 
            // tbFirstCounter3
            // 
            this.tbFirstCounter3.AllowZeroWhileEditing = false;
            this.tbFirstCounter3.ErrorMessageIfOutOfRange = "";
            this.tbFirstCounter3.InternalValidate = true;
            this.tbFirstCounter3.IsEmptyOK = true;
            resources.ApplyResources(this.tbFirstCounter3, "tbFirstCounter3");
            this.tbFirstCounter3.MAX = 0F;
            this.tbFirstCounter3.MIN = 0F;
            this.tbFirstCounter3.Name = "tbFirstCounter3";
            this.tbFirstCounter3.NumberSeparator = "";
            this.tbFirstCounter3.TextChanged += new System.EventHandler(this.tbFirstCounter3_TextChanged);
            // 
            // selectButtonAdv1
            // 
            resources.ApplyResources(this.selectButtonAdv1, "selectButtonAdv1");
            this.selectButtonAdv1.Name = "selectButtonAdv1";
            this.selectButtonAdv1.Click += new System.EventHandler(this.selectButtonAdv1_Click);
            // 
            // selectButtonAdv2
            // 
            resources.ApplyResources(this.selectButtonAdv2, "selectButtonAdv2");
            this.selectButtonAdv2.Name = "selectButtonAdv2";
            this.selectButtonAdv2.Click += new System.EventHandler(this.selectButtonAdv2_Click);
            // 
            // cbFirstIncrement3
            // 
            this.cbFirstIncrement3.ErrorMessageIfOutOfRange = "";
            this.cbFirstIncrement3.IsEmptyOK = true;
            this.cbFirstIncrement3.Items.AddRange(new object[] {
            resources.GetString("cbFirstIncrement3.Items"),
            resources.GetString("cbFirstIncrement3.Items1"),
            resources.GetString("cbFirstIncrement3.Items2"),
            resources.GetString("cbFirstIncrement3.Items3"),
            resources.GetString("cbFirstIncrement3.Items4"),
            resources.GetString("cbFirstIncrement3.Items5")});
            resources.ApplyResources(this.cbFirstIncrement3, "cbFirstIncrement3");
            this.cbFirstIncrement3.MAX = 0;
            this.cbFirstIncrement3.MIN = 0;
            this.cbFirstIncrement3.Name = "cbFirstIncrement3";
            this.cbFirstIncrement3.TextChanged += new System.EventHandler(this.cbFirstIncrement3_TextChanged);
            // 
            // cbSecondIncrement3
            // 
            this.cbSecondIncrement3.ErrorMessageIfOutOfRange = "";
            this.cbSecondIncrement3.IsEmptyOK = true;
            this.cbSecondIncrement3.Items.AddRange(new object[] {
            resources.GetString("cbSecondIncrement3.Items"),
            resources.GetString("cbSecondIncrement3.Items1"),
            resources.GetString("cbSecondIncrement3.Items2"),
            resources.GetString("cbSecondIncrement3.Items3"),
            resources.GetString("cbSecondIncrement3.Items4"),
            resources.GetString("cbSecondIncrement3.Items5")});
            resources.ApplyResources(this.cbSecondIncrement3, "cbSecondIncrement3");
            this.cbSecondIncrement3.MAX = 0;
            this.cbSecondIncrement3.MIN = 0;
            this.cbSecondIncrement3.Name = "cbSecondIncrement3";
            this.cbSecondIncrement3.TextChanged += new System.EventHandler(this.cbSecondIncrement3_TextChanged);
            // 
            // tbSecondCounter3
            // 
            this.tbSecondCounter3.AllowZeroWhileEditing = false;
            this.tbSecondCounter3.ErrorMessageIfOutOfRange = "";
            this.tbSecondCounter3.InternalValidate = true;
            this.tbSecondCounter3.IsEmptyOK = true;
            resources.ApplyResources(this.tbSecondCounter3, "tbSecondCounter3");
            this.tbSecondCounter3.MAX = 0F;
            this.tbSecondCounter3.MIN = 0F;
            this.tbSecondCounter3.Name = "tbSecondCounter3";
            this.tbSecondCounter3.NumberSeparator = "";
            this.tbSecondCounter3.TextChanged += new System.EventHandler(this.tbSecondCounter3_TextChanged);
            // 
            // tabPage5
            // 
            tabPage5.Controls.Add(label12);
            tabPage5.Controls.Add(this.barcodeCheck3);
            tabPage5.Controls.Add(this.cbBarcode3);
            resources.ApplyResources(tabPage5, "tabPage5");
            tabPage5.Name = "tabPage5";
            // 
            // barcodeCheck3
            // 
            resources.ApplyResources(this.barcodeCheck3, "barcodeCheck3");
            this.barcodeCheck3.Name = "barcodeCheck3";
            this.barcodeCheck3.CheckedChanged += new System.EventHandler(this.barcodeCheck3_Changed);
            // 
            // cbBarcode3
            // 
            resources.ApplyResources(this.cbBarcode3, "cbBarcode3");
            this.cbBarcode3.Name = "cbBarcode3";
            this.cbBarcode3.SelectedIndexChanged += new System.EventHandler(this.cbBarcode3_Changed);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // tabControl3
            // 
            tabControl3.Controls.Add(tabPage6);
            tabControl3.Controls.Add(tabPage7);
            resources.ApplyResources(tabControl3, "tabControl3");
            tabControl3.Name = "tabControl3";
            tabControl3.SelectedIndex = 0;
            // 
            // tabPage6
            // 
            tabPage6.Controls.Add(this.tbSecondVariable2);
            tabPage6.Controls.Add(label20);
            tabPage6.Controls.Add(this.tbFirstVariable2);
            tabPage6.Controls.Add(this.selectButtonSim1);
            tabPage6.Controls.Add(label22);
            tabPage6.Controls.Add(label16);
            tabPage6.Controls.Add(this.tbCounter2);
            tabPage6.Controls.Add(this.cbIncrement2);
            tabPage6.Controls.Add(this.selectButtonSim2);
            tabPage6.Controls.Add(label9);
            resources.ApplyResources(tabPage6, "tabPage6");
            tabPage6.Name = "tabPage6";
            // 
            // tbSecondVariable2
            // 
            this.tbSecondVariable2.BackColor = System.Drawing.SystemColors.Window;
            this.tbSecondVariable2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSecondVariable2, "tbSecondVariable2");
            this.tbSecondVariable2.Name = "tbSecondVariable2";
            this.tbSecondVariable2.TextChanged += new System.EventHandler(this.tbSecondVariable2_TextChanged);
            // 
            // tbFirstVariable2
            // 
            this.tbFirstVariable2.BackColor = System.Drawing.SystemColors.Window;
            this.tbFirstVariable2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbFirstVariable2, "tbFirstVariable2");
            this.tbFirstVariable2.Name = "tbFirstVariable2";
            this.tbFirstVariable2.TextChanged += new System.EventHandler(this.tbFirstVariable2_TextChanged);
            // 
            // selectButtonSim1
            // 
            resources.ApplyResources(this.selectButtonSim1, "selectButtonSim1");
            this.selectButtonSim1.Name = "selectButtonSim1";
            this.selectButtonSim1.Click += new System.EventHandler(this.selectButtonSim1_Click);
            // 
            // tbCounter2
            // 
            this.tbCounter2.AllowZeroWhileEditing = false;
            this.tbCounter2.ErrorMessageIfOutOfRange = "";
            this.tbCounter2.InternalValidate = true;
            this.tbCounter2.IsEmptyOK = true;
            resources.ApplyResources(this.tbCounter2, "tbCounter2");
            this.tbCounter2.MAX = 0F;
            this.tbCounter2.MIN = 0F;
            this.tbCounter2.Name = "tbCounter2";
            this.tbCounter2.NumberSeparator = "";
            this.tbCounter2.TextChanged += new System.EventHandler(this.tbCounter2_TextChanged);
            // 
            // cbIncrement2
            // 
            this.cbIncrement2.ErrorMessageIfOutOfRange = "";
            this.cbIncrement2.IsEmptyOK = true;
            this.cbIncrement2.Items.AddRange(new object[] {
            resources.GetString("cbIncrement2.Items"),
            resources.GetString("cbIncrement2.Items1"),
            resources.GetString("cbIncrement2.Items2"),
            resources.GetString("cbIncrement2.Items3"),
            resources.GetString("cbIncrement2.Items4"),
            resources.GetString("cbIncrement2.Items5")});
            resources.ApplyResources(this.cbIncrement2, "cbIncrement2");
            this.cbIncrement2.MAX = 0;
            this.cbIncrement2.MIN = 0;
            this.cbIncrement2.Name = "cbIncrement2";
            this.cbIncrement2.TextChanged += new System.EventHandler(this.cbIncrement2_TextChanged);
            // 
            // selectButtonSim2
            // 
            resources.ApplyResources(this.selectButtonSim2, "selectButtonSim2");
            this.selectButtonSim2.Name = "selectButtonSim2";
            this.selectButtonSim2.Click += new System.EventHandler(this.selectButtonSim2_Click);
            // 
            // tabPage7
            // 
            tabPage7.Controls.Add(label4);
            tabPage7.Controls.Add(this.barcodeCheck2);
            tabPage7.Controls.Add(this.cbBarcode2);
            resources.ApplyResources(tabPage7, "tabPage7");
            tabPage7.Name = "tabPage7";
            // 
            // barcodeCheck2
            // 
            resources.ApplyResources(this.barcodeCheck2, "barcodeCheck2");
            this.barcodeCheck2.Name = "barcodeCheck2";
            this.barcodeCheck2.CheckedChanged += new System.EventHandler(this.barcodeCheck2_Changed);
            // 
            // cbBarcode2
            // 
            resources.ApplyResources(this.cbBarcode2, "cbBarcode2");
            this.cbBarcode2.Name = "cbBarcode2";
            this.cbBarcode2.SelectedIndexChanged += new System.EventHandler(this.cbBarcode2_Changed);
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // tabControl4
            // 
            tabControl4.Controls.Add(tabPage8);
            tabControl4.Controls.Add(tabPage9);
            resources.ApplyResources(tabControl4, "tabControl4");
            tabControl4.Name = "tabControl4";
            tabControl4.SelectedIndex = 0;
            // 
            // tabPage8
            // 
            tabPage8.Controls.Add(this.tbVariable1);
            tabPage8.Controls.Add(this.selectButtonSimple);
            tabPage8.Controls.Add(this.tbCounter1);
            tabPage8.Controls.Add(label14);
            tabPage8.Controls.Add(label2);
            tabPage8.Controls.Add(label3);
            tabPage8.Controls.Add(this.cbIncrement1);
            resources.ApplyResources(tabPage8, "tabPage8");
            tabPage8.Name = "tabPage8";
            // 
            // tbVariable1
            // 
            this.tbVariable1.BackColor = System.Drawing.SystemColors.Window;
            this.tbVariable1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbVariable1, "tbVariable1");
            this.tbVariable1.Name = "tbVariable1";
            this.tbVariable1.TextChanged += new System.EventHandler(this.tbVariable1_TextChanged);
            // 
            // selectButtonSimple
            // 
            resources.ApplyResources(this.selectButtonSimple, "selectButtonSimple");
            this.selectButtonSimple.Name = "selectButtonSimple";
            this.selectButtonSimple.Click += new System.EventHandler(this.selectButton_Click);
            // 
            // tbCounter1
            // 
            this.tbCounter1.AllowZeroWhileEditing = false;
            this.tbCounter1.ErrorMessageIfOutOfRange = "";
            this.tbCounter1.InternalValidate = true;
            this.tbCounter1.IsEmptyOK = true;
            resources.ApplyResources(this.tbCounter1, "tbCounter1");
            this.tbCounter1.MAX = 0F;
            this.tbCounter1.MIN = 0F;
            this.tbCounter1.Name = "tbCounter1";
            this.tbCounter1.NumberSeparator = "";
            this.toolTip1.SetToolTip(this.tbCounter1, resources.GetString("tbCounter1.ToolTip"));
            this.tbCounter1.TextChanged += new System.EventHandler(this.tbCounter_TextChanged);
            // 
            // cbIncrement1
            // 
            this.cbIncrement1.ErrorMessageIfOutOfRange = "";
            this.cbIncrement1.IsEmptyOK = true;
            this.cbIncrement1.Items.AddRange(new object[] {
            resources.GetString("cbIncrement1.Items"),
            resources.GetString("cbIncrement1.Items1"),
            resources.GetString("cbIncrement1.Items2"),
            resources.GetString("cbIncrement1.Items3"),
            resources.GetString("cbIncrement1.Items4"),
            resources.GetString("cbIncrement1.Items5")});
            resources.ApplyResources(this.cbIncrement1, "cbIncrement1");
            this.cbIncrement1.MAX = 0;
            this.cbIncrement1.MIN = 0;
            this.cbIncrement1.Name = "cbIncrement1";
            this.toolTip1.SetToolTip(this.cbIncrement1, resources.GetString("cbIncrement1.ToolTip"));
            this.cbIncrement1.TextChanged += new System.EventHandler(this.cbIncrement_TextChanged);
            // 
            // tabPage9
            // 
            tabPage9.Controls.Add(label19);
            tabPage9.Controls.Add(this.barcodeCheck1);
            tabPage9.Controls.Add(this.cbBarcode1);
            resources.ApplyResources(tabPage9, "tabPage9");
            tabPage9.Name = "tabPage9";
            // 
            // barcodeCheck1
            // 
            resources.ApplyResources(this.barcodeCheck1, "barcodeCheck1");
            this.barcodeCheck1.Name = "barcodeCheck1";
            this.barcodeCheck1.CheckedChanged += new System.EventHandler(this.barcodeCheck1_Changed);
            // 
            // cbBarcode1
            // 
            resources.ApplyResources(this.cbBarcode1, "cbBarcode1");
            this.cbBarcode1.Name = "cbBarcode1";
            this.cbBarcode1.SelectedIndexChanged += new System.EventHandler(this.cbBarcode1_Changed);
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // tbResult1
            // 
            resources.ApplyResources(this.tbResult1, "tbResult1");
            this.tbResult1.Name = "tbResult1";
            // 
            // tbResult2
            // 
            resources.ApplyResources(this.tbResult2, "tbResult2");
            this.tbResult2.Name = "tbResult2";
            // 
            // tbResult3
            // 
            resources.ApplyResources(this.tbResult3, "tbResult3");
            this.tbResult3.Name = "tbResult3";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl_TabChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Controls.Add(label13);
            this.tabPage1.Controls.Add(this.tbResult1);
            this.tabPage1.Controls.Add(tabControl4);
            this.tabPage1.Controls.Add(this.ucPattern1);
            this.tabPage1.Controls.Add(label17);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Serialization_ShowMe_Simple);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ImageResources.SimpleSerialization;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ucPattern1
            // 
            resources.ApplyResources(this.ucPattern1, "ucPattern1");
            this.ucPattern1.Name = "ucPattern1";
            this.ucPattern1.Pattern = "";
            this.ucPattern1.SelectionChanged += new System.EventHandler(this.ucPattern1_SelectionChanged);
            this.ucPattern1.PatternChanged += new System.EventHandler(this.ucPattern1_PatternChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.linkLabel2);
            this.tabPage2.Controls.Add(this.pictureBox2);
            this.tabPage2.Controls.Add(label5);
            this.tabPage2.Controls.Add(this.tbResult2);
            this.tabPage2.Controls.Add(label15);
            this.tabPage2.Controls.Add(this.ucPattern2);
            this.tabPage2.Controls.Add(tabControl3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Serialization_ShowMe_Simultaneous);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ImageResources.SimultSerialization;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // ucPattern2
            // 
            resources.ApplyResources(this.ucPattern2, "ucPattern2");
            this.ucPattern2.Name = "ucPattern2";
            this.ucPattern2.Pattern = "";
            this.ucPattern2.SelectionChanged += new System.EventHandler(this.ucPattern2_SelectionChanged);
            this.ucPattern2.PatternChanged += new System.EventHandler(this.ucPattern2_PatternChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.linkLabel3);
            this.tabPage3.Controls.Add(this.pictureBox3);
            this.tabPage3.Controls.Add(label1);
            this.tabPage3.Controls.Add(this.tbResult3);
            this.tabPage3.Controls.Add(this.ucPattern3);
            this.tabPage3.Controls.Add(label24);
            this.tabPage3.Controls.Add(tabControl2);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Serialization_ShowMe_Advanced);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ImageResources.AdvancedSerialization;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // ucPattern3
            // 
            resources.ApplyResources(this.ucPattern3, "ucPattern3");
            this.ucPattern3.Name = "ucPattern3";
            this.ucPattern3.Pattern = "";
            this.ucPattern3.SelectionChanged += new System.EventHandler(this.ucPattern3_SelectionChanged);
            this.ucPattern3.PatternChanged += new System.EventHandler(this.ucPattern3_PatternChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // SerializationForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerializationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SerializationForm_HelpClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SerializationForm_HelpRequested);
            tabControl2.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            tabPage4.PerformLayout();
            tabPage5.ResumeLayout(false);
            tabPage5.PerformLayout();
            tabControl3.ResumeLayout(false);
            tabPage6.ResumeLayout(false);
            tabPage6.PerformLayout();
            tabPage7.ResumeLayout(false);
            tabPage7.PerformLayout();
            tabControl4.ResumeLayout(false);
            tabPage8.ResumeLayout(false);
            tabPage8.PerformLayout();
            tabPage9.ResumeLayout(false);
            tabPage9.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private SerializationFormPattern ucPattern1;
        private System.Windows.Forms.Button selectButtonSimple;
        private DYMO.Controls.NumericTextBox tbCounter1;
        private DYMO.Controls.NumericComboBox cbIncrement1;
        private System.Windows.Forms.CheckBox barcodeCheck1;
        private System.Windows.Forms.ComboBox cbBarcode1;
        private System.Windows.Forms.TextBox tbResult1;
        private SerializationFormPattern ucPattern2;
        private System.Windows.Forms.Button selectButtonSim1;
        private System.Windows.Forms.Button selectButtonSim2;
        private DYMO.Controls.NumericTextBox tbCounter2;
        private DYMO.Controls.NumericComboBox cbIncrement2;
        private System.Windows.Forms.ComboBox cbBarcode2;
        private System.Windows.Forms.CheckBox barcodeCheck2;
        private System.Windows.Forms.TextBox tbResult2;
        private SerializationFormPattern ucPattern3;
        private DYMO.Controls.NumericTextBox tbSecondCounter3;
        private DYMO.Controls.NumericComboBox cbSecondIncrement3;
        private DYMO.Controls.NumericTextBox tbFirstCounter3;
        private DYMO.Controls.NumericComboBox cbFirstIncrement3;
        private System.Windows.Forms.Button selectButtonAdv2;
        private System.Windows.Forms.Button selectButtonAdv1;
        private System.Windows.Forms.ComboBox cbBarcode3;
        private System.Windows.Forms.CheckBox barcodeCheck3;
        private System.Windows.Forms.TextBox tbResult3;
        private System.Windows.Forms.Label tbVariable1;
        private System.Windows.Forms.Label tbFirstVariable2;
        private System.Windows.Forms.Label tbSecondVariable2;
        private System.Windows.Forms.Label tbFirstVariable3;
        private System.Windows.Forms.Label tbSecondVariable3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.LinkLabel linkLabel3;
    }
}
