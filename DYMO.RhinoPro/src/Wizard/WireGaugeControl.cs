/*
 * Provides a drop-down list of wire gauge type names taken from the shared WireGauge list, and
 * maps the chosen name back to its WireGauge object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
    public class WireGaugeControl : ComboBox
    {        
        private List<WireGauge> _wireList;

        /// <summary>
        /// Items are appended to whatever the list already holds, so a second call adds duplicate
        /// entries. The first entry is selected when the list is not empty.
        /// </summary>
        public void LoadFromResource(string resource)
        {
            _wireList = WireGaugeList.Instance.WireGauges;

            this.DropDownStyle = ComboBoxStyle.DropDownList;

            foreach (WireGauge gauge in _wireList)
            {
                this.Items.Add(gauge.Type);
            }
            if (_wireList.Count > 0)
            {
                this.SelectedIndex = 0;
            }
        }
        public WireGauge GetSelectedWireGauge()
        {                       
            // Assumes an item is selected. The method returns the first gauge whose Type matches
            // the text exactly, or null if none matches.
            string selected_type = this.SelectedItem.ToString();
            if (selected_type.Length > 0)
            {
                foreach (WireGauge gauge in _wireList)
                {
                    if (selected_type == gauge.Type)
                    {
                        return gauge;
                    }
                }
            }            
            return null;
        }
    }
}
