/*
 * Represents a barcode item in a cell, holding its type and the text it encodes. Both the
 * constructor and loading from a dictionary pass the text through the barcode helper to normalize
 * it and then validate it, so every instance has gone through the same checks. It never combines
 * with neighbours and normalizes to itself, so CellData keeps it as a standalone item.
 */
namespace DYMO.RhinoPro.SDK
{
    using System;
    using System.Collections.Generic;
    using DYMO.Common;

    [Serializable]
    public class CellDataBarcode : ICellDataItem
    {
        private const string BarcodeTypeKey = "BarcodeType";
        private const string BarcodeTextKey = "BarcodeText";

        private string _barcodeText = "";
        public string Text
        {
            get
            {
                return _barcodeText;
            }
        }

        private BarcodeType _barcodeType;
        public BarcodeType Type
        {
            get
            {
                return _barcodeType;
            }
        }

        public CellDataBarcode( TDictionary dict )
        {
            LoadFromDict( dict );
        }

        public CellDataBarcode( BarcodeType type, string text )
        {
            _barcodeType = type;
            _barcodeText = text;
            // Runs after both fields are set because normalization and validation depend on the
            // barcode type.
            NormalizeAndValidate();
        }

        private void NormalizeAndValidate()
        {
            // The text is replaced by its normalized form before validation, so the normalized
            // text is what gets checked and stored.
            _barcodeText = RhinoBarcodeHelper.NormalizeBarcodeData( _barcodeText, _barcodeType );
            RhinoBarcodeHelper.ValidateBarcode( _barcodeText, _barcodeType, false );
        }

        public override string ToString()
        {
            // Wrapped in double bars so the barcode stays visible inside CellData.ToString output.
            return "||" + Text + "||";
        }

        public void SaveToDict( TDictionary dict )
        {
            // The enum is stored as a string through Tools and read back with Tools.StringToEnum
            // in LoadFromDict.
            dict.Add( BarcodeTypeKey, Tools.EnumToString( Type ) );
            dict.Add( BarcodeTextKey, Text );
        }

        private void LoadFromDict( TDictionary dict )
        {
            _barcodeType = Tools.StringToEnum<BarcodeType>(dict[BarcodeTypeKey].ToString());
            _barcodeText = dict.AsString( BarcodeTextKey );
            // Loaded data goes through the same normalization and validation as data given to the
            // constructor.
            NormalizeAndValidate();
        }

        public void Visit( ICellDataItemVisitor visitor )
        {
            visitor.VisitBarcode( this );
        }

        public bool CanCombineWith( ICellDataItem item )
        {
            return false;
        }

        public ICellDataItem CombineWith( ICellDataItem item )
        {
            return this;
        }

        public IEnumerable<ICellDataItem> Normalize()
        {
            yield return this;
        }
    }
}
