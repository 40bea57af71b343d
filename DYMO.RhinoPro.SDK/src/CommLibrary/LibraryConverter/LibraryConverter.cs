/*
 * Converts a list of text strings to and from a library XML file by handing the work to
 * LibraryConverterWriter and LibraryConverterReader, each created for a single call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LibraryConverter
{
    public class CommLibraryLibraryConverter
    {
        public static void ConvertToCommLibraryXml(IEnumerable<string> strings, string libraryPath)
        {
            LibraryConverterWriter writer = new LibraryConverterWriter(strings, libraryPath);
            writer.Convert();
        }

        public static List<string> ConvertFromCommLibraryXml(string libraryPath)
        {
            LibraryConverterReader reader = new LibraryConverterReader(libraryPath);
            return reader.Convert();
        }
    }

    /// <summary>
    /// Holds the element names and the urn:libraries namespace shared by the library reader and
    /// writer.
    /// </summary>
    internal class Tags
    {
        public const string LibrariesTag = "LIBRARIES";
        public const string LibraryTag = "LIBRARY";
        public const string TextTag = "TEXT";
        public const string LibraryNamespace = "urn:libraries";
    }
}
