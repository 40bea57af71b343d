/*
 * Provides a drop-down property editor that picks a wire gauge from the shared WireGaugeList.
 * WireGaugeProp wraps the chosen gauge and falls back to a custom gauge built from a diameter when
 * no known gauge applies. EditValue stores the edited value in _data, fills a WireGaugePropListBox
 * with the known gauges and hands it to the editor service. Selecting an entry fires
 * lsb_SelectedIndexChanged, which closes the drop-down and writes the gauge into _data. When the
 * drop-down has closed, EditValue wraps the selected gauge in a new WireGaugeProp and clears
 * _data.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro
{
    /// <summary>
    /// Selected item for WireGauge search;
    /// </summary>
    public class WireGaugeProp
    {
        private WireGauge _wireGauge;
        public WireGauge WireGauge
        {
            get { return _wireGauge; }
            set { _wireGauge = value; }
        }

        /// <summary>
        /// An id with no match in the list gives a custom gauge built from the parenthesised custom
        /// string and the given diameter.
        /// </summary>
        public WireGaugeProp(string wireGaugeId, float diameter)
        {
            this._wireGauge = WireGaugeList.Instance.GetWireGaugeById(wireGaugeId);
            if (this._wireGauge == null)
                this._wireGauge = new WireGauge("", "(" + Strings.sCustom + ")", "", diameter);
        }
        /// <summary>
        /// The diameter is used only when wireGauge is null, for the same custom fallback.
        /// </summary>
        public WireGaugeProp(WireGauge wireGauge, float diameter)
        {
            if (wireGauge != null)
                this._wireGauge = wireGauge;
            else
                this._wireGauge = new WireGauge("", "(" + Strings.sCustom + ")", "", diameter);
        }

        /// <summary>
        /// The property grid shows the gauge's Type as the value text.
        /// </summary>
        public override string ToString()
        {
            return _wireGauge.Type;
        }
    }

    /// <summary>
    /// ListBox for search of WireGauges;
    /// </summary>
    class WireGaugePropListBox : ListBox
    {
        /// <summary>
        /// Kept on the control because the selection handler receives only the list box as sender
        /// and still needs the service to close the drop-down.
        /// </summary>
        public IWindowsFormsEditorService _edSvc;
        public WireGaugePropListBox(IWindowsFormsEditorService edSvc)
            : base()
        {
            this._edSvc = edSvc;
            foreach (WireGauge wireGauge in WireGaugeList.Instance.WireGauges)
                Items.Add(wireGauge);                    
        }
    }

    /// <summary>
    /// Editor of WireGauges
    /// Dropdown list on the PropertyGrid;
    /// </summary>
    public class WireGaugePropEditor : UITypeEditor
    {
        /// <summary>
        /// Set only while EditValue's drop-down is open, so the selection handler knows which value
        /// to update; it is null at other times.
        /// </summary>
        private WireGaugeProp _data;

        public WireGaugePropEditor() : base() { }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Picking an entry closes the drop-down at once, which hands control back to EditValue,
        /// still waiting in DropDownControl.
        /// </summary>
        private void lsb_SelectedIndexChanged(object value, EventArgs args)
        {
            if (value is WireGaugePropListBox)
            {
                WireGaugePropListBox wireGaugePropListBox = (WireGaugePropListBox)value;
                if (wireGaugePropListBox._edSvc != null)
                {
                    wireGaugePropListBox._edSvc.CloseDropDown();
                    if (_data != null)
                        _data.WireGauge = (WireGauge)wireGaugePropListBox.SelectedItem;
                }
            }
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value is WireGaugeProp)
            {
                // First, we retrieve an instance of IWindowsFormsEditorService.
                IWindowsFormsEditorService edSvc =
                    (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    // Next, we create the ListBox and populate it with the known wire gauges.
                    _data = (WireGaugeProp)value;
                    WireGaugePropListBox lsb = new WireGaugePropListBox(edSvc);
                    lsb.BorderStyle = BorderStyle.None;
                    // The current gauge is selected before the handler is attached, so this
                    // initial selection does not close the drop-down.
                    lsb.SelectedItem = _data.WireGauge;
                    lsb.SelectedIndexChanged += new EventHandler(lsb_SelectedIndexChanged);
                    
                    // Finally, we display the actual ListBox.
                    edSvc.DropDownControl(lsb);

                    if (lsb.SelectedItem != null)
                    {
                        // The new WireGaugeProp takes its diameter from the selected gauge itself.
                        value = new WireGaugeProp((WireGauge)lsb.SelectedItem, ((WireGauge)lsb.SelectedItem).Diameter);
                    }
                    _data = null;
                }
            }
            // A value that is not a WireGaugeProp, or a missing editor service, returns the value
            // unchanged.
            return value;
        }
    }
}
