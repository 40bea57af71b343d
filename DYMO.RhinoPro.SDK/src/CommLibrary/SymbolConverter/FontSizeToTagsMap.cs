/*
 * Maps each DeviceFont.FontSizeAll value to the pair of horizontal and vertical image tag names
 * that SymbolConverterReader and SymbolConverterWriter look up while looping over every enum
 * value.
 */
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK.CommLibrary.SymbolConverter
{
    internal class FontSizeToTagsMap
    {
        private readonly Dictionary<DeviceFont.FontSizeAll, MapInfo> _map;

        public MapInfo this[ DeviceFont.FontSizeAll fontSize ]
        {
            // A size that was never added throws KeyNotFoundException, so every enum value the
            // reader and writer loop over needs an entry here.
            get { return _map[ fontSize ]; }
        }


        public FontSizeToTagsMap( )
        {
            _map = new Dictionary<DeviceFont.FontSizeAll, MapInfo>( );

            // BIG1 to BIG5 get empty tag names: the writer skips them, and the reader's lookup by
            // an empty name finds no child element, so these sizes carry no images.
            _map.Add( DeviceFont.FontSizeAll.BIG1, new MapInfo( "", "" ) );
            _map.Add( DeviceFont.FontSizeAll.BIG2, new MapInfo( "", "" ) );
            _map.Add( DeviceFont.FontSizeAll.BIG3, new MapInfo( "", "" ) );
            _map.Add( DeviceFont.FontSizeAll.BIG4, new MapInfo( "", "" ) );
            _map.Add( DeviceFont.FontSizeAll.BIG5, new MapInfo( "", "" ) );

            _map.Add( DeviceFont.FontSizeAll.XXL, new MapInfo( Tags.SymbolHorizontalXXLTag, Tags.SymbolVerticalXXLTag) );
            _map.Add( DeviceFont.FontSizeAll.XL, new MapInfo( Tags.SymbolHorizontalXLTag, Tags.SymbolVerticalXLTag) );
            _map.Add( DeviceFont.FontSizeAll.L, new MapInfo( Tags.SymbolHorizontalLTag, Tags.SymbolVerticalLTag) );
            _map.Add( DeviceFont.FontSizeAll.M, new MapInfo( Tags.SymbolHorizontalMTag, Tags.SymbolVerticalMTag) );
            _map.Add( DeviceFont.FontSizeAll.S, new MapInfo( Tags.SymbolHorizontalSTag, Tags.SymbolVerticalSTag) );
            _map.Add( DeviceFont.FontSizeAll.XS, new MapInfo( Tags.SymbolHorizontalXSTag, Tags.SymbolVerticalXSTag ) );
            _map.Add( DeviceFont.FontSizeAll.XXS, new MapInfo( Tags.SymbolHorizontalXXSTag, Tags.SymbolVerticalXXSTag) );
        }

        /// <summary>
        /// An immutable pair of element names; an empty name means the size has no element in that
        /// orientation.
        /// </summary>
        public class MapInfo
        {
            public readonly string HorizTagName;
            public readonly string VertTagName;

            public MapInfo( string horizTagName, string vertTagName )
            {
                HorizTagName = horizTagName;
                VertTagName = vertTagName;
            }
        }
    }
}
