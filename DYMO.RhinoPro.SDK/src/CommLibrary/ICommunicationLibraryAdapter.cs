/*
 * Declares how the SDK asks a communication library about character support, line heights,
 * character and barcode widths and the available devices, and how it opens a device adapter with a
 * progress event handler.
 */
using System;
using System.Collections.Generic;

using DYMO.Common;

using RhinoCom=RhinoComLibrary;

namespace DYMO.RhinoPro.SDK.CommLibrary
{
    public interface ICommunicationLibraryAdapter
    {
        bool IsCharacterSupported(char ch);

        bool IsCharacterSupportedForBigFont(char ch);

        int GetLineHeight(DeviceFont.FontSize fontSize, TapeWidth tapeWidth);

        int GetLineHeight(DeviceFont.FontSizeAll fontSize);

        int GetCharWidth(char ch, DeviceFont font, TapeWidth tapeWidth, Type labelType, bool endOfLine);

        int GetBarcodeWidth(string barcodeText, BarcodeType barcodeType, bool HasHumanReadable);

        IEnumerable<string> Devices { get; }

        IDeviceAdapter CreateDevice(string deviceName, RhinoCom._IDeviceEvents_ProgressEventHandler progressHandler);
    }
}
