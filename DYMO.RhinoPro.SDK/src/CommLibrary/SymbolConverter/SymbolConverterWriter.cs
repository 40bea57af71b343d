/*
 * Serializes DeviceSymbols to a symbol XML file with a single group, named by Resource.MySymbols,
 * that holds every symbol. Each SYMBOL gets a code attribute relative to
 * SymbolManager.FirstUserDefinedIndex, followed by halftoned BMP images as base64 text: all
 * horizontal sizes, then all vertical sizes, then the LCD image. The document is saved as Unicode,
 * in the layout SymbolConverterReader reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using DYMO.Common;
using System.Drawing;
using System.IO;

namespace DYMO.RhinoPro.SDK.CommLibrary.SymbolConverter
{
    internal class SymbolConverterWriter
    {
        private readonly IEnumerable<DeviceSymbol> _symbols;
        private readonly string _symbolPath;

        public SymbolConverterWriter(IEnumerable<DeviceSymbol> symbols, string symbolPath)
        {
            _symbols = symbols;
            _symbolPath = symbolPath;
        }

        public void Convert()
        {
            XmlDocument doc = new XmlDocument( );
            XmlElement symbolGroups = CreateSymbolElement( doc, Tags.SymbolGroupsTag );
            doc.AppendChild( symbolGroups );

            XmlElement group = CreateSymbolElement( doc, Tags.SymbolGroupTag );
            symbolGroups.AppendChild( group );

            XmlElement name = CreateSymbolElement( doc, Tags.NameTag );
            name.InnerText = Resource.MySymbols; 
            group.AppendChild( name );

            XmlElement symbols = CreateSymbolElement( doc, Tags.SymbolsTag );
            group.AppendChild( symbols );

            foreach ( DeviceSymbol s in _symbols )
            {
                XmlElement symbol = CreateSymbolElement( doc, Tags.SymbolTag );
                symbols.AppendChild( symbol );

                XmlAttribute codeAttr = doc.CreateAttribute( Tags.CodeAttr );
                // Stores the index relative to the first user-defined slot; for example, a
                // TableIndex of FirstUserDefinedIndex + 2 is written as "2", and the reader adds
                // the offset back.
                codeAttr.Value = ( s.TableIndex - SymbolManager.FirstUserDefinedIndex ).ToString();
                symbol.Attributes.Append( codeAttr );

                WriteSymbolImages( s, symbol, doc );
            }

            Tools.SaveXmlDocument( doc, _symbolPath, Encoding.Unicode );
        }

        private void WriteSymbolImages( DeviceSymbol s, XmlElement symbol, XmlDocument doc )
        {
            FontSizeToTagsMap map = new FontSizeToTagsMap( );

            foreach ( DeviceFont.FontSizeAll fontSize in Enum.GetValues( typeof( DeviceFont.FontSizeAll ) ) )
            {
                FontSizeToTagsMap.MapInfo mapInfo = map[ fontSize ];
                // Sizes mapped to an empty tag name, which are the BIG sizes, are never written.
                if ( mapInfo.HorizTagName != "" && s.FontImages.ContainsKey( fontSize ) )
                {
                    // A size with no entry in FontImages writes no element.
                    WriteSymbolImage( s.FontImages[ fontSize ].HorzImage, symbol, mapInfo.HorizTagName, doc );
                }
            }

            // A second pass writes the vertical images, so every horizontal element precedes every
            // vertical one; the reader finds elements by name, so this order is not needed to read
            // them back.
            foreach ( DeviceFont.FontSizeAll fontSize in Enum.GetValues( typeof( DeviceFont.FontSizeAll ) ) )
            {
                FontSizeToTagsMap.MapInfo mapInfo = map[ fontSize ];
                if ( mapInfo.VertTagName != "" && s.FontImages.ContainsKey( fontSize ) )
                {
                    WriteSymbolImage( s.FontImages[ fontSize ].VertImage, symbol, mapInfo.VertTagName, doc );
                }
            }

            WriteSymbolImage( s.LcdImage, symbol, Tags.SymbolLcdTag, doc );
        }

        private void WriteSymbolImage( Image image, XmlElement parent, string elemName, XmlDocument doc )
        {
            // A missing image writes no element, which the reader reads back as a null image for
            // that slot.
            if ( image == null )
                return;

            XmlElement elem = CreateSymbolElement( doc, elemName );
            parent.AppendChild( elem );

            MemoryStream memStream = new MemoryStream( );
            // Images are halftoned before being saved as BMP, so the stored picture can differ
            // from the one passed in; the stream's buffer is then base64 encoded into the element
            // text.
            Tools.HalftoneImage( image ).Save( memStream, System.Drawing.Imaging.ImageFormat.Bmp);
            elem.InnerText = System.Convert.ToBase64String( memStream.GetBuffer( ) );
        }

        /// <summary>
        /// Every element goes into the urn:symbolgroups namespace.
        /// </summary>
        private static XmlElement CreateSymbolElement( XmlDocument doc, string elemName )
        {
            return doc.CreateElement( elemName, Tags.SSymbolNamespace );
        }
    }
}
