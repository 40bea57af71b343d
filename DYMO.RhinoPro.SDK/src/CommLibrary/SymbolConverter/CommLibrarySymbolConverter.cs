/*
 * Converts DeviceSymbol collections to and from a symbol-group XML file through
 * SymbolConverterWriter and SymbolConverterReader, and holds the tag names both sides share. The
 * symbol's code attribute stores its table index relative to SymbolManager.FirstUserDefinedIndex,
 * and each font size has a horizontal and a vertical image tag in addition to one LCD tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.SymbolConverter
{
    public class CommLibrarySymbolConverter
    {
        public static void ConvertToCommLibraryXml(IEnumerable<DeviceSymbol> symbols, string symbolPath)
        {
            SymbolConverterWriter writer = new SymbolConverterWriter( symbols, symbolPath );
            writer.Convert();
        }

        /// <summary>
        /// Returns the symbols of every group in the file as one flat list.
        /// </summary>
        public static List<DeviceSymbol> ConvertFromCommLibraryXml(string symbolPath)
        {
            SymbolConverterReader reader = new SymbolConverterReader(symbolPath);
            return reader.Convert();
        }
    }

    /// <summary>
    /// These names are shared with FontSizeToTagsMap, which pairs each size tag with a
    /// DeviceFont.FontSizeAll value; all elements are created in the urn:symbolgroups namespace.
    /// </summary>
    internal class Tags
    {
        public const string SSymbolNamespace = "urn:symbolgroups";
        public const string SymbolGroupsTag = "SYMBOL_GROUPS";
        public const string SymbolGroupTag = "SYMBOL_GROUP";
        public const string SymbolsTag = "SYMBOLS";
        public const string SymbolTag = "SYMBOL";
        public const string NameTag = "NAME";
        public const string SymbolHorizontalXXSTag = "SYMBOL_HORIZONTAL_XXS";
        public const string SymbolHorizontalXSTag = "SYMBOL_HORIZONTAL_XS";
        public const string SymbolHorizontalSTag = "SYMBOL_HORIZONTAL_S";
        public const string SymbolHorizontalMTag = "SYMBOL_HORIZONTAL_M";
        public const string SymbolHorizontalLTag = "SYMBOL_HORIZONTAL_L";
        public const string SymbolHorizontalXLTag = "SYMBOL_HORIZONTAL_XL";
        public const string SymbolHorizontalXXLTag = "SYMBOL_HORIZONTAL_XXL";
        public const string SymbolVerticalXXSTag = "SYMBOL_VERTICAL_XXS";
        public const string SymbolVerticalXSTag = "SYMBOL_VERTICAL_XS";
        public const string SymbolVerticalSTag = "SYMBOL_VERTICAL_S";
        public const string SymbolVerticalMTag = "SYMBOL_VERTICAL_M";
        public const string SymbolVerticalLTag = "SYMBOL_VERTICAL_L";
        public const string SymbolVerticalXLTag = "SYMBOL_VERTICAL_XL";
        public const string SymbolVerticalXXLTag = "SYMBOL_VERTICAL_XXL";
        public const string SymbolLcdTag = "SYMBOL_LCD";
        /// <summary>
        /// This is the attribute under which the writer stores TableIndex minus
        /// FirstUserDefinedIndex, and from which the reader adds the offset back.
        /// </summary>
        public const string CodeAttr = "code";
    }
}
