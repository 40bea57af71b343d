namespace DYMO.RhinoPro
{
	public partial class PrinterFontForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox FontNameCmb;
		private System.Windows.Forms.ComboBox FontSizeCmb;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox UnderlineCkb;
		private System.Windows.Forms.Panel SamplePanel;
		private System.Windows.Forms.CheckBox ItalicCkb;
		private System.Windows.Forms.CheckBox BoldCkb;
		private System.Windows.Forms.PictureBox fontPreview;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterFontForm));
			this.FontNameCmb = new System.Windows.Forms.ComboBox();
			this.FontSizeCmb = new System.Windows.Forms.ComboBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ItalicCkb = new System.Windows.Forms.CheckBox();
			this.BoldCkb = new System.Windows.Forms.CheckBox();
			this.UnderlineCkb = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.SamplePanel = new System.Windows.Forms.Panel();
			this.fontPreview = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SamplePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// FontNameCmb
			// 
			this.FontNameCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.FontNameCmb.FormattingEnabled = true;
			resources.ApplyResources(this.FontNameCmb, "FontNameCmb");
			this.FontNameCmb.Name = "FontNameCmb";
			this.FontNameCmb.SelectedIndexChanged += new System.EventHandler(this.FontNameCmb_SelectedIndexChanged);
			// 
			// FontSizeCmb
			// 
			this.FontSizeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.FontSizeCmb.FormattingEnabled = true;
			resources.ApplyResources(this.FontSizeCmb, "FontSizeCmb");
			this.FontSizeCmb.Name = "FontSizeCmb";
			this.FontSizeCmb.SelectedIndexChanged += new System.EventHandler(this.FontSizeCmb_SelectedIndexChanged);
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.OKBtn, "OKBtn");
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.UseVisualStyleBackColor = true;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ItalicCkb);
			this.groupBox1.Controls.Add(this.BoldCkb);
			this.groupBox1.Controls.Add(this.UnderlineCkb);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// ItalicCkb
			// 
			resources.ApplyResources(this.ItalicCkb, "ItalicCkb");
			this.ItalicCkb.Name = "ItalicCkb";
			this.ItalicCkb.UseVisualStyleBackColor = true;
			this.ItalicCkb.CheckedChanged += new System.EventHandler(this.ItalicCkb_CheckedChanged);
			// 
			// BoldCkb
			// 
			resources.ApplyResources(this.BoldCkb, "BoldCkb");
			this.BoldCkb.Name = "BoldCkb";
			this.BoldCkb.UseVisualStyleBackColor = true;
			this.BoldCkb.CheckedChanged += new System.EventHandler(this.BoldCkb_CheckedChanged);
			// 
			// UnderlineCkb
			// 
			resources.ApplyResources(this.UnderlineCkb, "UnderlineCkb");
			this.UnderlineCkb.Name = "UnderlineCkb";
			this.UnderlineCkb.UseVisualStyleBackColor = true;
			this.UnderlineCkb.CheckedChanged += new System.EventHandler(this.UnderlineCkb_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.SamplePanel);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// SamplePanel
			// 
			this.SamplePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.SamplePanel.Controls.Add(this.fontPreview);
			resources.ApplyResources(this.SamplePanel, "SamplePanel");
			this.SamplePanel.Name = "SamplePanel";
			// 
			// fontPreview
			// 
			resources.ApplyResources(this.fontPreview, "fontPreview");
			this.fontPreview.Name = "fontPreview";
			this.fontPreview.TabStop = false;
			this.fontPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.fontPreview_Paint);
			// 
			// PrinterFontForm
			// 
			this.AcceptButton = this.OKBtn;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.Controls.Add(this.FontNameCmb);
			this.Controls.Add(this.FontSizeCmb);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrinterFontForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.PrinterFontForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.SamplePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fontPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
