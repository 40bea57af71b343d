namespace DYMO.RhinoPro
{
	partial class OrganizeLibraryForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			Preferences.Instance.OrganizeMyLibraryFormSize = this.Size;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrganizeLibraryForm));
			this.bnCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.toolbar = new System.Windows.Forms.ToolStrip();
			this.bnAdd = new System.Windows.Forms.ToolStripButton();
			this.bnRename = new System.Windows.Forms.ToolStripButton();
			this.bnDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.bnMoveUp = new System.Windows.Forms.ToolStripButton();
			this.bnMoveDown = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bnSortAZ = new System.Windows.Forms.ToolStripButton();
			this.bnSortZA = new System.Windows.Forms.ToolStripButton();
			this.bnOK = new System.Windows.Forms.Button();
			this.bnHelp = new System.Windows.Forms.Button();
			this.lvLibrary = new DYMO.Controls.ListView();
			this.toolbar.SuspendLayout();
			this.SuspendLayout();
			// 
			// bnCancel
			// 
			resources.ApplyResources(this.bnCancel, "bnCancel");
			this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bnCancel.Name = "bnCancel";
			this.bnCancel.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Name = "label2";
			// 
			// toolbar
			// 
			this.toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.bnAdd,
				this.bnRename,
				this.bnDelete,
				this.toolStripSeparator2,
				this.bnMoveUp,
				this.bnMoveDown,
				this.toolStripSeparator1,
				this.bnSortAZ,
				this.bnSortZA});
			resources.ApplyResources(this.toolbar, "toolbar");
			this.toolbar.Name = "toolbar";
			// 
			// bnAdd
			// 
			this.bnAdd.Image = ImageResources.Add;
			resources.ApplyResources(this.bnAdd, "bnAdd");
			this.bnAdd.Name = "bnAdd";
			this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
			// 
			// bnRename
			// 
			resources.ApplyResources(this.bnRename, "bnRename");
			this.bnRename.Image = ImageResources.Rename;
			this.bnRename.Name = "bnRename";
			this.bnRename.Click += new System.EventHandler(this.bnRename_Click);
			// 
			// bnDelete
			// 
			this.bnDelete.Image = DYMO.RhinoPro.Properties.Resources.DeleteHS;
			resources.ApplyResources(this.bnDelete, "bnDelete");
			this.bnDelete.Name = "bnDelete";
			this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// bnMoveUp
			// 
			this.bnMoveUp.Image = ImageResources.MoveUp;
			resources.ApplyResources(this.bnMoveUp, "bnMoveUp");
			this.bnMoveUp.Name = "bnMoveUp";
			this.bnMoveUp.Click += new System.EventHandler(this.bnMoveUp_Click);
			// 
			// bnMoveDown
			// 
			this.bnMoveDown.Image = ImageResources.MoveDown;
			resources.ApplyResources(this.bnMoveDown, "bnMoveDown");
			this.bnMoveDown.Name = "bnMoveDown";
			this.bnMoveDown.Click += new System.EventHandler(this.bnMoveDown_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// bnSortAZ
			// 
			this.bnSortAZ.Image = ImageResources.Sort;
			resources.ApplyResources(this.bnSortAZ, "bnSortAZ");
			this.bnSortAZ.Name = "bnSortAZ";
			this.bnSortAZ.Click += new System.EventHandler(this.bnSortAZ_Click);
			// 
			// bnSortZA
			// 
			this.bnSortZA.Image = ImageResources.Sort_ZA;
			resources.ApplyResources(this.bnSortZA, "bnSortZA");
			this.bnSortZA.Name = "bnSortZA";
			this.bnSortZA.Click += new System.EventHandler(this.bnSortZA_Click);
			// 
			// bnOK
			// 
			resources.ApplyResources(this.bnOK, "bnOK");
			this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bnOK.Name = "bnOK";
			this.bnOK.UseVisualStyleBackColor = true;
			// 
			// bnHelp
			// 
			resources.ApplyResources(this.bnHelp, "bnHelp");
			this.bnHelp.Name = "bnHelp";
			this.bnHelp.UseVisualStyleBackColor = true;
			this.bnHelp.Click += new System.EventHandler(this.helpButton_Click);
			// 
			// lvLibrary
			// 
			resources.ApplyResources(this.lvLibrary, "lvLibrary");
			this.lvLibrary.DescriptionColor = System.Drawing.SystemColors.ControlDark;
			this.lvLibrary.HideSelection = false;
			this.lvLibrary.HintImage = null;
			this.lvLibrary.HintImageSize = new System.Drawing.Size(0, 0);
			this.lvLibrary.LabelEdit = true;
			this.lvLibrary.Name = "lvLibrary";
			this.lvLibrary.UseCompatibleStateImageBehavior = false;
			this.lvLibrary.View = System.Windows.Forms.View.List;
			this.lvLibrary.SelectedIndexChanged += new System.EventHandler(this.lvLibrary_SelectedIndexChanged);
			this.lvLibrary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvLibrary_KeyDown);
			this.lvLibrary.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvLibrary_AfterLabelEdit);
			// 
			// OrganizeLibraryForm
			// 
			this.AcceptButton = this.bnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bnCancel;
			this.Controls.Add(this.bnHelp);
			this.Controls.Add(this.lvLibrary);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.bnOK);
			this.Controls.Add(this.bnCancel);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OrganizeLibraryForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OrganizeLibraryForm_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OrganizeLibraryForm_HelpRequested);
			this.Load += new System.EventHandler(this.OrganizeLibraryForm_Load);
			this.toolbar.ResumeLayout(false);
			this.toolbar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public DYMO.Controls.ListView lvLibrary;
		private System.Windows.Forms.Button bnCancel;
		private System.Windows.Forms.Button bnOK;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolStrip toolbar;
		private System.Windows.Forms.ToolStripButton bnAdd;
		private System.Windows.Forms.ToolStripButton bnRename;
		private System.Windows.Forms.ToolStripButton bnDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton bnMoveUp;
		private System.Windows.Forms.ToolStripButton bnMoveDown;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton bnSortAZ;
		private System.Windows.Forms.ToolStripButton bnSortZA;
		private System.Windows.Forms.Button bnHelp;
	}
}
