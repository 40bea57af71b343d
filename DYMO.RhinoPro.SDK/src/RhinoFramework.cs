/*
 * Front-end object that ties the label model to the print system. Construction enumerates printers
 * and fails if there are none, then selects the first one as current and loads the default symbol
 * set. It also creates the label, library and communication helpers. A label must then be created
 * or loaded before members that read LabelTemplate are used. Print hands a nested IPrintEvents
 * handler to a job on the current printer; the handler sizes the page, renders one data row per
 * page from an enumerator over the selected rows and copies, and stores any exception, which Print
 * rethrows after the job call returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;

using DYMO.Common;
using DYMOPrintingSupportLib;
using DYMO.RhinoPro.SDK.CommLibrary;

namespace DYMO.RhinoPro.SDK
{	
	/// <summary>
	/// Contains general functions to create and edit label documents
	/// </summary>
	public class RhinoFramework
	{
		#region Fields

		/// <summary>
		/// Holds the current template and its data; LabelTemplate, LabelData, NewLabel and the file
		/// methods all forward to it.
		/// </summary>
		LabelManager       _labelManager;
        private IPrinters  _printers;
		/// <summary>
		/// The as cast in the constructor yields null when the first printer is not an
		/// ITapePrinter; UpdateTapeWidth checks for that case before using it.
		/// </summary>
		private ITapePrinter _currentPrinter;
		SymbolManager      _symbolManager;
		LibraryManager		_libraryManager;
		readonly ICommunicationLibraryAdapter _commLibraryAdapter;
		
		#endregion
		
		#region Properties	
		public LabelManager LabelManager
		{
			get { return _labelManager; }
		}

        public IPrinters Printers
        {
            get { return _printers; }
        }

        public string CurrentPrinterName
        {
            get { return _currentPrinter.Name; }
            set 
            {
                // An unknown name or a printer that is not a tape printer leaves the current
                // printer unchanged, with no error.
                IPrinter printer = _printers.GetPrinterByName(value);
                if (printer == null)
                    return;

                if (! (printer is ITapePrinter))
                    return;

                _currentPrinter = printer as ITapePrinter;
                // After switching printers, the template's tape width is reconciled with the tapes
                // the new printer offers.
                UpdateTapeWidth();
            }
        }
		
		public SymbolManager SymbolManager
		{			
			get { return _symbolManager; }
		}

		public LibraryManager LibraryManager
		{
			get { return _libraryManager; }
		}

		public ICommunicationLibraryAdapter CommLibraryAdapter
		{
			get { return _commLibraryAdapter; }
		}

        private void UpdateTapeWidth()
        {
            if (CurrentPrinter == null ||
                LabelTemplate == null)
                return;
            
            // When the new printer has no tape matching the template's width, the width falls back
            // to the last tape in that printer's list, index Count - 1.
            if (CurrentPrinter.Tapes.GetTapeByWidth(LabelTemplate.TapeWidth) == null)
                LabelTemplate.TapeWidth = CurrentPrinter.Tapes.get_Tape(CurrentPrinter.Tapes.Count - 1).TapeWidth;
        }

        public ITapePrinter CurrentPrinter
        {
            get { return _currentPrinter; }
        }
		#endregion
		
		/// <summary>
		/// Constructs framework object
		/// </summary>
		public RhinoFramework()
		{			
			// No label exists yet at this point, so TapeMetrics, Print and UpdateTapeWidth's
			// checks depend on NewLabel or LoadLabelFile being called first.
			_labelManager = new LabelManager();

            DymoPrintingSupportClass printingSupport = new DymoPrintingSupportClass();
            _printers = printingSupport.GetPrinters(4);
            // With no printers found, construction aborts and no framework object is produced.
            if (_printers.Count == 0)
                throw new NoPrintersException("");

            _currentPrinter = _printers.get_Printer(0) as ITapePrinter;
										  
			_symbolManager = new SymbolManager();
			// The default symbols come from an embedded byte resource wrapped in a MemoryStream.
			_symbolManager.LoadFromStream(new MemoryStream(DYMO.RhinoPro.SDK.Resource.DefaultSymbols));

			_libraryManager = new LibraryManager();

			_commLibraryAdapter = new CommunicationLibraryAdapter();
        }

		/// <summary>
		/// Constructs framework object
		/// </summary>
		/// <param name="labelType">Type of label to create</param>
		public void NewLabel(Type labelType)
		{
			// Unlike LoadLabelFile, this does not call UpdateTapeWidth, so the new label keeps
			// whatever tape width its type starts with.
			_labelManager.CreateNewLabel(labelType);
		}
		
		public LabelTemplate LabelTemplate
		{
			get { return _labelManager.LabelTemplate; }		
		}

		public LabelData LabelData
		{
			get { return _labelManager.LabelData; }	
		}

		public TapeMetrics TapeMetrics
		{
            // A new TapeMetrics is built on every read, so it always reflects the current printer
            // and the template's present width and alignment.
            get { return new TapeMetrics(_currentPrinter, LabelTemplate.TapeWidth, LabelTemplate.Alignment); }
		}

        public class PrintParams
        {
            public uint    Copies = 1;
            public string  FileName = "";
            public bool    Collated;
            /// <summary>
            /// Inclusive pairs of zero-based data row indices; null selects every row. Overlapping
            /// pairs do not print a row twice.
            /// </summary>
            public List<Pair<int>> PrintRange;
        }

		public void Print(PrintParams printParams, string jobName)
		{
            // With no selectable rows, no job is created and no error is raised.
            if (! HasPagesToPrint(printParams))
                return;

            // A new handler per call holds the page and copy counters, so each Print starts from
            // the first selected row and copy zero.
            PrintEventsImpl printEventsHandler = new PrintEventsImpl(this, printParams);

            IPrintJob job = _currentPrinter.CreateJob();
            job.DocName = jobName;
            job.PrintToFile(printEventsHandler, printParams.FileName);

            // The callbacks catch their own exceptions and store them, so failures surface here
            // only after PrintToFile returns.
            if (printEventsHandler.PrintingException != null)
                throw printEventsHandler.PrintingException;          
		}

        private class PrintEventsImpl : IPrintEvents
        {
            private RhinoFramework _framework;
            private PrintParams    _params;
            private LabelTemplate.RenderParams _labelRenderParams;
            private int            _currentCopy ;
            /// <summary>
            /// Starts at 1 and is passed as PageNo; GeneralLabel uses PageNo 1 to choose its
            /// trailer spacer length.
            /// </summary>
            private int            _pageNo = 1;
            private ITape          _tape;
            private DeviceFont     _deviceFont;
            private IEnumerator<int> _pageRangeEnumerator;            
            private Exception _printingException;

            public Exception PrintingException
            {
                get { return _printingException; }
            }

            /// <summary>
            /// Yields selected row indices in ascending order, each at most once. For example, with
            /// 5 rows and ranges (2,4) and (3,6), it yields 2, 3, 4.
            /// </summary>
            private IEnumerable<int> _printRange
            {
                get
                {
                    int i = 0;
                    while (i < _framework.LabelData.RowsCount)
                    {
                        if (_params.PrintRange == null)
                        {
                            yield return i;
                        }
                        else
                        {
                            foreach (Pair<int> range in _params.PrintRange)
                            {
                                if (i >= range.First && i <= range.Second)
                                {
                                    yield return i;
                                    // Stops at the first matching range so a row covered by
                                    // overlapping ranges is yielded only once.
                                    break;
                                }                                    
                            }
                        }

                        ++i;
                    }
                }
            }

            public PrintEventsImpl(RhinoFramework framework, PrintParams printParams)
            {
                _framework = framework;
                _params = printParams;
                _labelRenderParams = new LabelTemplate.RenderParams();
                _tape = _framework.CurrentPrinter.Tapes.GetTapeByWidth(_framework.LabelTemplate.TapeWidth);
                                
                _pageRangeEnumerator = _printRange.GetEnumerator();
                // Moves to the first selected row so Current is valid before OnSetupDevMode or
                // OnRender runs; Print has already confirmed such a row exists.
                _pageRangeEnumerator.MoveNext();

                // The shrink-to-fit device font is computed once for the whole job from row 0's
                // layout settings and reused on every page; otherwise it stays null.
                if (_framework.LabelManager.IsDeviceMode && _framework.LabelTemplate.ShrinkToFit)
                {
                    using (Graphics layoutG = _framework.GetLayoutGraphics())
                    {
                        LabelTemplate.RenderParams p = _framework.GetLabelRenderParams(layoutG, layoutG, 0, true, false, null, false);
                        _deviceFont = _framework.LabelTemplate.CalcDeviceFontForDeviceShrinkToFitMode(_framework.LabelData, p);
                    }
                }
            }

            /// <summary>
            /// Overwrites the one shared RenderParams object with the current row and page number
            /// before each use.
            /// </summary>
            private void SetLabelRenderParams(Graphics g)
            {
                _labelRenderParams.G                   = g;
                _labelRenderParams.LayoutG             = g;
                _labelRenderParams.TapeMetrics         = _framework.TapeMetrics;
                _labelRenderParams.DataRow             = _framework.LabelData[_pageRangeEnumerator.Current];
                _labelRenderParams.DataRowIndex        = _pageRangeEnumerator.Current;
                _labelRenderParams.IsDeviceMode        = _framework.LabelManager.IsDeviceMode;
                _labelRenderParams.IsPrinting          = true;
                _labelRenderParams.PageNo              = _pageNo;
                _labelRenderParams.SymbolManager       = _framework.SymbolManager;
                _labelRenderParams.CommLibrary         = _framework.CommLibraryAdapter;
                _labelRenderParams.DeviceFont          = _deviceFont;
                _labelRenderParams.IsAutoCutSupported  = _framework.CurrentPrinter.IsAutoCutSupported;
            }

            #region IPrintEvents Members
            public void OnRender(long DC, out bool DoMorePages)
            {
                bool moveNextResult = true;
                try
                {
                    using (Graphics g = System.Drawing.Graphics.FromHdc((IntPtr) DC))
                    {
                        g.PageUnit = GraphicsUnit.Pixel;

                        DataRow dataRow = _framework.LabelData[_pageRangeEnumerator.Current];
                        // Cell contents must be set from the row before rendering, otherwise the
                        // template would draw the previous page's values.
                        _framework.LabelTemplate.SetCellsData(dataRow);
                        SetLabelRenderParams(g);                        

                        _framework.LabelTemplate.Render(_labelRenderParams);

                        // When Collated is set, each row repeats Copies times before advancing.
                        // Rows 0 and 1 with 2 copies render 0, 0, 1, 1.
                        if (_params.Collated)
                        {
                            _currentCopy++;
                            if (_currentCopy >= _params.Copies)
                            {
                                moveNextResult = _pageRangeEnumerator.MoveNext();
                                _currentCopy = 0;
                            }
                        }
                        else
                        {
                            // Otherwise the range is walked once per copy, restarting the
                            // enumerator after each pass. Rows 0 and 1 with 2 copies render 0, 1,
                            // 0, 1; the last pass bumps _currentCopy to 2 and ends the job.
                            moveNextResult = _pageRangeEnumerator.MoveNext();
                            if (! moveNextResult)
                            {
                                ++_currentCopy;
                                _pageRangeEnumerator.Dispose();
                                _pageRangeEnumerator = _printRange.GetEnumerator();
                                moveNextResult = _pageRangeEnumerator.MoveNext();
                            }
                        }

                        // With Copies of 0, the first page is still rendered and then printing
                        // stops.
                        DoMorePages = moveNextResult && (_currentCopy < _params.Copies);

                        _pageNo++;
                    }

                
                }
                catch (Exception exception)
                {
                    // Any rendering failure ends the job and is kept for Print to rethrow.
                    DoMorePages = false;                    
                    _printingException = exception;
                }			
            }

            public void OnSetupDevMode(long DC, IPrintJob Job, out bool Cancel)
            {
                Cancel = false;
                
                try
                {
                    using (Graphics g = System.Drawing.Graphics.FromHdc((IntPtr) DC))                
                    {
                        {
                            g.PageUnit = GraphicsUnit.Pixel;

                            // Uses the first selected row, since the constructor already advanced
                            // the enumerator once.
                            SetLabelRenderParams(g);

                            float length = _framework.LabelTemplate.GetLabelLength(_labelRenderParams);
                            float maxPrintableLength = Tools.ToTwips(31000, g.DpiY);
                            // A label longer than Tools.ToTwips(31000, DpiY) cancels the job
                            // through the catch below, and Print then rethrows the RhinoException.
                            if (length > maxPrintableLength)
                            {
                                throw new RhinoException(Resource.LabelLengthTooBigForPrinting);
                            }

                            // The PrintQuality option carries orientation here: 1 for vertical
                            // labels, 2 for horizontal.
                            if (_framework.LabelTemplate.IsVertical)
                            {
                                Job.SetOption(PrintOption.PrintQuality, 1);	// landscape
                            }
                            else
                            {
                                Job.SetOption(PrintOption.PrintQuality, 2); // portrait
                            }

                            // Paper length comes from the tape's conversion of label length plus
                            // leader and trailer; 2880 divided by the vertical DPI is then added
                            // as a uint.
                            uint paperLength = _tape.GetDevModePaperLength(_framework.LabelTemplate.Alignment, (uint)(_framework.LabelTemplate.GetLabelLength(_labelRenderParams) + _labelRenderParams.TapeMetrics.Leader + _labelRenderParams.TapeMetrics.Trailer)) + (uint)(2880/g.DpiY);
                            Job.SetCustomPaper(0, paperLength);
                            
                            Job.SetOption(PrintOption.LabelAlign, (int) _framework.LabelTemplate.Alignment);
                            Job.SetOption(PrintOption.Cut, (int) _framework.LabelTemplate.CutMode);  
                            Job.SetOption(PrintOption.TapeSize, (int) _framework.LabelTemplate.TapeWidth);
                            Job.SetOption(PrintOption.HalfCut, 0); // Always false - user can't set it from RhinoSDK
                        }
                    }
                }
                catch (Exception exception)
                {
                    Cancel = true;
                    _printingException = exception;
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses the same inclusive range test as _printRange, so Print proceeds only when that
        /// enumerator will yield at least one row.
        /// </summary>
        private bool HasPagesToPrint(PrintParams printParams)
        {
            int count = this.LabelData.RowsCount;
            if (printParams.PrintRange == null)
            {
                return count > 0;
            }
            
            for (int i = 0; i < count; ++i)
            {
                foreach (Pair<int> range in printParams.PrintRange)
                {
                    if (i >= range.First && i <= range.Second)
                        return true;
                }
            }

            return false;
        }
			
		/// <summary>
		/// Saves current label in the specified file
		/// </summary>
		/// <param name="path">Path of file where to store current label</param>
		public void SaveLabelFile(string path)
		{
			_labelManager.SaveToFile(path);
		}
		
		/// <summary>
		/// Loads label from file.
		/// </summary>
		/// <param name="path">Path to file to load.</param>
		public void LoadLabelFile(string path)
		{
			_labelManager.LoadFromFile(path);

            // The loaded file may name a tape width that the current printer lacks, so it is
            // reconciled right after loading.
            this.UpdateTapeWidth();
		}

		/// <summary>
		/// Converts label from one to another type.
		/// </summary>
		/// <remarks>
		/// Converts ShippingLabel2Cell to ShippingLabel1Cell and vice versa.
		/// In both cases - sets Left cell contents based on data in Left label's cell.
		/// In the former case set contents of Right cell based on contents of both Left and Right cells of Two Cell label.
		/// In the latter case - sets Right cell contents based on data in Right cell of Two Cell label.
        /// Converts FolderTabLabel2Cell to FolderTabLabel3Cell and vice versa.
		/// </remarks>
		public void ConvertLabel(Type newLabelType)
		{
            this.LabelManager.ConvertLabel(newLabelType);
		}

		/// <summary>
		/// Creates a device context of the current printer
		/// </summary>
		/// <returns>Device context (graphics) of the current printer</returns>
		public Graphics GetLayoutGraphics()
		{
			try
			{                                
				// The caller owns the returned Graphics and must dispose it, as the print handler
				// does with its using block. Any failure is wrapped in FatalRhinoException.
				Graphics g = System.Drawing.Graphics.FromHdc((IntPtr) CurrentPrinter.LayoutDC.DC);
				g.PageUnit = GraphicsUnit.Pixel;
				return g;
			}
			catch (Exception exception)
			{
				throw new FatalRhinoException(Resource.Error_UnableToCreatePrinterDC, exception);
			}
		}

		/// <summary>
		/// Builds fresh render settings for drawing outside the print job. A dataRowIndex of -1
		/// leaves DataRow unset.
		/// </summary>
		public LabelTemplate.RenderParams GetLabelRenderParams(Graphics g, Graphics layoutG, int dataRowIndex,
			bool isPrinting, bool useDeviceMetrics, List<LabelCell> selectedCells, bool calculateDeviceFont)
		{
			LabelTemplate.RenderParams labelRenderParams = new LabelTemplate.RenderParams();            
            
            labelRenderParams.G                        = g;
            labelRenderParams.LayoutG                  = layoutG;
            labelRenderParams.TapeMetrics              = TapeMetrics;
            labelRenderParams.IsDeviceMode             = LabelManager.IsDeviceMode;
            // Any exception from the row lookup is caught and ignored, leaving DataRow and
            // DataRowIndex at their defaults.
            try
            {
                if (LabelData != null && dataRowIndex != -1)
                {
                    labelRenderParams.DataRow = LabelData[dataRowIndex];
                    labelRenderParams.DataRowIndex = dataRowIndex;
                }
            }
            catch
            {               
            }

            labelRenderParams.SymbolManager            = SymbolManager;
            labelRenderParams.CommLibrary              = CommLibraryAdapter;
            // DeviceMetrics is built for every call, even when useDeviceMetrics is false.
            labelRenderParams.DeviceMetrics            = new DeviceMetrics(CurrentPrinter, CommLibraryAdapter, LabelTemplate);
            labelRenderParams.IsPrinting			   = isPrinting;
			labelRenderParams.SelectedCells			   = selectedCells;
			labelRenderParams.UseDeviceMetrics         = useDeviceMetrics;


            // The device font is calculated only when requested and the label is in device mode
            // with ShrinkToFit; otherwise DeviceFont is left unset.
            if (calculateDeviceFont && LabelManager.IsDeviceMode && LabelTemplate.ShrinkToFit)
            {
                labelRenderParams.DeviceFont = LabelTemplate
                    .CalcDeviceFontForDeviceShrinkToFitMode(LabelData, labelRenderParams);
            }

            labelRenderParams.IsAutoCutSupported       = this.CurrentPrinter.IsAutoCutSupported;      

            return labelRenderParams;
		}
	}
}
