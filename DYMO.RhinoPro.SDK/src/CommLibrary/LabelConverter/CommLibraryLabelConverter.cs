/*
 * Converts label templates and their data to and from the communication library's XML files. A
 * fixed table links each label template class to the XML element name that marks that label kind
 * and to its reader and writer classes. Writing looks up the writer by the label's runtime type
 * and creates it through Activator; reading first scans the file for a label-kind element to learn
 * the type, then creates and runs the matching reader and returns its label and data.
 */
namespace DYMO.RhinoPro.SDK.CommLibrary.LabelConverter
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using DYMO.Common;

    public class CommLibraryLabelConverter
    {

        #region Declarations

        /// <summary>
        /// Order matters: GetLabelMetaInformation takes the first entry whose element is present
        /// under the root.
        /// </summary>
        private List<ConverterInfo> _converterInfos;

        public CommLibraryLabelConverter()
        {
            _converterInfos = new List<ConverterInfo>();
            _converterInfos.Add(new ConverterInfo(Tags.GeneralTag, typeof(GeneralLabel), typeof(GeneralLabelReader), typeof(GeneralLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.FixedTag, typeof(FixedLabel), typeof(FixedLabelReader), typeof(FixedLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.SelfLamTag, typeof(SelfLaminatedLabel), typeof(SelfLamLabelReader), typeof(SelfLamLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.WrapHorizontalTag, typeof(WrapHorizontalLabel), typeof(WrapHorizontalLabelReader), typeof(WrapHorizontalLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.WrapVerticalTag, typeof(WrapVerticalLabel), typeof(WrapVerticalLabelReader), typeof(WrapVerticalLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.VerticalTag, typeof(VerticalLabel), typeof(VerticalLabelReader), typeof(VerticalLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.PatchPanelTag, typeof(PatchPanelLabel), typeof(PatchPanelLabelReader), typeof(PatchPanelLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.TerminalBlockTag, typeof(TerminalBlockLabel), typeof(TerminalBlockLabelReader), typeof(TerminalBlockLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.FlagTag, typeof(FlagLabel), typeof(FlagLabelReader), typeof(FlagLabelWriter)));
            _converterInfos.Add(new ConverterInfo(Tags.ModuleTag, typeof(ModuleLabel), typeof(ModuleLabelReader), typeof(ModuleLabelWriter)));
        }

        #endregion

        /// <summary>
        /// The writer type needs a constructor taking exactly these arguments in this order:
        /// TapeMetrics, int, int, string, LabelTemplate, LabelData, MeasureUnits, string, string.
        /// </summary>
        public void ConvertToCommLibraryXml( string labelName, LabelTemplate label, LabelData data, MeasureUnits units, TapeMetrics tapeMetrics, int resX, int resY, string labelPath, string templatePath )
        {
            Type writerType = GetLabelConverterWriter(label.GetType());
            LabelWriter writer = Activator.CreateInstance(writerType, tapeMetrics, resX, resY, labelName, label, data, units, labelPath, templatePath) as LabelWriter;
            writer.Write();
        }

        private Type GetLabelConverterWriter( Type labelType )
        {
            // Matches the exact runtime type, so a subclass of a registered label class does not
            // match; with no match Find returns null and reading WriterType throws
            // NullReferenceException.
            ConverterInfo converterInfo = _converterInfos.Find(delegate(ConverterInfo i) { return i.LabelType == labelType; });
            return converterInfo.WriterType;
        }

        private Type GetLabelConverterReader(Type labelType)
        {
            ConverterInfo converterInfo = _converterInfos.Find(delegate(ConverterInfo i) { return i.LabelType == labelType; });
            return converterInfo.ReaderType;
        }

        /// <summary>
        /// If no label-kind element was found, the meta info's LabelType is null, no table entry
        /// matches it, and the reader lookup throws.
        /// </summary>
        public void ConvertFromCommLibraryXml(out LabelTemplate label, out LabelData data, string labelPath, string templatePath, float resX, float resY)
        {
            LabelMetaInfo metaInfo = GetLabelMetaInformation(labelPath);
            Type readerType = GetLabelConverterReader(metaInfo.LabelType);
            // The reader type needs a constructor taking a string, a string, a float and a float
            // in this order.
            LabelReader reader = Activator.CreateInstance(readerType, labelPath, templatePath, resX, resY) as LabelReader;
            reader.Read();
            label = reader.Result.Label;
            data = reader.Result.Data;
        }

        public LabelMetaInfo GetLabelMetaInformation(string labelPath)
        {
            XmlDocument doc = new XmlDocument();
            // A null XmlResolver keeps XmlDocument from fetching external DTDs or entities while
            // loading the file.
            doc.XmlResolver = null;
            doc.Load(labelPath);
            // LABEL_NAME and COMMON_SETTINGS must exist under the root, because the element
            // indexer returns null for a missing child and the next member access throws; TEMPLATE
            // is optional and falls back to an empty name.
            string labelName = doc.DocumentElement["LABEL_NAME"].InnerText ;
            string templateName = "";
            XmlNode templateNode = doc.DocumentElement["COMMON_SETTINGS"]["TEMPLATE"];
            if ( templateNode != null )
            {
                templateName = templateNode.InnerText;
            }

            Type labelType = null;

            foreach ( ConverterInfo converterInfo in _converterInfos )
            {
                if ( doc.DocumentElement[converterInfo.LabelElementName] != null )
                {
                    labelType = converterInfo.LabelType;
                    break;
                }
            }

            return new LabelMetaInfo( labelType, labelName, templateName );
        }

        private class ConverterInfo
        {
            public readonly string LabelElementName;
            public readonly Type LabelType;
            public readonly Type ReaderType;
            public readonly Type WriterType;

            public ConverterInfo(string labelElementName, Type labelType, Type readerType, Type writerType)
            {
                LabelElementName = labelElementName;
                LabelType = labelType;
                ReaderType = readerType;
                WriterType = writerType;
            }
        }

        /// <summary>
        /// Result of scanning a label file: the label class, or null when no known label element
        /// was found, plus the label and template names read from the file.
        /// </summary>
        public class LabelMetaInfo
        {
            private Type _labelType;
            public Type LabelType
            {
                get
                {
                    return _labelType;
                }
            }

            private string _labelName;
            public string LabelName
            {
                get
                {
                    return _labelName;
                }
            }

            private string _templateName;
            public string TemplateName
            {
                get
                {
                    return _templateName;
                }
            }

            public LabelMetaInfo( Type labelType, string labelName, string templateName)
            {
                _labelType = labelType;
                _labelName = labelName;
                _templateName = templateName;
            }
        }
    }
}
