/*
 * Runs a dialog for choosing a barcode symbology and entering the barcode data. The constructor
 * fills the combo box from RhinoCommon.SupportedBarcodeTypes in array order, so combo index i
 * always stands for array element i, and the BarcodeType property converts in both directions on
 * that basis. In insert mode the Load handler preselects the last-used type from Preferences, and
 * a successful OK writes the chosen type back. OK closes the dialog only after the selection and
 * the data pass validation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
/// <summary>
/// Summary description for InsertBarcodeForm.
/// </summary>
public class BarcodeSettingsForm : System.Windows.Forms.Form
{
	/// <summary>
	/// True in insert mode: Load restores the last-used type and a successful OK saves the chosen
	/// one.
	/// </summary>
	private bool m_bInsert;

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button bnOK;
	private System.Windows.Forms.Button bnCancel;
	private System.Windows.Forms.GroupBox gbSymbology;
	private System.Windows.Forms.GroupBox gbData;
	private System.Windows.Forms.TextBox txtData;
	private System.Windows.Forms.ComboBox cmbSymbology;
    private System.Windows.Forms.Button helpButton;

    public bool HasHRT
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public DYMO.Common.BarcodeType BarcodeType
	{
		get
		{
			// -1 means nothing is selected, which yields the enum default instead of an
			// out-of-range array read.
			if (this.cmbSymbology.SelectedIndex < 0)
				return default(DYMO.Common.BarcodeType);
			else
				return RhinoCommon.SupportedBarcodeTypes[this.cmbSymbology.SelectedIndex];
		}
		set
		{
			// Linear search for the value's position in the array; e.g. a type stored at element 2
			// selects the third combo item. A type not in the list clears the selection, so the
			// getter then returns the default.
			for (int i = 0; i < RhinoCommon.SupportedBarcodeTypes.Length; i++) 
			{
				if ( RhinoCommon.SupportedBarcodeTypes[i] == value)
				{
					this.cmbSymbology.SelectedIndex = i;
					return;
				}
			}
			this.cmbSymbology.SelectedIndex = -1;
		}
	}

	public string BarcodeData
	{
		get
		{
			return txtData.Text; 
		}
		set
		{
			txtData.Text = value; 
		}
	}

	public BarcodeSettingsForm(bool bInsert)
	{
		InitializeComponent();
		// The combo box is cleared so that its items match the supported-type array one to one;
		// the index mapping depends on this.
		this.cmbSymbology.Items.Clear();
		for (int i = 0; i < RhinoCommon.SupportedBarcodeTypes.Length; i++) 
			this.cmbSymbology.Items.Add(BarcodeHelper.UserFriendlyName(RhinoCommon.SupportedBarcodeTypes[i]));
		m_bInsert = bInsert;
	}

	private void bnOK_Click(object sender, System.EventArgs e)
	{
		// If validation fails the dialog stays open, because the validator has already shown the
		// error.
		if (ValidateBarcodeData())
		{
			if (m_bInsert)
				Preferences.Instance.LastUsedBarcodeType = this.BarcodeType;
			// DialogResult is set here because bnOK has no designer DialogResult, which lets
			// validation stop the dialog from closing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	private void InsertBarcodeForm_Load(object sender, System.EventArgs e)
	{
		if (m_bInsert)
			this.BarcodeType = Preferences.Instance.LastUsedBarcodeType;
	}

    private bool ValidateBarcodeData()
	{
		// The selection is checked first and then the data; ValidateBarcode reports bad data by
		// throwing BarcodeValidationException, whose message is shown. Other exception types
		// propagate to the caller.
		if (cmbSymbology.SelectedIndex < 0)
		{
			DYMO.Controls.MessageBoxHelper.ShowError(Strings.sSelectBarcodeType);
			return false;
		}
		try
		{
			RhinoBarcodeHelper.ValidateBarcode(this.txtData.Text, RhinoCommon.SupportedBarcodeTypes[cmbSymbology.SelectedIndex], true);
			return true;
		}
		catch (BarcodeValidationException invalidValueEx)
		{
			DYMO.Controls.MessageBoxHelper.ShowError(invalidValueEx.Message);
			return false;
		}
		
	}

    private void BarcodeSettingsForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        int iTopic = 1005;
        // Cancelling stops the default context-help cursor and opens the help-file topic instead.
        e.Cancel = true;
        Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, iTopic.ToString());
    }

    private void BarcodeSettingsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
        int iTopic = 1005;
        // Handled stops the F1 request from reaching parent controls.
        hlpevent.Handled = true;
        Help.ShowHelp(this, RhinoHelp.HelpFile, HelpNavigator.TopicId, iTopic.ToString());
    }

    private void helpButton_Click(object sender, EventArgs e)
    {
        RhinoHelp.Show(1005);
    }

    #region Windows Form Designer generated code
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Container components are released only on explicit disposal; base.Dispose runs in every
		// case.
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

    #endregion Windows Form Designer generated code
    /// <summary>
    /// bnOK is the AcceptButton with no DialogResult, so pressing Enter also goes through
    /// bnOK_Click validation; bnCancel closes the dialog through its designer-set DialogResult.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodeSettingsForm));
        this.bnOK = new System.Windows.Forms.Button();
        this.bnCancel = new System.Windows.Forms.Button();
        this.gbSymbology = new System.Windows.Forms.GroupBox();
        this.cmbSymbology = new System.Windows.Forms.ComboBox();
        this.gbData = new System.Windows.Forms.GroupBox();
        this.txtData = new System.Windows.Forms.TextBox();
        this.helpButton = new System.Windows.Forms.Button();
        this.gbSymbology.SuspendLayout();
        this.gbData.SuspendLayout();
        this.SuspendLayout();
        // 
        // bnOK
        // 
        resources.ApplyResources(this.bnOK, "bnOK");
        this.bnOK.Name = "bnOK";
        this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
        this.bnOK.UseVisualStyleBackColor = true;
        // 
        // bnCancel
        // 
        resources.ApplyResources(this.bnCancel, "bnCancel");
        this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.bnCancel.Name = "bnCancel";
        this.bnCancel.UseVisualStyleBackColor = true;
        // 
        // gbSymbology
        // 
        this.gbSymbology.Controls.Add(this.cmbSymbology);
        resources.ApplyResources(this.gbSymbology, "gbSymbology");
        this.gbSymbology.Name = "gbSymbology";
        this.gbSymbology.TabStop = false;
        // 
        // cmbSymbology
        // 
        this.cmbSymbology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbSymbology.FormattingEnabled = true;
        resources.ApplyResources(this.cmbSymbology, "cmbSymbology");
        this.cmbSymbology.Name = "cmbSymbology";
        // 
        // gbData
        // 
        this.gbData.Controls.Add(this.txtData);
        resources.ApplyResources(this.gbData, "gbData");
        this.gbData.Name = "gbData";
        this.gbData.TabStop = false;
        // 
        // txtData
        // 
        resources.ApplyResources(this.txtData, "txtData");
        this.txtData.Name = "txtData";
        // 
        // helpButton
        // 
        resources.ApplyResources(this.helpButton, "helpButton");
        this.helpButton.Name = "helpButton";
        this.helpButton.UseVisualStyleBackColor = true;
        this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
        // 
        // BarcodeSettingsForm
        // 
        this.AcceptButton = this.bnOK;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.bnCancel;
        this.Controls.Add(this.helpButton);
        this.Controls.Add(this.gbData);
        this.Controls.Add(this.gbSymbology);
        this.Controls.Add(this.bnOK);
        this.Controls.Add(this.bnCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "BarcodeSettingsForm";
        this.ShowInTaskbar = false;
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.BarcodeSettingsForm_HelpButtonClicked);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BarcodeSettingsForm_HelpRequested);
        this.Load += new System.EventHandler(this.InsertBarcodeForm_Load);
        this.gbSymbology.ResumeLayout(false);
        this.gbData.ResumeLayout(false);
        this.gbData.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
}
