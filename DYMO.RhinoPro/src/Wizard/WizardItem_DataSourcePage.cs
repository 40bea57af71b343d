/*
 * Lets the user choose where label data comes from: a data file picked in a file dialog, or a
 * serial sequence built in SerializationForm. Two radio buttons decide what the single action
 * button does. The click handler keeps one source at a time, clearing the other, and shows the
 * file name or the sequence count in the status label. GetPageProperties reports whichever source
 * is set, and ValidateProperties rechecks the file before use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DYMO.Common;
using DYMO.Controls;
using DYMO.RhinoPro.SDK;

namespace DYMO.RhinoPro.Wizard
{
    public partial class WizardItem_DataSourcePage : UserControl, IWizardPage
    {
        /// <summary>
        /// SetPageProperties replaces this reference, and GetPageProperties then clears and refills
        /// whatever dictionary it holds, including one passed in by the caller.
        /// </summary>
        private TDictionary _values = new TDictionary();
        private string _dataFilename = string.Empty;
        private List<string> _serialSequence = new List<string>();
        private BarcodeType _serialBarcodeType;

        public WizardItem_DataSourcePage()
        {
            InitializeComponent();
            rbImportData.Checked = true;
            UpdateDataSourceButton();
        }

        #region IWizardPage Members

        public int HelpTopicID
        {
            get
            {
                return 1031;
            }
        }

        public TDictionary GetPageProperties()
        {
            _values.Clear();
            // Only one source is reported. A file takes precedence over a sequence, and with
            // neither set the dictionary comes back empty.
            if (_dataFilename != string.Empty)
            {
                _values.Add("ImportDataFile", _dataFilename);
            }
            else if (_serialSequence.Count > 0)
            {
                _values.Add("SerialSequence", _serialSequence);
                _values.Add("SerialSequenceBarcodeType", _serialBarcodeType);
            }
            return _values;
        }

        public void SetPageProperties(TDictionary values)
        {
            _values = values;
        }

        /// <summary>
        /// A file that has disappeared since it was picked is dropped silently, and the page still
        /// passes. A file that exists but cannot be opened exclusively throws instead of returning
        /// false. Without a file, the page always validates.
        /// </summary>
        public bool ValidateProperties()
        {
            if (_dataFilename != string.Empty)
            {
                if (System.IO.File.Exists(_dataFilename))
                {
                    if (IsFileLocked(_dataFilename))
                    {
                        throw new Exception(string.Format(Strings.sImportIOError, _dataFilename));
                    }
                }
                else
                {
                    _dataFilename = string.Empty;
                }
            }
            return true;
        }

        public void SerializeProperties()
        {
        }
        #endregion

        private string GetImportDataFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = Strings.sWizardDataSourcePage_DataFilesFilter;
            ofd.CheckFileExists = true;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Treats a file as locked when it cannot be opened for exclusive read-write access. Only
        /// IOException counts, so other exceptions from File.Open reach the caller. The stream is
        /// closed in finally so the probe itself leaves no handle open.
        /// </summary>
        private bool IsFileLocked(string filename)
        {
            System.IO.FileStream stream = null;
            try
            {
                stream = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            }
            catch (System.IO.IOException)
            {
                //the file is unavailable
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        private void UpdateDataSourceButton()
        {
            if (this.rbImportData.Checked)
                this.buttonImport.Text = Strings.sWizard_DataSourceButtonTextImport;
            if (this.rbSerialize.Checked)
                this.buttonImport.Text = Strings.sWizard_DataSourceButtonTextSerialize;
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            if (rbImportData.Checked)
            {
                // Cancelling the dialog leaves _dataFilename empty but keeps any earlier serial
                // sequence, so GetPageProperties then reports that sequence.
                _dataFilename = GetImportDataFile();
                if (_dataFilename != string.Empty)
                {
                    _serialSequence = new List<string>();
                    if (IsFileLocked(_dataFilename))
                    {
                        MessageBoxHelper.ShowError(string.Format(Strings.sImportIOError, _dataFilename));
                        _dataFilename = string.Empty;
                        DataSourceStatusLabel.Text = string.Format(Strings.sWizardDataSourcePage_NoData);
                    }
                    else
                    {
                        DataSourceStatusLabel.Text = _dataFilename;
                    }
                }
            }
            // A cancelled serialization dialog returns before any state changes. On OK the file
            // name is cleared, so the new sequence is what GetPageProperties reports.
            if (rbSerialize.Checked)
            {
                SerializationForm sForm = new SerializationForm();
                if (sForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                _serialSequence = sForm.Result;
                _serialBarcodeType = sForm.Barcode;
                DataSourceStatusLabel.Text = String.Format(Strings.sWizardDataSourcePage_status_message, _serialSequence.Count);
                _dataFilename = string.Empty;
            }
        }

        private void rbImportData_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // CheckedChanged fires for both radio buttons when the choice switches; ignoring the
            // one being unchecked updates the caption once per switch.
            if (rb.Checked == false)
                return;
            UpdateDataSourceButton();
        }

        private void rbSerialize_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == false)
                return;
            UpdateDataSourceButton();
        }
    }
}
