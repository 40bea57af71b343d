/*
 * Builds a LIBRARIES document in the urn:libraries namespace with one LIBRARY/TEXT pair for each
 * distinct non-empty input string, and saves it as Unicode to the library path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using DYMO.Common;

namespace DYMO.RhinoPro.SDK.CommLibrary.LibraryConverter
{
    internal class LibraryConverterWriter
    {
        private readonly IEnumerable<string> _strings;
        private readonly string _libraryPath;

        public LibraryConverterWriter(IEnumerable<string> strings, string libraryPath)
        {
            _strings = strings;
            _libraryPath = libraryPath;
        }

        public void Convert()
        {
            XmlDocument doc = new XmlDocument( );
            XmlElement workspaceDevicesElem = CreateLibraryElement(doc, Tags.LibrariesTag);
            doc.AppendChild(workspaceDevicesElem);

            List<string> addedItems = new List<string>();
            foreach (string text in _strings)
            {
                // Empty strings are skipped entirely and produce no element.
                if (text.Length == 0)
                    continue;

                string newItem = text;
                // Strings longer than 20 characters are cut to their first 20; for example, a
                // 25-character text keeps characters 0 to 19.
                if (text.Length > 20)
                {
                    newItem = text.Substring(0, 20);
                }

                // The duplicate check runs on the cut value, so two inputs that share their first
                // 20 characters give one entry, and the first one seen keeps its place in the
                // order.
                bool isExists = addedItems.Exists(delegate(string s1){return s1 == newItem;});
                if (isExists == false)
                {
                    XmlElement libraryElem = CreateLibraryElement(doc, Tags.LibraryTag);
                    workspaceDevicesElem.AppendChild(libraryElem);

                    XmlElement textElem = CreateLibraryElement(doc, Tags.TextTag);
                    textElem.InnerText = newItem;
                    addedItems.Add(newItem);
                    libraryElem.AppendChild(textElem);
                }
            }
            
            Tools.SaveXmlDocument(doc, _libraryPath, Encoding.Unicode );
        }

        private static XmlElement CreateLibraryElement(XmlDocument doc, string elemName)
        {
            return doc.CreateElement(elemName, Tags.LibraryNamespace);
        }
    }
}
