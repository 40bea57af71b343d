using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DYMO.RhinoPro.Wizard
{
	public class WizardItem_Module : System.Windows.Forms.UserControl, IWizardPage
	{
		#region Implemntation of IWizardPage
		public int HelpTopicID
		{
			get
			{
				return (int)HelpID.List1DModules;
			}
		}

		public DYMO.Common.TDictionary GetPageProperties()
		{
			_values.Clear();
			_values.Add("LabelType", typeof(DYMO.RhinoPro.SDK.ModuleLabel) );
			_values.Add("TapeWidth", cbTapeWidth.SelectedTapeWidth);
			_values.Add("ModuleFuseLength", WizardHelper.ConvertLengthToTwips(FuseLength.Value, _units));
			_values.Add("ModuleModulesTotal", Convert.ToInt32(tbModules.Text) );
			_values.Add("DownloadLabel", DownloadCheck.Checked);
			_values.Add("PrintSeparator", printSeparatorsCheck.Checked);
			return _values;
		}

		public void SetPageProperties(DYMO.Common.TDictionary values)
		{
			_values = values;
		}

		public bool ValidateProperties()
		{
			if (!this.tbModules.IsValidValue())
				return false;
			return FuseLength.ValidateContent();
        }
        
        public void SerializeProperties()
		{
			Preferences.Instance.LastUsedTapeWidth = this.cbTapeWidth.SelectedTapeWidth;
		}
		#endregion

		#region Public properties

		public WizardItem_ModuleFuses MultipliersPage
		{
			set
			{
				_multipliersPage = value;
				UpdateMultipliersPage(tbModules.Text);
			}
		}

		#endregion

		#region WindowsFormControl generated code constructs

		public WizardItem_Module()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			cbTapeWidth.UpdateTapeWidthList(typeof(DYMO.RhinoPro.SDK.ModuleLabel));
			DownloadCheck.Checked = false;
			printSeparatorsCheck.Checked = false;
			if (_units == DYMO.Common.MeasureUnits.Inches)
			{
				FuseLength.DecimalPlaces = 2;
			}
			else
			{
				FuseLength.DecimalPlaces = 1;
			}
			FuseLength.Minimum = (decimal)DYMO.RhinoPro.SDK.RhinoDefaults.GetMinModuleFuseLength(_units);
			FuseLength.Maximum = (decimal)DYMO.RhinoPro.SDK.RhinoDefaults.GetMaxModuleFuseLength(_units);
			FuseLength.Increment = (decimal)DYMO.RhinoPro.SDK.RhinoDefaults.GetLengthIncrement(_units);
			FuseLength.Value = (decimal)DYMO.RhinoPro.SDK.RhinoDefaults.GetDefaultModuleFuseLength(_units);

			this.tbModules.MIN = 1f;
			this.tbModules.MAX = 99f;
			this.tbModules.Text = 1.ToString();
			this.tbModules.SetErrorProviderControl(this.errorProvider1);
			this.tbModules.ErrorMessageIfOutOfRange = String.Format(Strings.sWizard_ModuleNumberValidation, this.tbModules.MAX);
			this.tbModules.IsEmptyOK = false;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_Module));
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbTapeWidth = new DYMO.RhinoPro.Wizard.WizardControlTapeWidth();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			this.printSeparatorsCheck = new System.Windows.Forms.CheckBox();
			this.DownloadCheck = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbModules = new DYMO.Controls.NumericTextBox();
			this.FuseLength = new DYMO.RhinoPro.Wizard.WizardControlNumericLabel();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			groupBox1.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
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
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// cbTapeWidth
			// 
			this.cbTapeWidth.AccessibleDescription = null;
			this.cbTapeWidth.AccessibleName = null;
			resources.ApplyResources(this.cbTapeWidth, "cbTapeWidth");
			this.cbTapeWidth.BackgroundImage = null;
			this.cbTapeWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.errorProvider1.SetError(this.cbTapeWidth, resources.GetString("cbTapeWidth.Error"));
			this.cbTapeWidth.Font = null;
			this.cbTapeWidth.FormattingEnabled = true;
			this.errorProvider1.SetIconAlignment(this.cbTapeWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbTapeWidth.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.cbTapeWidth, ((int)(resources.GetObject("cbTapeWidth.IconPadding"))));
			this.cbTapeWidth.Name = "cbTapeWidth";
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
			// groupBox2
			// 
			groupBox2.AccessibleDescription = null;
			groupBox2.AccessibleName = null;
			resources.ApplyResources(groupBox2, "groupBox2");
			groupBox2.BackgroundImage = null;
			groupBox2.Controls.Add(this.tbModules);
			groupBox2.Controls.Add(this.FuseLength);
			groupBox2.Controls.Add(label1);
			groupBox2.Controls.Add(label2);
			this.errorProvider1.SetError(groupBox2, resources.GetString("groupBox2.Error"));
			groupBox2.Font = null;
			this.errorProvider1.SetIconAlignment(groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
			// 
			// tbModules
			// 
			this.tbModules.AccessibleDescription = null;
			this.tbModules.AccessibleName = null;
			resources.ApplyResources(this.tbModules, "tbModules");
			this.tbModules.BackgroundImage = null;
			this.errorProvider1.SetError(this.tbModules, resources.GetString("tbModules.Error"));
			this.tbModules.ErrorMessageIfOutOfRange = global::DYMO.RhinoPro.Strings.sWizardDataSourcePage_NoData;
			this.tbModules.Font = null;
			this.errorProvider1.SetIconAlignment(this.tbModules, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbModules.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.tbModules, ((int)(resources.GetObject("tbModules.IconPadding"))));
			this.tbModules.NumberSeparator = global::DYMO.RhinoPro.Strings.sWizardDataSourcePage_NoData;
			this.tbModules.TextChanged += new System.EventHandler(this.tbModules_TextChanged);
			// 
			// FuseLength
			// 
			this.FuseLength.AccessibleDescription = null;
			this.FuseLength.AccessibleName = null;
			resources.ApplyResources(this.FuseLength, "FuseLength");
			this.FuseLength.BackgroundImage = null;
			this.errorProvider1.SetError(this.FuseLength, resources.GetString("FuseLength.Error"));
			this.FuseLength.Font = null;
			this.errorProvider1.SetIconAlignment(this.FuseLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FuseLength.IconAlignment"))));
			this.errorProvider1.SetIconPadding(this.FuseLength, ((int)(resources.GetObject("FuseLength.IconPadding"))));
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
			// label2
			// 
			label2.AccessibleDescription = null;
			label2.AccessibleName = null;
			resources.ApplyResources(label2, "label2");
			this.errorProvider1.SetError(label2, resources.GetString("label2.Error"));
			label2.Font = null;
			this.errorProvider1.SetIconAlignment(label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider1.SetIconPadding(label2, ((int)(resources.GetObject("label2.IconPadding"))));
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// WizardItem_Module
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
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region private members

		WizardItem_ModuleFuses _multipliersPage = null;
		private DYMO.Common.TDictionary _values = new DYMO.Common.TDictionary();
		private DYMO.Common.MeasureUnits _units = Preferences.Instance.Units;

		private System.ComponentModel.IContainer components;
		private DYMO.RhinoPro.Wizard.WizardControlTapeWidth cbTapeWidth;
		private DYMO.Controls.NumericTextBox tbModules;
		private DYMO.RhinoPro.Wizard.WizardControlNumericLabel FuseLength;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.CheckBox printSeparatorsCheck;
		private System.Windows.Forms.CheckBox DownloadCheck;

		#endregion
		#region private methods

		private void UpdateMultipliersPage(string strModules)
		{
			int iModules = 0;
			try
			{
				iModules = Convert.ToInt32(strModules);
			}
			catch
			{
				iModules = 0;
			}
			if (_multipliersPage!=null && iModules > 0)
			{
				_multipliersPage.Modules = iModules;
			}
		}

		private void tbModules_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			UpdateMultipliersPage(tb.Text);
		}
		#endregion
	}
}
