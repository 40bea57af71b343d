/*
 * Wraps a device font so its type, size and style can be edited as separate properties, with style
 * also exposed as three on/off flags. Every change replaces the held DeviceFont with a new one
 * built from the old font and the changed part. ToString formats the result for display.
 */
using System;
using DYMO.RhinoPro.SDK;
using System.ComponentModel;
using DYMO.Common;

namespace DYMO.RhinoPro
{
    //
    // Summary:
    //     Helper class for DeviceFont.
    //
    public class PrinterFont
    {
        private DeviceFont _data;
        private RhinoFramework _framework;

        public PrinterFont(DeviceFont font, RhinoFramework framework)
        {
            // Copies the type, size and style into a new DeviceFont, so the object held here is
            // not the caller's font.
            _data = new DeviceFont(font.Type, font.Size, font.Style);
            _framework = framework;
        }

        /// <summary>
        /// Hidden from property grids along with Style, so style is edited through the Bold, Italic
        /// and Underline flags.
        /// </summary>
        [Browsable(false)]
        public DeviceFont DeviceFont { get { return _data; } }


        public RhinoFramework Framework { get { return _framework; } }

        /// <summary>
        /// Each setter builds a new DeviceFont from the current one plus the new value instead of
        /// changing the existing font.
        /// </summary>
        public DeviceFont.FontType Type { get { return _data.Type; } set { _data = new DeviceFont(_data, value); } }
        public DeviceFont.FontSize Size { get { return _data.Size; } set { _data = new DeviceFont(_data, value); } }

        [Browsable(false)]
        public DeviceFont.FontStyle Style { get { return _data.Style; } set { _data = new DeviceFont(_data, value); } }

        /// <summary>
        /// Sets or clears one bit and keeps the others: starting from Bold|Italic, setting Bold to
        /// false leaves Italic.
        /// </summary>
        public bool Bold
        {
            get { return ((_data.Style & DeviceFont.FontStyle.Bold) == DeviceFont.FontStyle.Bold); }
            set
            {
                _data = new DeviceFont(_data, value
                    ? (_data.Style | DeviceFont.FontStyle.Bold)
                    : (_data.Style & ~DeviceFont.FontStyle.Bold));
            }
        }

        public bool Italic
        {
            get { return ((_data.Style & DeviceFont.FontStyle.Italic) == DeviceFont.FontStyle.Italic); }
            set
            {
                _data = new DeviceFont(_data, value
                    ? (_data.Style | DeviceFont.FontStyle.Italic)
                    : (_data.Style & ~DeviceFont.FontStyle.Italic));
            }
        }

        public bool Underline
        {
            get { return ((_data.Style & DeviceFont.FontStyle.Underline) == DeviceFont.FontStyle.Underline); }
            set
            {
                _data = new DeviceFont(_data, value
                    ? (_data.Style | DeviceFont.FontStyle.Underline)
                    : (_data.Style & ~DeviceFont.FontStyle.Underline));
            }
        }

        public override string ToString()
        {
            // A Regular style gives "family, size" with no bracketed style suffix.
            if (_data.Style == DeviceFont.FontStyle.Regular)
            {
                return _data.SimulatedFontFamily + ", " + _data.Size;
            }
            else
            {
                // The style is printed through the enum's own ToString, so a combination of flags
                // appears as the enum's text for that combination.
                return _data.SimulatedFontFamily + ", " + _data.Size + " (" + _data.Style + ")";
            }
        }
    }
}
