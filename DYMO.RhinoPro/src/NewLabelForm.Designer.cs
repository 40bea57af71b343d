namespace DYMO.RhinoPro
{
	partial class NewLabelForm
	{
		private System.ComponentModel.IContainer components;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewLabelForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lvLabels = new System.Windows.Forms.ListView();
			this.bnOK = new System.Windows.Forms.Button();
			this.bnCancel = new System.Windows.Forms.Button();
			this.lLabelType = new System.Windows.Forms.Label();
			this.eDescription = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.bnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Fixed.png");
			this.imageList1.Images.SetKeyName(1, "DSN.png");
			this.imageList1.Images.SetKeyName(2, "Fixed.png");
			this.imageList1.Images.SetKeyName(3, "Mdule.png");
			this.imageList1.Images.SetKeyName(4, "PatchPanel.png");
			this.imageList1.Images.SetKeyName(5, "PatchPanel.png");
			this.imageList1.Images.SetKeyName(6, "SelfLam.png");
			this.imageList1.Images.SetKeyName(7, "TerminalBlock.png");
			this.imageList1.Images.SetKeyName(8, "Vertical.png");
			this.imageList1.Images.SetKeyName(9, "VerticalWrap.png");
			this.imageList1.Images.SetKeyName(10, "HorizontalWrap.png");
			// 
			// lvLabels
			// 
			this.lvLabels.AccessibleDescription = null;
			this.lvLabels.AccessibleName = null;
			resources.ApplyResources(this.lvLabels, "lvLabels");
			this.lvLabels.AutoArrange = false;
			this.lvLabels.BackgroundImage = null;
			this.lvLabels.Font = null;
			this.lvLabels.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
				((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvLabels.Groups"))),
				((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvLabels.Groups1"))),
				((System.Windows.Forms.ListViewGroup)(resources.GetObject("lvLabels.Groups2")))});
			this.lvLabels.HideSelection = false;
			this.lvLabels.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items1"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items2"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items3"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items4"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items5"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items6"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items7"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items8"))),
				((System.Windows.Forms.ListViewItem)(resources.GetObject("lvLabels.Items9")))});
			this.lvLabels.LargeImageList = this.imageList1;
			this.lvLabels.MultiSelect = false;
			this.lvLabels.Name = "lvLabels";
			this.lvLabels.ShowItemToolTips = true;
			this.lvLabels.UseCompatibleStateImageBehavior = false;
			this.lvLabels.DoubleClick += new System.EventHandler(this.lvLabels_DoubleClick);
			this.lvLabels.SelectedIndexChanged += new System.EventHandler(this.lvLabels_SelectedIndexChanged);
			// 
			// bnOK
			// 
			this.bnOK.AccessibleDescription = null;
			this.bnOK.AccessibleName = null;
			resources.ApplyResources(this.bnOK, "bnOK");
			this.bnOK.BackgroundImage = null;
			this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bnOK.Font = null;
			this.bnOK.Name = "bnOK";
			this.bnOK.UseVisualStyleBackColor = true;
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
			// lLabelType
			// 
			this.lLabelType.AccessibleDescription = null;
			this.lLabelType.AccessibleName = null;
			resources.ApplyResources(this.lLabelType, "lLabelType");
			this.lLabelType.Font = null;
			this.lLabelType.Name = "lLabelType";
			// 
			// eDescription
			// 
			this.eDescription.AcceptsReturn = true;
			this.eDescription.AccessibleDescription = null;
			this.eDescription.AccessibleName = null;
			resources.ApplyResources(this.eDescription, "eDescription");
			this.eDescription.BackgroundImage = null;
			this.eDescription.Font = null;
			this.eDescription.Name = "eDescription";
			this.eDescription.ReadOnly = true;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// bnHelp
			// 
			this.bnHelp.AccessibleDescription = null;
			this.bnHelp.AccessibleName = null;
			resources.ApplyResources(this.bnHelp, "bnHelp");
			this.bnHelp.BackgroundImage = null;
			this.bnHelp.Font = null;
			this.bnHelp.Name = "bnHelp";
			this.bnHelp.UseVisualStyleBackColor = true;
			this.bnHelp.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// NewLabelForm
			// 
			this.AcceptButton = this.bnOK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.bnCancel;
			this.Controls.Add(this.bnHelp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bnOK);
			this.Controls.Add(this.eDescription);
			this.Controls.Add(this.bnCancel);
			this.Controls.Add(this.lLabelType);
			this.Controls.Add(this.lvLabels);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewLabelForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.NewLabelForm_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NewLabelForm_HelpRequested);
			this.Load += new System.EventHandler(this.NewLabelForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ListView lvLabels;
		private System.Windows.Forms.Button bnCancel;
		private System.Windows.Forms.Button bnOK;
		private System.Windows.Forms.Label lLabelType;
		private System.Windows.Forms.TextBox eDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bnHelp;
	}
}
