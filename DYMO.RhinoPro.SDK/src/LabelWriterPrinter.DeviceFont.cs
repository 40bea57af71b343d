/*
 * Describes a printer built-in font as a type, size and style, and maps it onto a GDI+ Arial or
 * Arial Narrow font for on-screen simulation. Every constructor funnels through SetValues, which
 * forces Arial whenever the size is BIG, and nothing changes the fields afterwards. The size-only
 * FontSize is widened into FontSizeAll by combining BIG with a TapeWidth into one of five
 * variants, and FontSizeAllToFontSize reverses that mapping. SaveToDict and LoadFromDict persist
 * the three values as strings under fixed keys.
 */
using System;
using DYMO.Common;
using System.Drawing;

namespace DYMO.RhinoPro.SDK {
    public class DeviceFont {

        #region Fields

        public enum FontType {
            Arial,
            ArialNarrow
        }

        /// <summary>
        /// The first seven members must keep the same order as in FontSizeAll, because
        /// GetFontSizeAll casts between the two by numeric value.
        /// </summary>
        public enum FontSize {
            XXS,
            XS,
            S,
            M,
            L,
            XL,
            XXL,
            BIG
        }

        /// <summary>
        /// Flag values are 1, 2 and 8, so combinations such as Bold | Italic = 3 fit in one value,
        /// and 4 is unused.
        /// </summary>
        [Flags]
        public enum FontStyle {
            Regular = 0,
            Bold = 1,
            Italic = 2,
            Underline = 8
        }

        private const string SimulatedNarrowFontFamily = "Arial Narrow";
        private const string SimulatedRegularFontFamily = "Arial";

        private const string FontTypeKey = "FontType";
        private const string FontSizeKey = "FontSize";
        private const string FontStyleKey = "FontStyle";
        
        private FontType _type;
        /// <summary>
        /// This default is always overwritten, since every constructor ends in SetValues.
        /// </summary>
        private FontSize _size = FontSize.XXL;
        private FontStyle _style;

        /// <summary>
        /// Built on first access to SimulatedFont. It stays valid because the fields never change
        /// after construction.
        /// </summary>
        private Font _simulatedFont;

        #endregion //Fields

        #region Static methods

        /// <summary>
        /// Non-BIG sizes pass through unchanged by a numeric cast. BIG maps ExtraWideW to BIG1,
        /// WideW to BIG2, RegularW to BIG3, NarrowW to BIG4 and SmallW to BIG5, so BIG on NarrowW
        /// gives BIG4. Any other tape width, and any font size outside the enum, throws
        /// RhinoException with the UnexpectedTapeWidth message.
        /// </summary>
        public static FontSizeAll GetFontSizeAll(FontSize fontSize, TapeWidth tapeWidth)
        {
            switch (fontSize)
            {
                case FontSize.XXS:
                case FontSize.XS:
                case FontSize.S:
                case FontSize.M:
                case FontSize.L:
                case FontSize.XL:
                case FontSize.XXL:
                    return (FontSizeAll)fontSize;
                case FontSize.BIG:
                    switch (tapeWidth)
                    {
                        case TapeWidth.SmallW:
                            return FontSizeAll.BIG5;
                        case TapeWidth.NarrowW:
                            return FontSizeAll.BIG4;
                        case TapeWidth.RegularW:
                            return FontSizeAll.BIG3;
                        case TapeWidth.WideW:
                            return FontSizeAll.BIG2;
                        case TapeWidth.ExtraWideW:
                            return FontSizeAll.BIG1;
                        default:
                            throw new RhinoException(string.Format(Resource.UnexpectedTapeWidth,
                                tapeWidth));
                    }
                default:
                    throw new RhinoException(string.Format(Resource.UnexpectedTapeWidth, fontSize));
            }
        }

        public FontSizeAll GetFontSizeAll(TapeWidth tapeWidth)
        {
            return GetFontSizeAll(Size, tapeWidth);
        }

        /// <summary>
        /// XXS to XXL have values 0 to 6, matching FontSize, and BIG1 to BIG5 have values 7 to 11.
        /// </summary>
        public enum FontSizeAll {
            XXS,
            XS,
            S,
            M,
            L,
            XL,
            XXL,
            BIG1,
            BIG2,
            BIG3,
            BIG4,
            BIG5
        }

        /// <summary>
        /// Non-BIG sizes are paired with ExtraWideW. Passing the result back through GetFontSizeAll
        /// returns the original value for every member, for example BIG3 gives (BIG, RegularW) and
        /// then BIG3 again.
        /// </summary>
        public static Pair<FontSize, TapeWidth> FontSizeAllToFontSize(FontSizeAll fontSizeAll)
        {
            switch (fontSizeAll)
            {
                case FontSizeAll.BIG1:
                    return new Pair<FontSize, TapeWidth>(FontSize.BIG, TapeWidth.ExtraWideW);
                case FontSizeAll.BIG2:
                    return new Pair<FontSize, TapeWidth>(FontSize.BIG, TapeWidth.WideW);
                case FontSizeAll.BIG3:
                    return new Pair<FontSize, TapeWidth>(FontSize.BIG, TapeWidth.RegularW);
                case FontSizeAll.BIG4:
                    return new Pair<FontSize, TapeWidth>(FontSize.BIG, TapeWidth.NarrowW);
                case FontSizeAll.BIG5:
                    return new Pair<FontSize, TapeWidth>(FontSize.BIG, TapeWidth.SmallW);
                case FontSizeAll.XXL: 
                    return new Pair<FontSize, TapeWidth>(FontSize.XXL, TapeWidth.ExtraWideW);
                case FontSizeAll.XL:
                    return new Pair<FontSize, TapeWidth>(FontSize.XL, TapeWidth.ExtraWideW);
                case FontSizeAll.L:
                    return new Pair<FontSize, TapeWidth>(FontSize.L, TapeWidth.ExtraWideW);
                case FontSizeAll.M:
                    return new Pair<FontSize, TapeWidth>(FontSize.M, TapeWidth.ExtraWideW);
                case FontSizeAll.S:
                    return new Pair<FontSize, TapeWidth>(FontSize.S, TapeWidth.ExtraWideW);
                case FontSizeAll.XS:
                    return new Pair<FontSize, TapeWidth>(FontSize.XS, TapeWidth.ExtraWideW);
                case FontSizeAll.XXS:
                    return new Pair<FontSize, TapeWidth>(FontSize.XXS, TapeWidth.ExtraWideW);
                default:
                    throw new RhinoException(string.Format(Resource.UnexpectedTapeWidth, 
                        fontSizeAll));
            }
        }

        #endregion // Static methods

        #region Properties

        public FontType Type {
            get { return _type; }
        }

        public FontSize Size {
            get { return _size; }
        }

        public FontStyle Style {
            get { return _style; }
        }

        #endregion //Properties

        #region Constructors

        public DeviceFont(FontType type, FontSize size, FontStyle style) {
            SetValues(type, size, style);
        }

        /// <summary>
        /// Example: (ArialNarrow, BIG, Bold) is stored as (Arial, BIG, Bold), so a BIG font never
        /// has type ArialNarrow.
        /// </summary>
        private void SetValues(FontType type, FontSize size, FontStyle style) {
            _type = type;
            _size = size;
            _style = style;
            if (_size == FontSize.BIG) {
                _type = FontType.Arial;
            }
        }

        /// <summary>
        /// Requires all three keys written by SaveToDict, holding enum names that
        /// Tools.StringToEnum accepts.
        /// </summary>
        public DeviceFont(TDictionary dict)
        {
            LoadFromDict(dict);
        }

        /// <summary>
        /// The copy constructors each replace one value and then normalize again. Copying with size
        /// BIG therefore also resets the type to Arial. A copy starts with no cached simulated
        /// font.
        /// </summary>
        public DeviceFont(DeviceFont font, FontType type) {
            SetValues(type, font._size, font._style);
        }
        
        public DeviceFont(DeviceFont font, FontSize size) {
            SetValues(font._type, size, font._style);
        }

        public DeviceFont(DeviceFont font, FontStyle style) {
            SetValues(font._type, font._size, style);
        }

        #endregion //Constructors

        #region Public methods

        public string SimulatedFontFamily {
            get {
                // Narrow is used only for non-BIG sizes, and otherwise the family is regular
                // Arial.
                if (Type == FontType.ArialNarrow && Size != FontSize.BIG) {
                    return SimulatedNarrowFontFamily;
                } else {
                    return SimulatedRegularFontFamily;
                }
            }
        }

        /// <summary>
        /// Sizes are in points for the GDI+ font built in SimulatedFont. An integer outside the
        /// enum, once cast to FontSize, falls to the default and yields 0.
        /// </summary>
        public float SimulatedFontSize {
            get {
                switch (Size) {
                    case FontSize.XXS:
                        return 5.2f;
                    case FontSize.XS:
                        return 7.5f;
                    case FontSize.S:
                        return 13.1f;
                    case FontSize.M:
                        return 19.8f;
                    case FontSize.L:
                        return 22.5f;
                    case FontSize.XL:
                        return 32;
                    case FontSize.XXL:
                        return 41.4f ;
                    case FontSize.BIG:
                        return 1f;
                    default:
                        return 0;
                }
            }
        }        

        /// <summary>
        /// Copies each flag across separately. Underline is dropped for BIG, so Bold | Underline at
        /// BIG gives Bold only.
        /// </summary>
        public System.Drawing.FontStyle SimulatedFontStyle {
            get{
                System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                if ((Style & FontStyle.Bold) == FontStyle.Bold) {
                    style |= System.Drawing.FontStyle.Bold;
                }
                if ((Style & FontStyle.Italic) == FontStyle.Italic) {
                    style |= System.Drawing.FontStyle.Italic;
                }
                if((Style & FontStyle.Underline) == FontStyle.Underline && Size != FontSize.BIG) {
                    style |= System.Drawing.FontStyle.Underline;
                }
                return style;
            }
        }

        /// <summary>
        /// Built lazily with point units from the three simulated properties. The same instance is
        /// returned on every later call.
        /// </summary>
        public Font SimulatedFont {
            get {
                if (_simulatedFont == null) {
                    _simulatedFont = new Font(SimulatedFontFamily, SimulatedFontSize, SimulatedFontStyle, GraphicsUnit.Point);
                }
                return _simulatedFont;
            }
        }

        /// <summary>
        /// Stores the values as enum name strings under the keys that LoadFromDict reads back.
        /// </summary>
        public void SaveToDict(TDictionary dict)
        {
            dict.Add(FontTypeKey, Tools.EnumToString(Type));
            dict.Add(FontSizeKey, Tools.EnumToString(Size));
            dict.Add(FontStyleKey, Tools.EnumToString(Style));
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// Loading goes through SetValues, so the BIG-forces-Arial rule also applies to stored
        /// data.
        /// </summary>
        private void LoadFromDict(TDictionary dict)
        {
            SetValues(
                Tools.StringToEnum<FontType>(dict[FontTypeKey].ToString()),
                Tools.StringToEnum<FontSize>(dict[FontSizeKey].ToString()),
                Tools.StringToEnum<FontStyle>(dict[FontStyleKey].ToString())
            );
        }

        #endregion // Private methods
    }
}
