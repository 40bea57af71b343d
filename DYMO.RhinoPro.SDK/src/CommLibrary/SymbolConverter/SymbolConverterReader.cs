/*
 * Loads a symbol XML file and rebuilds a DeviceSymbol for every SYMBOL element under each group's
 * SYMBOLS child. Each symbol's table index comes from its code attribute, its per-size images from
 * the horizontal and vertical tags named in FontSizeToTagsMap, and an optional LCD image from
 * SYMBOL_LCD. Images are stored as base64 text and decoded back into Image objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using System.IO;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.SymbolConverter
{
    internal class SymbolConverterReader
    {
        private readonly string _symbolPath;

        public SymbolConverterReader( string symbolPath )
        {
            _symbolPath = symbolPath;            
        }

        public List<DeviceSymbol> Convert( )
        {
            List<DeviceSymbol> symbols = new List<DeviceSymbol>( );

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load( _symbolPath );
            
            XmlElement root = doc.DocumentElement;
            
            // Every child of the root is read as a group, and their symbols are appended into one
            // list in document order.
            foreach (XmlElement group in root.ChildNodes)
            {
                symbols.AddRange( ReadSymbolsGroup( group ) );
            }

            return symbols;
        }

        private List<DeviceSymbol> ReadSymbolsGroup( XmlElement group )
        {
            List<DeviceSymbol> symbols = new List<DeviceSymbol>( );

            XmlElement groupSymbols = group[ Tags.SymbolsTag ];
            foreach ( XmlElement groupSymbol in groupSymbols.ChildNodes )
            {
                symbols.Add( ReadSymbol( groupSymbol ) );                
            }

            return symbols;
        }

        private DeviceSymbol ReadSymbol(XmlElement symbol)
        {
            // Undoes the writer's offset; for example, a code of 3 gives FirstUserDefinedIndex +
            // 3.
            int tableIndex = SymbolManager.FirstUserDefinedIndex + VC.AsInt32(symbol.Attributes[Tags.CodeAttr].Value);

            Dictionary<DeviceFont.FontSizeAll, DeviceSymbol.ImagePair> fontImages =
                new Dictionary<DeviceFont.FontSizeAll, DeviceSymbol.ImagePair>();

            FontSizeToTagsMap map = new FontSizeToTagsMap();
            foreach (DeviceFont.FontSizeAll fontSize in Enum.GetValues(typeof(DeviceFont.FontSizeAll)))
            {
                FontSizeToTagsMap.MapInfo mapInfo = map[fontSize];

                DeviceSymbol.ImagePair imagePair = ReadSymbolImages(symbol[mapInfo.HorizTagName],
                    symbol[mapInfo.VertTagName]);
                // A size is added only when at least one orientation has an image, so sizes with
                // no elements, including the BIG sizes, are absent from fontImages.
                if (imagePair.HorzImage != null || imagePair.VertImage != null)
                {
                    fontImages.Add(fontSize, imagePair);
                }
            }

            Image lcdImage = ReadSymbolImage(symbol[Tags.SymbolLcdTag]);
            return new DeviceSymbol(tableIndex, fontImages, lcdImage);

        }

        private DeviceSymbol.ImagePair ReadSymbolImages(XmlElement elemHorz, XmlElement elemVert)
        {
            return new DeviceSymbol.ImagePair( ReadSymbolImage(elemHorz),ReadSymbolImage(elemVert));
        }

        private Image ReadSymbolImage(XmlElement element)
        {
            if (element == null)
                return null;

            // The MemoryStream is left open because Image.FromStream needs its stream for as long
            // as the image is used.
            return Image.FromStream(new MemoryStream(System.Convert.FromBase64String(element.InnerText)));
        }
    }
}
