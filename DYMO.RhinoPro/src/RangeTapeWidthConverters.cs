/*
 * Lets a property grid show and pick tape widths as text in the current measurement units.
 * DymoTapeWidthConverter turns a plain TapeWidth into text and back, and offers five suggested
 * widths while still allowing typed entries. RangeTapeWidth bundles a current width with the
 * lowest and highest allowed, and RangeTapeWidthConverter shows its current width.
 * RangeTapeWidthEditor opens a drop-down of every width from minimum to maximum and returns a new
 * RangeTapeWidth when a different one is picked. All text goes through RhinoUtils with
 * Preferences.Instance.Units, so labels follow the units setting at the moment of each call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    public class DymoTapeWidthConverter : TypeConverter
    {
        /// <summary>
        /// Built on first request and then shared by every instance of the converter.
        /// </summary>
        static TypeConverter.StandardValuesCollection _tapesCollection;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False means the grid also accepts text that is not one of the listed widths;
            // ConvertFrom then parses that text.
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (_tapesCollection == null)
            {
                _tapesCollection = new TypeConverter.StandardValuesCollection(new ArrayList
                {
                    TapeWidth._6mm,
                    TapeWidth._9mm,
                    TapeWidth._12mm,
                    TapeWidth._19mm,
                    TapeWidth._24mm
                 });
            }
            return _tapesCollection;
        }
        
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The value must be a boxed TapeWidth, because the cast throws for any other type.
                return RhinoUtils.ConvertTapeWidthEnumToString((TapeWidth)value, Preferences.Instance.Units);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }


        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                // Strings are parsed in the current units, so the same text can map to a different
                // width after the units setting changes.
                return RhinoUtils.ConvertStringToTapeWidthEnum((string)value, Preferences.Instance.Units);
            }
            return base.ConvertFrom(context, culture, value);
        }


    }

    public class RangeTapeWidthConverter : TypeConverter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }



        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only a RangeTapeWidth is shown as text, and only its current width; min and max are
            // not part of the label.
            if (value != null && value is RangeTapeWidth)
            {
               if(destinationType == typeof(string))
                    return RhinoUtils.ConvertTapeWidthEnumToString((value as RangeTapeWidth)._tapeWidth, Preferences.Instance.Units);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        } 
    }

    [TypeConverter(typeof(RangeTapeWidthConverter))]
    public class RangeTapeWidth
    {
        public TapeWidth _minTapeWidth;
        public TapeWidth _maxTapeWidth;
        public TapeWidth _tapeWidth;

        public RangeTapeWidth(TapeWidth minTapeWidth, TapeWidth maxTapeWidth, TapeWidth currentTapeWidth)
        {
            _minTapeWidth = minTapeWidth;
            _maxTapeWidth = maxTapeWidth;
            _tapeWidth = currentTapeWidth;
        }

        /// <summary>
        /// The editor uses this copy constructor so the drop-down works on its own copy and leaves
        /// the original value alone.
        /// </summary>
        public RangeTapeWidth(RangeTapeWidth range)
        {
            _minTapeWidth = range._minTapeWidth;
            _maxTapeWidth = range._maxTapeWidth;
            _tapeWidth = range._tapeWidth;
        }
    }

    internal class RangeTapeWidthListBox : ListBox
    {
        /// <summary>
        /// Kept on the list box so the input handlers, which receive only the list box as sender,
        /// can close the drop-down.
        /// </summary>
        public IWindowsFormsEditorService _edSvc;

        public RangeTapeWidthListBox(IWindowsFormsEditorService edSvc) :
            base()
        {
            _edSvc = edSvc;
        }
    }

    public class RangeTapeWidthEditor : UITypeEditor
    {
        /// <summary>
        /// Working copy for the edit in progress; it is set at the start of EditValue and cleared
        /// at its end, so it is null between edits.
        /// </summary>
        RangeTapeWidth _data;

        public RangeTapeWidthEditor()
        {
        }

        #region implementation
       
        override public System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        void OnUserInput(RangeTapeWidthListBox lsb)
        {
            if (lsb._edSvc != null)
            {
                //Close drop-down Control and reset focus on the ProperyGrid
                lsb._edSvc.CloseDropDown();
                if (_data != null && lsb.SelectedItem != null)
                {
                    // The selected text is parsed back in the current units, so it has to match
                    // what ConvertTapeWidthEnumToString produced when the list was filled.
                    _data._tapeWidth = RhinoUtils.ConvertStringToTapeWidthEnum(lsb.SelectedItem.ToString(), Preferences.Instance.Units);
                }
            }
        }

        void lsb_MouseDown(object sender, MouseEventArgs args)
        {
            if (sender is RangeTapeWidthListBox)
            {
                OnUserInput(sender as RangeTapeWidthListBox);
            }
        }

        void lsb_KeyDown(object sender, KeyEventArgs args)
        {
            // Only Enter commits from the keyboard; other keys just reach the list box.
            if (args.KeyCode == Keys.Enter && sender is RangeTapeWidthListBox)
            {
                OnUserInput(sender as RangeTapeWidthListBox);
            }
        }

        override public object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (value is RangeTapeWidth)
            {
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    _data = new RangeTapeWidth((RangeTapeWidth)value);

                    // Create a ListBox and populate it with the tape width values.
                    RangeTapeWidthListBox lsb = new RangeTapeWidthListBox(edSvc);
                    lsb.BorderStyle = BorderStyle.None;

                    TapeWidth tw;
                    // Steps through every enum value from min to max inclusive and preselects the
                    // one equal to the current width; a current width outside that range leaves
                    // nothing selected.
                    for ( tw= _data._minTapeWidth; tw <=_data._maxTapeWidth; tw++)
                    {
                        int idx = lsb.Items.Add(RhinoUtils.ConvertTapeWidthEnumToString(tw, Preferences.Instance.Units));
                        if (tw == _data._tapeWidth)
                        {
                            lsb.SelectedIndex = idx;
                        }
                    }
                    lsb.KeyDown += new KeyEventHandler(lsb_KeyDown);
                    lsb.MouseDown += new MouseEventHandler(lsb_MouseDown);

                    // Blocks until the drop-down closes. If it closes without a click or Enter,
                    // _data keeps the starting width.
                    edSvc.DropDownControl(lsb);

                    RangeTapeWidth v = (RangeTapeWidth)value;
                    // A new object is returned only when the width changed, so the grid receives a
                    // different reference; otherwise the original value is returned as it came in.
                    if(v._tapeWidth != _data._tapeWidth )
                    {
                        value = new RangeTapeWidth(_data._minTapeWidth, _data._maxTapeWidth, _data._tapeWidth);
                    }
                    _data = null;
                }
            }

            return value;
        }
        #endregion 
    }
}
