/*
 * Holds one validation failure and where it occurred: the file, the label row, the cell, and the
 * label cell involved. The general constructor takes the context from the caller; each shorter one
 * sets the context to match the location it receives (file, label or cell) and leaves the other
 * fields at their defaults.
 */
namespace DYMO.RhinoPro.SDK {
    public class ValidationError
    {
        private ValidationContext _validationContext;
        private string _message = "";
        private string _fileName = "";
        /// <summary>
        /// -1 marks an index not given, e.g. a file-level error keeps both indexes at -1.
        /// </summary>
        private int _labelIndex = -1;
        private int _cellIndex = -1;
        /// <summary>
        /// Stays null for file and label errors.
        /// </summary>
        private DataLabelCell _dataLabelCell;

        public ValidationContext ValidationContext
        {
            get { return _validationContext; }
        }

        public string Message
        {
            get { return _message; }
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public int LabelIndex
        {
            get { return _labelIndex; }
        }

        public int CellIndex
        {
            get { return _cellIndex; }
        }

        public DataLabelCell DataLabelCell
        {
            get { return _dataLabelCell; }
        }

        /// <summary>
        /// Takes the context as given, without checking it against which indexes were set.
        /// </summary>
        public ValidationError(ValidationContext validationContext, string fileName, int labelIndex, int cellIndex, DataLabelCell dataLabelCell, string message)
        {
            _validationContext = validationContext;
            _fileName = fileName;
            _labelIndex = labelIndex;
            _cellIndex = cellIndex;
            _dataLabelCell = dataLabelCell;
            _message = message;
        }

        public ValidationError(string fileName, string message)
        {
            _validationContext = ValidationContext.File;
            _fileName = fileName;
            _message = message;
        }

        public ValidationError(string fileName, int labelIndex, string message)
        {
            _validationContext = ValidationContext.Label;
            _fileName = fileName;
            _labelIndex = labelIndex;
            _message = message;
        }

        public ValidationError(string fileName, int labelIndex, int cellIndex, DataLabelCell dataLabelCell, string message)
        {
            _validationContext = ValidationContext.Cell;
            _fileName = fileName;
            _labelIndex = labelIndex;
            _cellIndex = cellIndex;
            _dataLabelCell = dataLabelCell;
            _message = message;
        }

    }
}
