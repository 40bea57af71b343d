using System;
using System.Globalization;
using System.Windows.Forms;

namespace DYMO.RhinoPro.Wizard
{
    public class WizardItem_ModuleFuses : System.Windows.Forms.UserControl, IWizardPage
    {
        private DYMO.Common.TDictionary _values = new DYMO.Common.TDictionary();

        #region Implemntation of IWizardPage
        public int HelpTopicID
        {
            get
            {
                return (int)HelpID.ModuleMultipliers;
            }
        }

        public DYMO.Common.TDictionary GetPageProperties()
        {
            _values.Clear();

            _values.Add("ModuleMultipliers", MultipliersList);

            return _values;
        }

        public void SetPageProperties(DYMO.Common.TDictionary values)
        {
            _values = values;
        }

        public bool ValidateProperties()
        {
            try
            {
                foreach (ListViewItem item in this.lvMultiplers.Items)
                {
                    ListViewItem.ListViewSubItem subItemEditor = item.SubItems[1];
                    if (subItemEditor != null)
                    {
                        Convert.ToSingle(subItemEditor.Text);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public void SerializeProperties()
        {
            //Nothing to serialize for this page
        }

        #endregion

        #region Public properties

        public System.Collections.Generic.List<float> MultipliersList
        {
            get
            {
                System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();

                foreach (ListViewItem item in this.lvMultiplers.Items)
                {
                    float mul = 0f;
                    ListViewItem.ListViewSubItem subItemEditor = item.SubItems[1];
                    if (subItemEditor != null)
                    {
                        try
                        {
                            mul = Convert.ToSingle(subItemEditor.Text);
                        }
                        catch
                        {
                        }
                    }
                    list.Add(mul);
                }

                return list;
            }
        }

        public int Modules
        {
            set
            {
                this.lvMultiplers.Items.Clear();

                if (value > 0 && value <= 99)
                {
                    for (int iIndex = 1; iIndex <= value; iIndex++)
                    {
                        ListViewItem item = new ListViewItem(iIndex.ToString());
                        ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, "1");
                        item.SubItems.Add(subItem);
                        subItem.Tag = item;
                        lvMultiplers.Items.Add(item);
                    }
                }
            }
        }
        #endregion

        #region WindowsFormControl generated code constructs

        public WizardItem_ModuleFuses()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

            lvMultiplers.LabelEdit = false;
            lvMultiplers.FullRowSelect = true;
            lvMultiplers.MultiSelect = false;
            this.lvMultiplers.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.lvMultiplers.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            InitTextBoxControl();
        }

        DYMO.Controls.NumericTextBox _tb;

        private void InitTextBoxControl()
        {
            CultureInfo ci = System.Windows.Forms.Application.CurrentCulture;

            _tb = new DYMO.Controls.NumericTextBox();
            _tb.Name = "_tb";
            _tb.NumberSeparator = ci.NumberFormat.NumberDecimalSeparator;
            _tb.IsEmptyOK = true;
            _tb.InternalValidate = false;
            _tb.MIN = 0.5f;
            _tb.MAX = 64f;
            _tb.Multiline = false;
            _tb.AcceptsReturn = true;
            _tb.WordWrap = false;
            _tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(tb_KeyPress);
            _tb.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(tb_PreviewKeyDown);
            _tb.MouseDown += new System.Windows.Forms.MouseEventHandler(tb_MouseDown);
        }

        private void CloseTextBoxControl()
        {
            this._tb.Capture = false;
            if (this._tb.Visible)
            {
                this._tb.Hide();
            }
            _editSubItem = null;
            _editItemIndex = -1;

            //restore the Cancel button handling
            if (_cancelButton != null && this._dialog != null)
                this._dialog.CancelButton = _cancelButton;
        }

        private ListViewItem.ListViewSubItem _editSubItem = null;

        private Form _dialog;
        private IButtonControl _cancelButton;

        private void ActivateTextBoxControl(Control parent, int itemIndex, ListViewItem.ListViewSubItem subItem, string value)
        {
            _editSubItem = subItem;
            _editItemIndex = itemIndex;

            this._tb.Size = new System.Drawing.Size(Math.Max((subItem.Bounds.Width / 3) * 2, 100), subItem.Bounds.Height);
            this._tb.Location = new System.Drawing.Point(subItem.Bounds.Left, subItem.Bounds.Top);
            this._tb.Text = value;

            this._tb.SelectAll();
            this._tb.Parent = parent;
            this._tb.Show();
            this._tb.Focus();

            //disable the Cancel button, so when editing the values, pressing Esc is not closing the wizard
            if (_dialog != null)
            {
                if (_dialog.CancelButton != null)
                {
                    _cancelButton = _dialog.CancelButton;
                }
                _dialog.CancelButton = null;
            }

            _tb.Capture = true;
        }

        private void tb_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue==9)//Tab
            {
                int newItemIndex = _editItemIndex + 1;
                UpdateSubItem(_tb.Text);
                SelectItem(Math.Min(lvMultiplers.Items.Count - 1, newItemIndex) );
            }
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)//Esc
            {
                CloseTextBoxControl();
            }
            if (e.KeyChar == 13)//Enter
            {
                UpdateSubItemAndClose();
            }

            if (e.KeyChar < '0' || e.KeyChar > '9')//filter out not a digit input
            {
                if (!(e.KeyChar == 8 || _tb.IsNumberSeparator(e.KeyChar)))
                {
                    e.Handled = true;
                }
            }
        }

        private void tb_MouseDown(object sender, MouseEventArgs e)
        {
            Control tb = (Control)sender;
            if (_tb.Visible)
            {
                UpdateSubItemAndClose();
            }
        }

        private void SelectItem(int index)
        {
            if (lvMultiplers.Items.Count > index)
            {
                lvMultiplers.Items[index].Selected = true;
                lvMultiplers.Items[index].Focused = true;
            }
        }

        private void UpdateSubItem(string newValue)
        {
            //update the subitem
            if (_editSubItem != null)
            {
                float fValue = 0f;
                try
                {
                    fValue = Math.Min( Convert.ToSingle(newValue), 64f);
                }
                catch
                {
                    fValue = 0.5f;
                }

                if (fValue < 0.5f)
                {
                    fValue = 0.5f;
                }
                if (fValue > 64f)
                {
                    fValue = 64f;
                }

                float fRemainder = fValue % 0.1f;
                if (fRemainder <= 0.05)
                {
                    fValue = fValue - fRemainder;
                }
                else
                {
                    fValue = fValue - fRemainder + 0.1f;
                }

                _editSubItem.Text = Math.Round( (double)fValue, 1).ToString();
            }

            if (_editItemIndex != -1)
            {
                SelectItem(_editItemIndex);
            }
        }

        private void UpdateSubItemAndClose()
        {
            UpdateSubItem(_tb.Text);
            CloseTextBoxControl();
        }

        private void FusesPage_Load(object sender, EventArgs e)
        {
            _dialog = ((ContainerControl)sender).ParentForm;

            this.lvMultiplers.Select();
            SelectItem(0);
        }

        private int _editItemIndex = -1;

        private void lvMultiplier_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void lvMultipliers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = (ListView)sender;
            ListViewItem item = lv.SelectedItems[0];
            ListViewItem.ListViewSubItem subItem = item.GetSubItemAt(e.X, e.Y);
            if (subItem == null || subItem.Tag == null)
                return;

            ActivateTextBoxControl(lv, item.Index, subItem, subItem.Text);
        }

        private void lvMultipliers_Leave(object sender, EventArgs e)
        {
            CloseTextBoxControl();
        }

        private void lvMultipliers_MouseClick(object sender, MouseEventArgs e)
        {
            ListView lv = (ListView)sender;
            ListViewItem item = lv.SelectedItems[0];
            ListViewItem.ListViewSubItem subItem = item.GetSubItemAt(e.X, e.Y);
            if (subItem == null || subItem.Tag == null)
                return;

            ActivateTextBoxControl(lv, item.Index, subItem, subItem.Text);
        }

        private void lvMultipliers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F2 || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
            {
                ListView lv = (ListView)sender;
                if (lv.SelectedItems.Count > 0)
                {
                    ListViewItem item = lv.SelectedItems[0];
                    if (item != null)
                    {

                        ListViewItem.ListViewSubItem subItem = item.SubItems[1];
                        if (subItem == null || subItem.Tag == null)
                            return;

                        if (e.KeyCode == System.Windows.Forms.Keys.F2)
                        {
                            ActivateTextBoxControl(lv, item.Index, subItem, subItem.Text);
                        }
                        else
                        {
                            if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                            {
                                ActivateTextBoxControl(lv, item.Index, subItem, new string((char)e.KeyValue, 1));
                            }
                            else
                            {
                                if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                                {
                                    ActivateTextBoxControl(lv, item.Index, subItem, new string((char)(e.KeyValue - (int)Keys.NumPad0 + (int)Keys.D0), 1));
                                }
                            }
                        }

                        e.Handled = true;
                    }
                }
            }
        }
        #endregion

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardItem_ModuleFuses));
            System.Windows.Forms.ColumnHeader columnHeader1;
            System.Windows.Forms.ColumnHeader columnHeader2;
            this.lvMultiplers = new System.Windows.Forms.ListView();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.AccessibleDescription = null;
            groupBox1.AccessibleName = null;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.BackgroundImage = null;
            groupBox1.Controls.Add(this.lvMultiplers);
            groupBox1.Font = null;
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // lvMultiplers
            // 
            this.lvMultiplers.AccessibleDescription = null;
            this.lvMultiplers.AccessibleName = null;
            resources.ApplyResources(this.lvMultiplers, "lvMultiplers");
            this.lvMultiplers.BackgroundImage = null;
            this.lvMultiplers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvMultiplers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2});
            this.lvMultiplers.Font = null;
            this.lvMultiplers.GridLines = true;
            this.lvMultiplers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMultiplers.MultiSelect = false;
            this.lvMultiplers.Name = "lvMultiplers";
            this.lvMultiplers.ShowGroups = false;
            this.lvMultiplers.UseCompatibleStateImageBehavior = false;
            this.lvMultiplers.View = System.Windows.Forms.View.Details;
            this.lvMultiplers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvMultipliers_MouseDoubleClick);
            this.lvMultiplers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvMultipliers_MouseClick);
            this.lvMultiplers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvMultipliers_KeyDown);
            this.lvMultiplers.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvMultiplier_ItemSelectionChanged);
            this.lvMultiplers.Leave += new System.EventHandler(this.lvMultipliers_Leave);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "columnHeader2");
            // 
            // WizardItem_ModuleFuses
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(groupBox1);
            this.Font = null;
            this.Name = "WizardItem_ModuleFuses";
            this.Load += new System.EventHandler(this.FusesPage_Load);
            groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private ListView lvMultiplers;


    }
}
