/*
 * Loads a library XML file and returns the TEXT content of each LIBRARY child of the root, in
 * document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DYMO.RhinoPro.SDK.CommLibrary.LibraryConverter
{
    internal class LibraryConverterReader
    {
        private readonly string _libraryPath;
        
        public LibraryConverterReader(string libraryPath)
        {
            _libraryPath = libraryPath;
        }

        public List<string> Convert()
        {
            List<string> strings = new List<string>();

            XmlDocument doc = new XmlDocument();
            // With no resolver set, external resources referenced by the file are not fetched
            // during Load.
            doc.XmlResolver = null;
            doc.Load(_libraryPath);

            XmlElement root = doc.DocumentElement;

            foreach (XmlElement library in root.ChildNodes)
            {
                if (library.Name != Tags.LibraryTag)
                    continue;

                XmlElement xmlElement = library["TEXT"];

                // A LIBRARY element without a TEXT child adds nothing, so the list can be shorter
                // than the number of LIBRARY elements.
                if (xmlElement != null)
                    strings.Add(xmlElement.InnerText);
            }
            return strings;
        }
    }
}
