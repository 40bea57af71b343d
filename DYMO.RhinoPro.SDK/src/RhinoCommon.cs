/*
 * Static lookup helpers for the label framework. They cover a fixed list of supported barcode
 * types with a membership test, a reflection scan that lists every concrete LabelTemplate subclass
 * in that class's assembly, and hard-coded tables keyed by tape width and orientation. The tables
 * answer two related questions: which font size to use for a given number of text lines, and how
 * many lines fit for a given font size. For line counts from one up to each width's maximum, the
 * font picked by the first fits at least that many lines in the second. Unknown tape widths raise
 * ArgumentException, and unknown font sizes raise a plain Exception.
 */
using System;
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK
{
    /// <summary>
    /// Contains common platform-dependent code and methods
    /// </summary>
    public class RhinoCommon
    {
        /// <summary>
        /// Supported barcode types
        /// </summary>
        public static DYMO.Common.BarcodeType[] SupportedBarcodeTypes = new DYMO.Common.BarcodeType[] 
        {
            DYMO.Common.BarcodeType.Code128,
            DYMO.Common.BarcodeType.Code39,
            DYMO.Common.BarcodeType.UPCA,
            DYMO.Common.BarcodeType.UPCE,
            DYMO.Common.BarcodeType.PDF417,
            DYMO.Common.BarcodeType.Datamatrix                        
        };

        /// <summary>
        /// Gets the collection of non-abstract label template types
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Type> GetLabelTypes()
        {
            // Only the assembly that defines LabelTemplate is scanned, so subclasses declared in
            // other assemblies are never returned.
            Type baseType = typeof (LabelTemplate);

            // Because the method is an iterator, GetTypes runs only when the result is enumerated,
            // and again on every fresh enumeration, so callers that iterate twice pay for the
            // reflection scan twice.
            foreach (Type type in baseType.Assembly.GetTypes())
            {
                // IsSubclassOf is false for LabelTemplate itself and true for indirect
                // descendants, so abstract intermediate classes are skipped while their concrete
                // children are still yielded.
                if (type.IsSubclassOf(baseType) && ! type.IsAbstract)
                    yield return type;
            }
        }

        /// <summary>
        /// Determines if barcode type is supported.
        /// </summary>
        /// <param name="barcode">Barcode type</param>
        /// <returns>True if barcode type is supported by Framework, false - otherwise</returns>
        public static bool IsBarcodeTypeSupported(DYMO.Common.BarcodeType barcode)
        {
            // Linear search over SupportedBarcodeTypes; that array is a public, non-readonly
            // static field, so any change made to its contents elsewhere changes what this method
            // reports.
            foreach (DYMO.Common.BarcodeType supportedBarcode in SupportedBarcodeTypes)
            {
                if (barcode == supportedBarcode)
                    return true;
            }

            // Reached for any barcode type not in the list, including integer values cast to the
            // enum that have no named member.
            return false;
        }

        /// <summary>
        /// Returns maximum number of lines which can be placed on
        /// tape of the specified width and label orientation
        /// </summary>
        /// <param name="tapeWidth">Width of tape, in mm</param>
        /// <param name="isVertical">True: vertical labels; false - horizontal labels</param>
        /// <returns></returns>
        public static int GetMaxDeviceLineCount(DYMO.Common.TapeWidth tapeWidth, bool isVertical)
        {											
            // The result depends on tape width alone and isVertical is not read, so both
            // orientations get the same limit, for example 3 lines on 9 mm tape and 5 on 12 mm or
            // 19 mm.
            switch (tapeWidth)
            {
                case DYMO.Common.TapeWidth.w4mm:
                    return 1;

                case DYMO.Common.TapeWidth.w6mm:
                    return 3;
                        
                case DYMO.Common.TapeWidth.w9mm:
                    return 3;

                case DYMO.Common.TapeWidth.w12mm:
                    return 5;

                case DYMO.Common.TapeWidth.w19mm:
                    return 5;

                // Any TapeWidth value not matched above, including a cast integer with no named
                // member, ends here with an ArgumentException built from the resource message.
                default:
                    throw new ArgumentException(String.Format(Resource.UnexpectedTapeWidth, tapeWidth));
            }
        }

        /// <summary>
        /// Returns font size which by default is used to display labels printed on a 
        /// specified tape
        /// </summary>
        /// <param name="tapeWidth">Tape width</param>
        /// <param name="lineCount">Number of text lines to display</param>
        /// <param name="isVertical">Label orientation</param>
        /// <returns>Font size</returns>
        public static DeviceFont.FontSize GetMaxDeviceFontSize(DYMO.Common.TapeWidth tapeWidth, int lineCount, bool isVertical)
        {
            // The vertical and horizontal tables agree except at the large end. At zero or one
            // line, 9 mm tape gets M vertically but L horizontally, and 12 mm or 19 mm tape gets M
            // vertically but XXL horizontally.
            if (isVertical)
            {		
                switch (tapeWidth)
                {
                    // 4 mm tape ignores lineCount entirely and always gets S, matching its
                    // one-line limit.
                    case DYMO.Common.TapeWidth.w4mm:
                        return DeviceFont.FontSize.S;

                    case DYMO.Common.TapeWidth.w6mm:
                        // A lineCount of 0 is treated like 1. Any count above the width's maximum,
                        // and any negative count, falls to the default and gets the smallest size,
                        // XXS.
                        switch (lineCount)
                        {
                            case 0: return DeviceFont.FontSize.S;
                            case 1: return DeviceFont.FontSize.S;
                            case 2: return DeviceFont.FontSize.XS;
                            case 3: return DeviceFont.FontSize.XXS;

                            default:
                                return DeviceFont.FontSize.XXS;
                        }

                    case DYMO.Common.TapeWidth.w9mm:
                        switch (lineCount)
                        {
                            case 0: return DeviceFont.FontSize.M;
                            case 1: return DeviceFont.FontSize.M;
                            case 2: return DeviceFont.FontSize.XS;
                            case 3: return DeviceFont.FontSize.XXS;

                            default:
                                return DeviceFont.FontSize.XXS;
                        }

                    // 12 mm and 19 mm share one table. For example, 4 lines gives XS, and the
                    // font-size overload of GetMaxDeviceLineCount maps XS on this tape back to 4
                    // lines.
                    case DYMO.Common.TapeWidth.w12mm:
                    case DYMO.Common.TapeWidth.w19mm:
                        switch (lineCount)
                        {
                            case 0: return DeviceFont.FontSize.M;
                            // One line on wide vertical tape gets M, which the other overload says
                            // fits 2 lines here, so a single line has room to spare.
                            case 1: return DeviceFont.FontSize.M;
                            case 2: return DeviceFont.FontSize.M;
                            case 3: return DeviceFont.FontSize.S;
                            case 4: return DeviceFont.FontSize.XS;
                            case 5: return DeviceFont.FontSize.XXS;

                            default:
                                return DeviceFont.FontSize.XXS;
                        }

                    default:
                        throw new ArgumentException(String.Format(Resource.UnexpectedTapeWidth, tapeWidth));
                }                
            }
            else
            {
                switch (tapeWidth)
                {
                    case DYMO.Common.TapeWidth.w4mm:                        
                        return DeviceFont.FontSize.S;

                    case DYMO.Common.TapeWidth.w6mm:
                        switch (lineCount)
                        {
                            case 0: return DeviceFont.FontSize.S;
                            case 1: return DeviceFont.FontSize.S;
                            case 2: return DeviceFont.FontSize.XS;
                            case 3: return DeviceFont.FontSize.XXS;

                            default:
                                return DeviceFont.FontSize.XXS;
                        }

                    case DYMO.Common.TapeWidth.w9mm:
                        switch (lineCount)
                        {
                            case 0: return DeviceFont.FontSize.L;
                            case 1: return DeviceFont.FontSize.L;
                            case 2: return DeviceFont.FontSize.XS;
                            case 3: return DeviceFont.FontSize.XXS;

                            default:
                                return DeviceFont.FontSize.XXS;
                        }

                    case DYMO.Common.TapeWidth.w12mm:
                    // Horizontal wide tape goes from XXL at one line straight to M at two,
                    // skipping L and XL. The other overload gives 1 line for XXL and 2 for M on
                    // this tape, so each choice fits its line count.
                    case DYMO.Common.TapeWidth.w19mm:
                        switch (lineCount)
                        {
                            case 0: return DeviceFont.FontSize.XXL;
                            case 1: return DeviceFont.FontSize.XXL;
                            case 2: return DeviceFont.FontSize.M;
                            case 3: return DeviceFont.FontSize.S;
                            case 4: return DeviceFont.FontSize.XS;
                            case 5: return DeviceFont.FontSize.XXS;

                            default:
                                return DeviceFont.FontSize.XXS;
                        }

                    default:
                        throw new ArgumentException(String.Format(Resource.UnexpectedTapeWidth, tapeWidth));
                }
            }			
        }

        /// <summary>
        /// Returns maximum number of lines of the specified font size which can be
        /// placed on a specified tape
        /// </summary>
        /// <param name="tapeWidth">Tape width</param>
        /// <param name="fontSize">Font size</param>
        /// <param name="isVertical">Label orientation</param>
        /// <returns>Number of lines</returns>
        public static int GetMaxDeviceLineCount(DYMO.Common.TapeWidth tapeWidth,  DeviceFont.FontSize fontSize, bool isVertical)
        {
            // A result of zero means the font is too tall for even one line on that tape in that
            // orientation. In the vertical tables no width accepts L or larger, and 4 mm and 6 mm
            // tape also reject M.
            if (isVertical)
            {		
                switch (tapeWidth)
                {
                    case DYMO.Common.TapeWidth.w4mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:	
                            case DeviceFont.FontSize.XS: 
                            case DeviceFont.FontSize.S:	
                                return 1;

                            case DeviceFont.FontSize.M:	
                            case DeviceFont.FontSize.L: 
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL: 
                            case DeviceFont.FontSize.BIG:						
                            {
                                return 0;
                            }

                            default:
                                // Font sizes outside the listed members throw a plain Exception
                                // rather than ArgumentException, so code that catches only
                                // ArgumentException will not intercept it.
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }						

                    case DYMO.Common.TapeWidth.w6mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
                                return 3;

                            case DeviceFont.FontSize.XS: 
                                return 2;

                            case DeviceFont.FontSize.S:	
                                return 1;

                            case DeviceFont.FontSize.M:	
                            case DeviceFont.FontSize.L: 
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL: 
                            case DeviceFont.FontSize.BIG:						
                            {
                                return 0;
                            }

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }						

                    case DYMO.Common.TapeWidth.w9mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
                                return 3;

                            case DeviceFont.FontSize.XS: 
                                return 2;

                            case DeviceFont.FontSize.S:	
                            // On 9 mm vertical tape S and M both fit a single line, whereas on 6
                            // mm tape M already yields zero.
                            case DeviceFont.FontSize.M:					
                                return 1;

                            case DeviceFont.FontSize.L: 
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL: 
                            case DeviceFont.FontSize.BIG:						
                            {
                                return 0;
                            }

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }												

                    case DYMO.Common.TapeWidth.w12mm:
                    case DYMO.Common.TapeWidth.w19mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
                                return 5;

                            case DeviceFont.FontSize.XS: 
                                return 4;

                            case DeviceFont.FontSize.S:	
                                return 3;

                            case DeviceFont.FontSize.M:					
                                return 2;

                            case DeviceFont.FontSize.L: 
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL: 
                            case DeviceFont.FontSize.BIG:
                                return 0;
                                

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }														

                    default:
                        throw new ArgumentException(String.Format(Resource.UnexpectedTapeWidth, tapeWidth));
                }                
            }
            else
            {
                // The horizontal tables accept more large sizes than the vertical ones: 9 mm takes
                // L as one line, and 12 mm or 19 mm take every size from L through BIG as one
                // line.
                switch (tapeWidth)
                {
                    case DYMO.Common.TapeWidth.w4mm:

                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
							case DeviceFont.FontSize.XS:
                            case DeviceFont.FontSize.S:
                                return 1;

                            case DeviceFont.FontSize.M:
                            case DeviceFont.FontSize.L:
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL:
                                return 0;

                            // BIG is listed apart from XL and XXL here. On 4 mm, 6 mm and 9 mm
                            // horizontal tape it yields one line while XL and XXL yield zero.
                            case DeviceFont.FontSize.BIG:
                                return 1;

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }		

                    case DYMO.Common.TapeWidth.w6mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
                                return 3;

                            case DeviceFont.FontSize.XS:
                                return 2;

                            case DeviceFont.FontSize.S:
                                return 1;

                            case DeviceFont.FontSize.M:
                            case DeviceFont.FontSize.L:
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL:
                                return 0;

                            case DeviceFont.FontSize.BIG:
                                return 1;

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }		
                    
                    case DYMO.Common.TapeWidth.w9mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
                                return 3;

                            case DeviceFont.FontSize.XS:
                                return 2;

                            case DeviceFont.FontSize.S:
                            case DeviceFont.FontSize.M:
                            case DeviceFont.FontSize.L:						
                                return 1;

                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL:
                                return 0;

                            case DeviceFont.FontSize.BIG:
                                return 1;

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }				

                    case DYMO.Common.TapeWidth.w12mm:
                    case DYMO.Common.TapeWidth.w19mm:
                        switch (fontSize)
                        {
                            case DeviceFont.FontSize.XXS:
                                return 5;

                            case DeviceFont.FontSize.XS:
                                return 4;

                            case DeviceFont.FontSize.S:
                                return 3;

                            case DeviceFont.FontSize.M:
                                return 2;                                

                            case DeviceFont.FontSize.L:
                            case DeviceFont.FontSize.XL:
                            case DeviceFont.FontSize.XXL:
                            case DeviceFont.FontSize.BIG:
                                return 1;

                            default:
                                throw new Exception(String.Format(Resource.UnexpectedFontSize, fontSize));
                        }

                    default:
                        // Unlisted widths throw ArgumentException, the same as in the other two
                        // tape-width lookups.
                        throw new ArgumentException(String.Format(Resource.UnexpectedTapeWidth, tapeWidth));
                }
            }
        }
    }
}
