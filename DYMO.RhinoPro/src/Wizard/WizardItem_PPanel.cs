/*
 * Builds the first page of the patch panel label wizard and turns its controls into a settings
 * dictionary. The constructor sets the port count combo to 1 through 99 with a default of 6, fills
 * the tape width list and sets the port step control from the preferred measurement units.
 * GetPageProperties reads the current control values into the shared dictionary each time it is
 * called. ValidateProperties checks the port count and then the port step, and SerializeProperties
 * writes the chosen tape width back to preferences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.Controls;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
	/// <summary>
	/// IWizardPage interface
	/// </summary>
	public class WizardItem_PPanel : UserControl, IWizardPage
	{
		/// <summary>
		/// GetPageProperties clears and refills this same instance on each call. A dictionary
		/// handed to SetPageProperties becomes this instance, so the next GetPageProperties call
		/// overwrites its contents.
		/// </summary>
		TDictionary _values = new TDictionary();
		/// <summary>
		/// The units are read once, when the page is created, and they fix the port step's decimal
		/// places, range, increment and default.
		/// </summary>
		MeasureUnits _units = Preferences.Instance.Units;

		public int HelpTopicID
		{
			get { return 1017; }
		}

		public TDictionary GetPageProperties()
		{
			_values.Clear();
			_values.Add("LabelType", typeof(PatchPanelLabel));
			_values.Add("TapeWidth", cbTapeWidth.SelectedTapeWidth);
			// Stored as a boxed int because WizardPPanel unboxes it with (int). Convert.ToInt32
			// throws on text that is not a number; cbPorts.IsValidValue in ValidateProperties is
			// the check for that input.
			_values.Add("PPanelPorts", Convert.ToInt32(cbPorts.Text));
			// Rounded to two places with the default to-even rule, so 12.346 becomes 12.35 and
			// 12.345 becomes 12.34. It is stored as a float because WizardPPanel unboxes it with
			// (float).
			_values.Add("PPanelPortStep", Convert.ToSingle(Math.Round(tbPortStep.Value, 2)));
			_values.Add("PrintSeparator", printSeparatorsCheck.Checked); ;
			_values.Add("PPanelReverse", ReversePPanelCheck.Checked);
			_values.Add("DownloadLabel", DownloadCheck.Checked);
			return _values;
		}

		public void SetPageProperties(TDictionary values)
		{
			_values = values;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public WizardItem_PPanel()
		{
			// Standard call
			InitializeComponent();

			// Display the values
			cbPorts.MAX = 99;
			cbPorts.MIN = 1;
			cbPorts.SetErrorProviderControl(errorProvider1);
			// This runs after InitializeComponent, so it replaces the out-of-range message the
			// designer code gave cbPorts. With MAX at 99, the number 99 is formatted into the
			// message.
			cbPorts.ErrorMessageIfOutOfRange = String.Format(Strings.sWizard_PatchPanelPortsValidation, cbPorts.MAX);
			cbPorts.IsEmptyOK = false;

			// fiil tape width control
			cbTapeWidth.UpdateTapeWidthList(typeof (PatchPanelLabel));

			cbPorts.Text = 6.ToString();
			printSeparatorsCheck.Checked = false;
			ReversePPanelCheck.Checked = false;

			// Metric units show two decimal places and the other units show one.
			if (_units == MeasureUnits.mmetric)
				this.tbPortStep.DecimalPlaces = 2;
			else
				this.tbPortStep.DecimalPlaces = 1;

			this.tbPortStep.Minimum = (decimal)(float)RhinoDefaults.GetMinPPanelPortLength(_units);
			this.tbPortStep.Maximum = (decimal)(float)RhinoDefaults.GetMaxPPanelPortLength(_units);
			this.tbPortStep.Increment = (decimal)(float)RhinoDefaults.GetLengthIncrement(_units);
			this.tbPortStep.Value = (decimal)(float)RhinoDefaults.GetDefaultPPanelPortLength(_units);

			DownloadCheck.Checked = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label label2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_PPanel));
			System.Windows.Forms.GroupBox groupBox1;
			System.Windows.Forms.GroupBox groupBox2;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.GroupBox groupBox3;
			this.cbTapeWidth = new DYMO.RhinoPro.Wizard.WizardControlTapeWidth();
			this.tbPortStep = new DYMO.RhinoPro.Wizard.WizardControlNumericLabel();
			this.cbPorts = new DYMO.Controls.NumericComboBox();
			this.DownloadCheck = new System.Windows.Forms.CheckBox();
			this.ReversePPanelCheck = new System.Windows.Forms.CheckBox();
			this.printSeparatorsCheck = new System.Windows.Forms.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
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
			groupBox2.Controls.Add(this.tbPortStep);
			groupBox2.Controls.Add(label1);
			groupBox2.Controls.Add(this.cbPorts);
			groupBox2.Controls.Add(label2);
			this.errorProvider1.SetError(groupBox2, resources.GetString("groupBox2.Error"));
			groupBox2.Font = null;
			this.errorProvider1.SetIconAlignment(groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
			// 
			// tbPortStep
			// 
			this.tbPortStep.AccessibleDescription = null;
			this.tbPortStep.AccessibleName = null;
			resources.ApplyResources(this.tbPortStep, "tbPortStep");
			this.tbPortStep.BackgroundImage = null;
			this.errorProvider1.SetError(this.tbPortStep, resources.GetString("tbPortStep.Error"));
			this.tbPortStep.Font = null;
			this.errorProvider1.SetIconAlignment(this.tbPortStep, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbPortStep.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.tbPortStep, ((int)(resources.GetObject("tbPortStep.IconPadding"))));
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
			// cbPorts
			// 
			this.cbPorts.AccessibleDescription = null;
			this.cbPorts.AccessibleName = null;
			resources.ApplyResources(this.cbPorts, "cbPorts");
			this.cbPorts.BackgroundImage = null;
			this.cbPorts.ErrorMessageIfOutOfRange = Strings.sWizardDataSourcePage_NoData;
			this.errorProvider1.SetError(this.cbPorts, resources.GetString("cbPorts.Error"));
			this.cbPorts.Font = null;
			this.cbPorts.Items.AddRange(new object[] {
            resources.GetString("cbPorts.Items"),
            resources.GetString("cbPorts.Items1"),
            resources.GetString("cbPorts.Items2"),
            resources.GetString("cbPorts.Items3"),
            resources.GetString("cbPorts.Items4"),
            resources.GetString("cbPorts.Items5"),
            resources.GetString("cbPorts.Items6"),
            resources.GetString("cbPorts.Items7")});
			this.errorProvider1.SetIconAlignment(this.cbPorts, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbPorts.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cbPorts, ((int)(resources.GetObject("cbPorts.IconPadding"))));
			// 
			// groupBox3
			// 
			groupBox3.AccessibleDescription = null;
			groupBox3.AccessibleName = null;
			resources.ApplyResources(groupBox3, "groupBox3");
			groupBox3.BackgroundImage = null;
			groupBox3.Controls.Add(this.DownloadCheck);
			groupBox3.Controls.Add(this.ReversePPanelCheck);
			groupBox3.Controls.Add(this.printSeparatorsCheck);
			this.errorProvider1.SetError(groupBox3, resources.GetString("groupBox3.Error"));
			groupBox3.Font = null;
			this.errorProvider1.SetIconAlignment(groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
			this.errorProvider1.SetIconPadding(groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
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
			// ReversePPanelCheck
			// 
			this.ReversePPanelCheck.AccessibleDescription = null;
			this.ReversePPanelCheck.AccessibleName = null;
			resources.ApplyResources(this.ReversePPanelCheck, "ReversePPanelCheck");
			this.ReversePPanelCheck.BackgroundImage = null;
			this.errorProvider1.SetError(this.ReversePPanelCheck, resources.GetString("ReversePPanelCheck.Error"));
			this.ReversePPanelCheck.Font = null;
			this.errorProvider1.SetIconAlignment(this.ReversePPanelCheck, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ReversePPanelCheck.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.ReversePPanelCheck, ((int)(resources.GetObject("ReversePPanelCheck.IconPadding"))));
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
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// WizardItem_PPanel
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
		private WizardControlTapeWidth cbTapeWidth;
		private System.Windows.Forms.CheckBox ReversePPanelCheck;
		private System.Windows.Forms.CheckBox printSeparatorsCheck;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private NumericComboBox cbPorts;
		private WizardControlNumericLabel tbPortStep;
		private System.Windows.Forms.CheckBox DownloadCheck;

		#endregion
		#endregion

		#region IWizard Members

		/// <summary>
		/// Check if one of the controls has invalid input. If so, return false.
		/// </summary>
		/// <returns></returns>
		public bool ValidateProperties()
		{
			// The port step is only checked when the port count is valid.
			if (!cbPorts.IsValidValue())
				return false;
			return tbPortStep.ValidateContent();
		}


		/// <summary>
		/// Updates "preferences" with the control settings of this wizard page
		/// </summary>
		public void SerializeProperties()
		{
			// Only the tape width is saved to preferences; the other page settings are not kept
			// between runs.
			Preferences.Instance.LastUsedTapeWidth = cbTapeWidth.SelectedTapeWidth;
		}
		#endregion

	}
}
