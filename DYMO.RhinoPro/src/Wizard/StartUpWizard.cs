/*
 * Hosts a dialog in which the user picks a label category from a list and then steps through that
 * category's pages. Selecting a category disposes the previous WizardPageCollection, builds a new
 * one, stores the choice in Preferences and shows page 0. Prev and Next move through ShowPage,
 * which swaps the page control into panelStep and then refreshes the button states, the step
 * counter and the category picture. Finish validates the pages and saves and serializes them only
 * when validation passes, and every help entry point opens the current page's help topic.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DYMO.RhinoPro.SDK;
using DYMO.Controls;

namespace DYMO.RhinoPro.Wizard
{
	/// <summary>
	/// Start-up wizard for creating labels by category.
	/// </summary>
	public class StartUpWizard : Form 
	{
		/// <summary>
		/// Index of the page shown in panelStep; only ShowPage changes it, and only when the
		/// requested page control exists.
		/// </summary>
		private int _curStep;
		/// <summary>
		/// Exclusive upper bound for GetPageImage. It stays -1 until the constructor reads the
		/// image count, so any lookup before then returns null.
		/// </summary>
		private int _maxImageIndex = -1;
		/// <summary>
		/// Null until a category is selected; it is replaced, after disposing the old one, on every
		/// selection change.
		/// </summary>
		private WizardPageCollection _wizard;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lbLabelTypes;
		private System.Windows.Forms.Panel panelStep;
		private System.Windows.Forms.Button buttonPrev;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Label labelStepsCounter;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonFinish;
		private System.Windows.Forms.PictureBox labelImage;
		private System.Windows.Forms.ImageList imageList1;
		private System.Diagnostics.Process process1;
		private System.Windows.Forms.Button helpButton;

		/// <summary>
		/// Current page of the wizard.
		/// </summary>
		public int CurrentStep
		{
			get { return _curStep; }
		}

		/// <summary>
		/// Number of steps in wizard.
		/// </summary>
		public int TotalSteps
		{
			get 
			{
				if (_wizard == null)
					return 0;
				return _wizard.PagesCount; 
			}
		}

		/// <summary>
		/// Wizard pages collection.
		/// </summary>
		public WizardPageCollection PageCollection
		{
			get { return _wizard; }
		}

		public StartUpWizard()
		{
			InitializeComponent();
			_curStep = 0;

			// Must follow InitializeComponent, because imageList1 is created and filled there.
			_maxImageIndex = imageList1.Images.Count;

			CreateWizardCateroriesList();

			// FindString does a case-insensitive prefix match and returns -1 when nothing matches,
			// so a stored category that no longer exists falls back to the first item.
			string labelType = Preferences.Instance.LastUsedWizardCategory;
			int selIndex = -1;
			if (labelType.Length > 0)
				selIndex = lbLabelTypes.FindString(labelType);

			if (selIndex == -1 && lbLabelTypes.Items.Count > 0)
				selIndex = 0;
			// Assigning SelectedIndex raises SelectedIndexChanged, so this is where the first
			// category's pages get built and shown.
			lbLabelTypes.SelectedIndex = selIndex;
            
			// Painting everything in WM_PAINT with an off-screen buffer keeps page swaps from
			// flickering.
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
		}

		#region Private Methods

		/// <summary>
		/// Items are stored as display strings, and listBox_OnSelectionChange compares against
		/// these same strings, so a new category needs a branch there as well.
		/// </summary>
		private void CreateWizardCateroriesList()
		{
			lbLabelTypes.Items.Clear();
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat1);
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat2);
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat2F);
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat3);
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat4);
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat5);
			lbLabelTypes.Items.Add(Strings.sWizard_labelCat6);
		}

		/// <summary>
		/// Update wizard buttons state.
		/// </summary>
		private void UpdateButtons()
		{
			// With 3 pages, step 0 disables Prev and enables Next, and step 2 disables Next; with
			// no wizard TotalSteps is 0, so both stay disabled.
			buttonPrev.Enabled = _curStep > 0;
			buttonNext.Enabled = _curStep < TotalSteps-1;
			labelStepsCounter.Text = String.Format(Strings.sWizard_StepsFormat, _curStep+1, TotalSteps);
		}

		/// <summary>
		/// Return wizard label Image from ImageList by index.
		/// </summary>
		/// <param name="index">Label Image index.</param>
		/// <returns>Wizard page Image.</returns>
		private Image GetPageImage(int index)
		{
			// Out-of-range indexes return null, which clears the picture instead of throwing.
			if (index >=0 &&  index < _maxImageIndex)
				return imageList1.Images[index];
			return null;
		}

		/// <summary>
		/// Update wizard label image.
		/// </summary>
		private void UpdateWizardTitle()
		{
			if (_wizard != null)
			{
				IWizardPage page = _wizard.GetPage(_curStep);
				// Matching uses the exact runtime type, so a subclass of these wizards gets no
				// picture and keeps the previous one.
				if ( _wizard.GetType() == typeof(WizardPPanel) )
				{
					labelImage.Image = GetPageImage(4);
				}
				else if (_wizard.GetType() == typeof(WizardModule))
				{
					labelImage.Image = GetPageImage(3);
				}
				else if (_wizard.GetType() == typeof(WizardWireMarkers))
				{
					// The wire-marker picture depends on the type chosen on page 0, whatever step
					// is showing; WireChanged reruns this method when that choice changes.
					WizardItem_WireMarkers pg = _wizard.GetPage(0) as WizardItem_WireMarkers;
					if (pg != null)
					{
						WireMarkerType wmt = pg.WireMarkerType;
						if (wmt.LabelType == typeof (FlagLabel))
							labelImage.Image = GetPageImage(0);
						else if (wmt.LabelType == typeof (SelfLaminatedLabel))
							labelImage.Image = GetPageImage(5);
						else if (wmt.LabelType == typeof (WrapHorizontalLabel))
							labelImage.Image = GetPageImage(2);
						else if (wmt.LabelType == typeof(WrapVerticalLabel))
							labelImage.Image = GetPageImage(8);
					}
				}
				else if (_wizard.GetType() == typeof(WizardGeneralLabel))
				{
					labelImage.Image = GetPageImage(1);
				}
				else if (_wizard.GetType() == typeof(WizardFixedLengthLabel))
				{
					labelImage.Image = GetPageImage(1);
				}
				else if (_wizard.GetType() == typeof(WizardTerminalBlock))
				{
					labelImage.Image = GetPageImage(6);
				}
				else if (_wizard.GetType() == typeof(WizardVerticalLabel))
				{
					labelImage.Image = GetPageImage(7);
				}
			}
		}

		/// <summary>
		/// Show page in wizard for specified position.
		/// </summary>
		/// <param name="pageIndex">Specified position in wizard.</param>
		private void ShowPage(int pageIndex)
		{
			// The panel is cleared first so that only one page is ever shown. If the page control
			// is null, the panel stays empty and _curStep keeps its old value.
			panelStep.Controls.Clear();

			if (_wizard != null)
			{
				UserControl page = _wizard.GetPageControl(pageIndex);
				if (page != null)
				{
					panelStep.Controls.Add(page);
					_curStep = pageIndex;
				}
			}
            
			UpdateButtons();
			UpdateWizardTitle();
		}

		#endregion

		#region Event handlers

		private void listBox_OnSelectionChange(object sender, System.EventArgs e)
		{
			ListBox lb = (ListBox)sender;
			// Clearing the selection raises this event with -1; that case keeps the current
			// wizard.
			if (lb.SelectedIndex < 0)
				return;
			if (_wizard != null)
			{
				// The old collection is disposed before it is replaced; if no branch below
				// matches, _wizard stays null and ShowPage leaves the panel empty.
				_wizard.Dispose();
				_wizard = null;
			}
            
			if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat3)
			{ 
				_wizard = new WizardPPanel(); 
			}
			else if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat1)
			{
				_wizard = new WizardWireMarkers();
				WizardItem_WireMarkers wirePage = _wizard.GetPage(0) as WizardItem_WireMarkers;
				// Subscribed only for wire markers, whose picture changes with a choice made
				// inside the page.
				if (wirePage != null)
					wirePage.WireChanged += wirePage_WireChaged;
			}
			else if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat2)
			{
				_wizard = new WizardGeneralLabel();
			}
			else if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat2F)
			{
				_wizard = new WizardFixedLengthLabel();
			}
			else if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat4)
			{
				_wizard = new WizardModule();
			}
			else if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat5)
			{
				_wizard = new WizardTerminalBlock();
			}
			else if (lb.SelectedItem.ToString() == Strings.sWizard_labelCat6)
			{
				_wizard = new WizardVerticalLabel();
			}

			// Stored on every selection, so the next opening of the dialog preselects it in the
			// constructor.
			Preferences.Instance.LastUsedWizardCategory = lb.SelectedItem.ToString();

			ShowPage(0);
		}

		private void wirePage_WireChaged(object sender, System.EventArgs e)
		{
			UpdateWizardTitle();
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			// No bounds check here; UpdateButtons disables Prev on the first step, which keeps the
			// index from going below 0.
			ShowPage(_curStep-1);
		}
    
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// Likewise relies on Next being disabled on the last step.
			ShowPage(_curStep+1);
		}
    
		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			// Finish does nothing while no category is selected.
			if (_wizard == null)
				return;

			bool validateOk = false;
			try
			{
				validateOk = _wizard.ValidatePages();
				if (validateOk == false)
					MessageBoxHelper.ShowWarning(Strings.sErrorWizard_Validate);
			}
			catch (Exception ex)
			{
				MessageBoxHelper.ShowError(ex.Message);
			}

			// Pages are saved and the wizard closes only after validation passes. A validation
			// exception counts as a failure, and the dialog is kept open.
			if (validateOk)
			{
				// Page state is saved before the pages are serialized; setting DialogResult then
				// closes the modal dialog with OK.
				_wizard.SavePagesState();
				_wizard.SerializePages();
				DialogResult = DialogResult.OK;
			}

		}

		#endregion

		#region Help Handlers

		private void OnHelp()
		{
			// Topic used when no category is selected.
			int nTopicId = 1011;
            
			if (_wizard != null)
			{
				// Each page supplies its own topic, so help follows the step currently shown.
				nTopicId = _wizard.GetPage(_curStep).HelpTopicID;
			}
            
			System.Windows.Forms.Help.ShowHelp(this, RhinoHelp.HelpFile, 
				System.Windows.Forms.HelpNavigator.TopicId, nTopicId.ToString());
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			OnHelp();
		}
        
		/// <summary>
		/// The title-bar help button, F1 and both help buttons all route to OnHelp.
		/// </summary>
		private void StartUpWizard_HelpClicked(object sender, CancelEventArgs e)
		{
			OnHelp();
		}

		private void StartUpWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			OnHelp();
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			OnHelp();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns imageList1, which was constructed with this container.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.GroupBox panelLabelType;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUpWizard));
			this.labelImage = new System.Windows.Forms.PictureBox();
			this.lbLabelTypes = new System.Windows.Forms.ListBox();
			this.panelStep = new System.Windows.Forms.Panel();
			this.buttonPrev = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.labelStepsCounter = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.process1 = new System.Diagnostics.Process();
			this.helpButton = new System.Windows.Forms.Button();
			panelLabelType = new System.Windows.Forms.GroupBox();
			panelLabelType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.labelImage)).BeginInit();
			this.SuspendLayout();
			//
			// groupBox1
			//
			panelLabelType.AccessibleDescription = null;
			panelLabelType.AccessibleName = null;
			resources.ApplyResources(panelLabelType, "groupBox1");
			panelLabelType.BackgroundImage = null;
			panelLabelType.Controls.Add(this.labelImage);
			panelLabelType.Font = null;
			panelLabelType.Name = "groupBox1";
			panelLabelType.TabStop = false;
			//
			// labelImage
			//
			this.labelImage.AccessibleDescription = null;
			this.labelImage.AccessibleName = null;
			resources.ApplyResources(this.labelImage, "labelImage");
			this.labelImage.BackgroundImage = null;
			this.labelImage.Font = null;
			this.labelImage.ImageLocation = null;
			this.labelImage.Name = "labelImage";
			this.labelImage.TabStop = false;
			//
			// lbLabelTypes
			//
			this.lbLabelTypes.AccessibleDescription = null;
			this.lbLabelTypes.AccessibleName = null;
			resources.ApplyResources(this.lbLabelTypes, "lbLabelTypes");
			this.lbLabelTypes.BackgroundImage = null;
			this.lbLabelTypes.Font = null;
			this.lbLabelTypes.FormattingEnabled = true;
			this.lbLabelTypes.Name = "lbLabelTypes";
			this.lbLabelTypes.SelectedIndexChanged += new System.EventHandler(this.listBox_OnSelectionChange);
			//
			// panelStep
			//
			this.panelStep.AccessibleDescription = null;
			this.panelStep.AccessibleName = null;
			resources.ApplyResources(this.panelStep, "panelStep");
			this.panelStep.BackColor = System.Drawing.SystemColors.Control;
			this.panelStep.BackgroundImage = null;
			this.panelStep.Font = null;
			this.panelStep.Name = "panelStep";
			//
			// buttonPrev
			//
			this.buttonPrev.AccessibleDescription = null;
			this.buttonPrev.AccessibleName = null;
			resources.ApplyResources(this.buttonPrev, "buttonPrev");
			this.buttonPrev.BackgroundImage = null;
			this.buttonPrev.Font = null;
			this.buttonPrev.Name = "buttonPrev";
			this.buttonPrev.UseVisualStyleBackColor = true;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			//
			// buttonNext
			//
			this.buttonNext.AccessibleDescription = null;
			this.buttonNext.AccessibleName = null;
			resources.ApplyResources(this.buttonNext, "buttonNext");
			this.buttonNext.BackgroundImage = null;
			this.buttonNext.Font = null;
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			//
			// labelStepsCounter
			//
			this.labelStepsCounter.AccessibleDescription = null;
			this.labelStepsCounter.AccessibleName = null;
			resources.ApplyResources(this.labelStepsCounter, "labelStepsCounter");
			this.labelStepsCounter.Font = null;
			this.labelStepsCounter.Name = "labelStepsCounter";
			//
			// buttonCancel
			//
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = null;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			//
			// buttonFinish
			//
			this.buttonFinish.AccessibleDescription = null;
			this.buttonFinish.AccessibleName = null;
			resources.ApplyResources(this.buttonFinish, "buttonFinish");
			this.buttonFinish.BackgroundImage = null;
			this.buttonFinish.Font = null;
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.UseVisualStyleBackColor = true;
			this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
			//
			// imageList1
			//
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "wire_flag_120.jpg");
			this.imageList1.Images.SetKeyName(1, "fixed_length_120.jpg");
			this.imageList1.Images.SetKeyName(2, "horizontal_wrap_120.jpg");
			this.imageList1.Images.SetKeyName(3, "module_120.jpg");
			this.imageList1.Images.SetKeyName(4, "patch_panel_120.jpg");
			this.imageList1.Images.SetKeyName(5, "self_laminating_120.jpg");
			this.imageList1.Images.SetKeyName(6, "terminal_block_120.jpg");
			this.imageList1.Images.SetKeyName(7, "vertical_120.jpg");
			this.imageList1.Images.SetKeyName(8, "vertical_wrap_120.jpg");
			//
			// process1
			//
			this.process1.StartInfo.Domain = "";
			this.process1.StartInfo.LoadUserProfile = false;
			this.process1.StartInfo.Password = null;
			this.process1.StartInfo.StandardErrorEncoding = null;
			this.process1.StartInfo.StandardOutputEncoding = null;
			this.process1.StartInfo.UserName = "";
			this.process1.SynchronizingObject = this;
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
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			//
			// StartUpWizard
			//
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.lbLabelTypes);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonFinish);
			this.Controls.Add(this.labelStepsCounter);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonPrev);
			this.Controls.Add(this.panelStep);
			this.Controls.Add(panelLabelType);
			this.Font = null;
			this.HelpButton = true;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartUpWizard";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.StartUpWizard_HelpClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.StartUpWizard_HelpRequested);
			panelLabelType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.labelImage)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	}
}
