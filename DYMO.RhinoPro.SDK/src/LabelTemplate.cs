/*
 * Base for the label layouts: a list of content cells filled by subclasses, always walked between
 * a leader spacer and a trailer spacer. Rendering, length measurement and persistence all go
 * through AllCells, so they see one cell order. Each pass sets text hints, sets spacer lengths
 * from the RenderParams and loads the data row into the cells through the subclass's SetCellsData.
 * It then builds one LabelCell.RenderParams that all cells share. Saving writes label properties,
 * a deduplicated image list and the persistent cells, and loading reads them back in the same
 * order, matching cell entries by position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using DYMO.Common;
using System.Drawing.Drawing2D;

namespace DYMO.RhinoPro.SDK
{
    public abstract class LabelTemplate
    {
        private const string TapeWidthKey = "TapeWidth";
        private const string DefFontKey = "Font";
        private const string CellsKey = "CellsData";
        private const string ShrinkToFitKey = "ShrinkToFit";
        private const string DeviceFontKey = "DeviceFont";
        private const string CutModeKey = "CutMode";
        private const string BorderKey = "Border";
        private const string HasBarcodeHumanReadableKey = "HasBarcodeHumanReadable";
        private const string LabelImagesKey = "LabelImages";

        /// <summary>
        /// The list reference is readonly but its contents are not. Subclass constructors add their
        /// cells here, and subclass accessors then read them by index.
        /// </summary>
        public readonly List<LabelCell> Cells;
        public abstract void SetCellsData(DataRow dataRow);
        public abstract DataLabelCell[] GetLabelCellForDataCell(int dataCellIndex);
        public abstract int DataColumnCount { get; }

        private readonly LeaderSpacerCell _leaderSpacerCell;
        public LeaderSpacerCell LeaderSpacerCell { get { return _leaderSpacerCell; } }

        private readonly TrailerSpacerCell _trailerSpacerCell;
        public TrailerSpacerCell TrailerSpacerCell { get { return _trailerSpacerCell; } }

        /// <summary>
        /// Yields the leader first, then Cells in list order, then the trailer. Rendering offsets,
        /// length sums and the positional save and load of cells all depend on this order.
        /// </summary>
        public virtual IEnumerable<LabelCell> AllCells
        {
            get
            {
                yield return LeaderSpacerCell;
                foreach (LabelCell cell in Cells)
                    yield return cell;
                yield return TrailerSpacerCell;
            }
        }

        /// <summary>
        /// When printing, page 1 always gets 127. A later page gets 0 if the device lacks auto-cut
        /// or the cut mode is NoCut, and 127 otherwise. Previews get 0.
        /// </summary>
        public virtual float GetLeaderSpacerCellLength(RenderParams p)
        {
            if (!p.IsPrinting)
                return 0;

            if (p.PageNo > 1 && !p.IsAutoCutSupported)
                return 0;

            if (p.PageNo > 1 && CutMode == TapeCutMode.NoCut)
                return 0;

            return 127;
        }
        public virtual float GetTrailerSpacerCellLength(RenderParams p) { return 0; }
        public virtual bool GetLeaderSpacerCellPrintCutMarks(RenderParams p) { return true; }

        private LabelManager _labelManager;
        public virtual LabelManager LabelManager
        {
            get { return _labelManager; }
            set { _labelManager = value; }
        }

        private bool _shrinkToFit = true;
        private bool _hasBarcodeHumanReadable = true;

        public LabelTemplate()
        {
            _labelAlignment = LabelAlignment.Left;
            _tapeWidth = TapeWidth.mm19;
            _font = new Font("Arial", 20, FontStyle.Regular, GraphicsUnit.Point, 0);
            // MaxDeviceFontSize is virtual, so a subclass override runs here before the subclass
            // constructor body has executed.
            _deviceFont = new DeviceFont(DeviceFont.FontType.Arial, MaxDeviceFontSize, DeviceFont.FontStyle.Regular);
            _leaderSpacerCell = new LeaderSpacerCell();
            Cells = new List<LabelCell>();
            _trailerSpacerCell = new TrailerSpacerCell();
        }

        public bool ShrinkToFit
        {
            get { return _shrinkToFit; }
            set { _shrinkToFit = value; }
        }

        protected DeviceFont _deviceFont;
        public DeviceFont DeviceFont
        {
            get { return _deviceFont; }
            set
            {
                // A vertical label accepts only the sizes in _allowedSizesForVerticalFont. Any
                // other size throws, and the previous font is kept.
                if (!IsDeviceFontSizeSupported(value.Size))
                    throw new ArgumentException(Resource.InvalidDeviceFontSize);
                _deviceFont = value;
            }
        }

        private TapeCutMode _cutMode;
        public TapeCutMode CutMode
        {
            get { return _cutMode; }
            set { _cutMode = value; }
        }

        private bool _hasBorder;
        public virtual bool HasBorder
        {
            get { return _hasBorder; }
            set { _hasBorder = value; }
        }

        protected LabelAlignment _labelAlignment;
        public LabelAlignment Alignment
        {
            get { return _labelAlignment; }
        }

        protected TapeWidth _tapeWidth;
        public virtual TapeWidth TapeWidth
        {
            get { return _tapeWidth; }
            set { _tapeWidth = value; }
        }

        protected Font _font;
        public Font Font
        {
            get { return _font; }
            set
            {
                // A null assignment is ignored, and the current font is kept.
                if (value != null)
                    _font = value;
            }
        }

        public bool HasBarcodeHumanReadable
        {
            get { return _hasBarcodeHumanReadable; }
            set { _hasBarcodeHumanReadable = value; }
        }

        public virtual bool IsVertical
        {
            get { return false; }
        }

        public virtual bool IsReadOnlyCell(int row, int col)
        {
            return false;
        }

        /// <summary>
        /// As side effects, this sets the spacer lengths and the cells' data from p.DataRow. It
        /// then sums GetCellLength over AllCells, spacers included: a 127 leader, two 1000 cells
        /// and a 0 trailer give 2127.
        /// </summary>
        public virtual float GetLabelLength(RenderParams p)
        {
            SetupGraphics(p);
            SetupSpacerCells(p);
            float ret = 0;
            LabelCell.RenderParams lp = CreateCellRenderParams(p);
            SetCellsData(p.DataRow);
            foreach (LabelCell cell in AllCells)
                ret += cell.GetCellLength(lp);
            return ret;
        }

        public virtual string GetCellName(int dataCellIndex)
        {
            return " ";
        }

        /// <summary>
        /// In device mode with ShrinkToFit on, returns the device font every row fits in, starting
        /// from the largest allowed size. In any other mode it returns DeviceFont unchanged.
        /// </summary>
        public DeviceFont CalcDeviceFontForDeviceShrinkToFitMode(LabelData labelData, RenderParams p)
        {
            DeviceFont devFont = this.DeviceFont;

            if (!p.IsDeviceMode || (!ShrinkToFit))
                return devFont;

            // The search starts from BIG, or from MaxDeviceFontSize when BIG is not allowed,
            // rather than from the template's current font size.
            if (IsDeviceFontSizeSupported(DeviceFont.FontSize.BIG))
                devFont = new DeviceFont(devFont, DeviceFont.FontSize.BIG);
            else
                devFont = new DeviceFont(devFont, this.MaxDeviceFontSize);

            SetupGraphics(p);
            LabelCell.RenderParams cellRenderParams = this.CreateCellRenderParams(p);
            // Each row is loaded into the cells and every data cell is laid out. Whenever a layout
            // ended with a font that compares smaller than the candidate, that font becomes the
            // candidate, so all rows end up sharing the smallest size any of them needed. An empty
            // table returns the starting font, and the cells keep the last row's data afterward.
            for (int i = 0; i < labelData.DataTable.Rows.Count; ++i)
            {
                SetCellsData(labelData.DataTable.Rows[i]);
                foreach (LabelCell cell in AllCells)
                {
                    if (cell is DataLabelCell)
                    {
                        DataLabelCellLayoutManager layoutMan = new DataLabelCellLayoutManager(cell as DataLabelCell, cellRenderParams);
                        layoutMan.DoLayout();
                        if (devFont.Size > layoutMan.TextInfo.RealRenderParams.DeviceFont.Size)
                            devFont = layoutMan.TextInfo.RealRenderParams.DeviceFont;
                    }
                }
            }
            return devFont;
        }

        public virtual void Render(RenderParams p)
        {
            SetupGraphics(p);
            RenderBorders(p);
            RenderCells(p);
        }
        protected void RenderCells(RenderParams p)
        {
            SetupSpacerCells(p);

            // Carries the fraction lost when each cell's offset is rounded into the next offset,
            // so positions do not drift. For cells of 10.4 px the shifts are 10 (carry 0.4), then
            // 11 (10.8, carry -0.2), then 10 (10.2, carry 0.2). That totals 31 against an exact
            // 31.2.
            float offsetPxErr = 0f;
            // The translations below build up on p.G. This copy is restored in finally, so the
            // caller gets its transform back even if a cell throws.
            Matrix transormBackup = p.G.Transform.Clone();
            try
            {
                SetCellsData(p.DataRow);
                LabelCell.RenderParams celLp = CreateCellRenderParams(p);
                foreach (LabelCell cell in AllCells)
                {
                    // celLp is shared by all cells, so IsSelected is reassigned for each cell
                    // whenever a selection list is given.
                    if (p.SelectedCells != null)
                        celLp.IsSelected = p.SelectedCells.IndexOf(cell) >= 0;

                    cell.Render(celLp);
                    float fOffsetPx;
                    // Vertical labels advance along Y using DpiY, and horizontal labels advance
                    // along X using DpiX.
                    if (IsVertical)
                        fOffsetPx = Tools.ToPixels(cell.GetCellLength(celLp), p.G.DpiY);
                    else
                        fOffsetPx = Tools.ToPixels(cell.GetCellLength(celLp), p.G.DpiX);
                    int iOffsetPx = (int)Math.Round(fOffsetPx + offsetPxErr);
                    if (IsVertical)
                        p.G.TranslateTransform(0, iOffsetPx);
                    else
                        p.G.TranslateTransform(iOffsetPx, 0);

                    offsetPxErr = fOffsetPx + offsetPxErr - iOffsetPx;
                }
            }
            finally
            {
                p.G.Transform = transormBackup;
            }
        }

        /// <summary>
        /// This must run before any length is measured or any cell is rendered, because the spacer
        /// lengths depend on the page, printing and cut settings in p.
        /// </summary>
        private void SetupSpacerCells(RenderParams p)
        {
            LeaderSpacerCell.FixedLength = GetLeaderSpacerCellLength(p);
            TrailerSpacerCell.FixedLength = GetTrailerSpacerCellLength(p);
            LeaderSpacerCell.PrintCutMarks = GetLeaderSpacerCellPrintCutMarks(p);
        }

        protected virtual void RenderBorders(RenderParams p)
        {
            // ShouldRenderBorders returns false, so this method returns at once unless a subclass
            // overrides it.
            if (!ShouldRenderBorders(p))
                return;

            using (var pen = new Pen(Color.Black))
            {
                pen.Alignment = PenAlignment.Inset;
                // Draws the outline from the origin, with the printable width across the tape and
                // the label length along it. Calling GetLabelLength here also resets the spacer
                // lengths and the cell data.
                if (IsVertical)
                    p.G.DrawRectangle(pen, 0, 0, Tools.ToPixels(p.TapeMetrics.PrintableWidth, p.G.DpiX), Tools.ToPixels(GetLabelLength(p), p.G.DpiY));
                else
                    p.G.DrawRectangle(pen, 0, 0, Tools.ToPixels(GetLabelLength(p), p.G.DpiY), Tools.ToPixels(p.TapeMetrics.PrintableWidth, p.G.DpiX));
            }
        }

        protected bool ShouldRenderBorders(RenderParams p)
        {
            return false;
        }

        protected void SetupGraphics(RenderParams p)
        {
            // Either Graphics may be null, and a null one is skipped.
            if (p.G != null)
                p.G.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            if (p.LayoutG != null)
                p.LayoutG.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        }

        public LabelCell.RenderParams CreateCellRenderParams(RenderParams p)
        {
            LabelCell.RenderParams celLp = new LabelCell.RenderParams();
            SetCellRenderParams(celLp, p);
            return celLp;
        }

        protected void SetCellRenderParams(LabelCell.RenderParams cellRenderParams, RenderParams p)
        {
            cellRenderParams.G = p.G;
            cellRenderParams.LayoutG = p.LayoutG;
            cellRenderParams.TapeMetrics = p.TapeMetrics;
            cellRenderParams.Font = Font;
            cellRenderParams.IsDeviceMode = p.IsDeviceMode;
            // A font supplied in p overrides the template's font and turns shrink-to-fit off, so
            // cells use that font as given. With no font in p, the template's DeviceFont and
            // ShrinkToFit apply.
            cellRenderParams.DeviceFont = p.DeviceFont != null ? p.DeviceFont : this.DeviceFont;
            cellRenderParams.ShrinkToFit = p.DeviceFont == null && ShrinkToFit;
            cellRenderParams.IsVertical = IsVertical;
            cellRenderParams.HasBox = HasBorder;
            cellRenderParams.IsPrinting = p.IsPrinting;
            cellRenderParams.SymbolManager = p.SymbolManager;
            cellRenderParams.UseDeviceMetrics = p.UseDeviceMetrics;
            cellRenderParams.CommLibrary = p.CommLibrary;
            cellRenderParams.DeviceMetrics = p.DeviceMetrics;
            cellRenderParams.HasBarcodeHumanReadable = HasBarcodeHumanReadable;
            cellRenderParams.TapeWidth = TapeWidth;
        }

        #region persistence

        /// <summary>
        /// Images are gathered once and written under LabelImagesKey before the cells, and the same
        /// list is passed to each cell's SaveToDict. LoadFromDict rebuilds a list from that array
        /// in the same order.
        /// </summary>
        public void SaveToDict(TDictionary dict)
        {
            SaveLabelPropertiesToDict(dict);

            List<LabelCell.ImageInfo> labelImages = GetLabelImages();
            TArray array = new TArray();
            SaveLabelImagesToArray(labelImages, array);
            dict.Add(LabelImagesKey, array);

            array = new TArray();
            SaveCellsToArray(array, labelImages);
            dict.Add(CellsKey, array);
        }

        private void SaveLabelImagesToArray(List<LabelCell.ImageInfo> labelImages, TArray a)
        {
            // GetLabelImages already excludes null images, so the written array matches the list
            // entry for entry.
            foreach (LabelCell.ImageInfo imageInfo in labelImages)
            {
                if (imageInfo.Image != null)
                    a.Add(XmlUtils.ImageToDict(imageInfo.Image));
            }
        }

        private void LoadLabelImagesFromArray(List<LabelCell.ImageInfo> labelImages, TArray a)
        {
            if (a == null)
                return;
            // Entries are read in stored order, so list positions match those written at save
            // time.
            foreach (TDictionary dict in a)
                labelImages.Add(new LabelCell.ImageInfo(XmlUtils.DictToImage(dict)));
        }

        /// <summary>
        /// Walks AllCells and keeps each non-null image once, in first-seen order, using
        /// ImageInfo's equality for the duplicate check.
        /// </summary>
        private List<LabelCell.ImageInfo> GetLabelImages()
        {
            List<LabelCell.ImageInfo> ret = new List<LabelCell.ImageInfo>();
            foreach (LabelCell cell in AllCells)
            {
                foreach (LabelCell.ImageInfo imageInfo in cell.GetImageInfos())
                {
                    if (imageInfo.Image != null && !ret.Contains(imageInfo))
                        ret.Add(imageInfo);
                }
            }
            return ret;
        }

        protected void SaveCellsToArray(TArray a, List<LabelCell.ImageInfo> labelImages)
        {
            TDictionary cellData;
            // Only persistent cells are written, in AllCells order. LoadCellsFromArray relies on
            // exactly this order and filter.
            foreach (LabelCell cell in AllCells)
            {
                if (cell.IsPersistent)
                {
                    cellData = new TDictionary();
                    cell.SaveToDict(cellData, labelImages);
                    a.Add(cellData);
                }
            }
        }
        protected virtual void SaveLabelPropertiesToDict(TDictionary dict)
        {
            dict.Add(TapeWidthKey, Tools.EnumToString(_tapeWidth));
            dict.Add(DefFontKey, XmlUtils.FontToDictionary(_font));
            dict.Add(ShrinkToFitKey, ShrinkToFit);
            dict.Add(CutModeKey, Tools.EnumToString(CutMode));
            dict.Add(BorderKey, HasBorder);
            dict.Add(HasBarcodeHumanReadableKey, HasBarcodeHumanReadable);

            TDictionary d = new TDictionary();
            this.DeviceFont.SaveToDict(d);
            dict.Add(DeviceFontKey, d);
        }

        public void LoadFromDict(TDictionary dict)
        {
            LoadLabelPropertiesFromDict(dict);

            List<LabelCell.ImageInfo> labelImages = new List<LabelCell.ImageInfo>();

            // The image array is optional, and a missing key leaves the list empty. The cells
            // entry is read without a key check.
            if (dict.ContainsKey(LabelImagesKey))
                LoadLabelImagesFromArray(labelImages, dict[LabelImagesKey] as TArray);
            LoadCellsFromArray(dict[CellsKey] as TArray, labelImages);
        }

        protected virtual void LoadCellsFromArray(TArray a, List<LabelCell.ImageInfo> labelImages)
        {
            // i counts only persistent cells, so entry i belongs to this template's i-th
            // persistent cell. A template with a different cell set or IsPersistent pattern would
            // pair entries with the wrong cells.
            int i = 0;
            foreach (LabelCell cell in AllCells)
            {
                if (cell.IsPersistent)
                {
                    cell.LoadFromDict(a[i] as TDictionary, labelImages);
                    i++;
                }
            }
        }

        protected virtual void LoadLabelPropertiesFromDict(TDictionary dict)
        {
            // Tape width and font are written straight to the fields, which bypasses the virtual
            // TapeWidth setter and the Font null check. DeviceFont goes through its setter, so an
            // unsupported stored size throws.
            _tapeWidth = Tools.StringToEnum<TapeWidth>(dict[TapeWidthKey].ToString());
            _font = XmlUtils.DictionaryToFont(dict[DefFontKey] as TDictionary);
            ShrinkToFit = dict.AsBool(ShrinkToFitKey);
            CutMode = Tools.StringToEnum<TapeCutMode>(dict[CutModeKey].ToString());
            HasBorder = dict.AsBool(BorderKey);
            HasBarcodeHumanReadable = dict.AsBool(HasBarcodeHumanReadableKey);
            DeviceFont = new DeviceFont(dict[DeviceFontKey] as TDictionary);

        }
        #endregion

        private static List<DeviceFont.FontSize> _allowedSizesForVerticalFont;
        /// <summary>
        /// Builds the list of the four device font sizes a vertical label may use, once for the
        /// type.
        /// </summary>
        static LabelTemplate()
        {
            _allowedSizesForVerticalFont = new List<DeviceFont.FontSize>(new DeviceFont.FontSize[]{
                DeviceFont.FontSize.XXS, DeviceFont.FontSize.XS, DeviceFont.FontSize.S, DeviceFont.FontSize.M
            });
        }

        public virtual bool IsDeviceFontSizeSupported(DeviceFont.FontSize size)
        {
            if (!IsVertical)
                return true;

            // Vertical labels allow only XXS, XS, S and M, while horizontal labels accept any
            // size.
            return _allowedSizesForVerticalFont.IndexOf(size) >= 0;
        }

        public virtual DeviceFont.FontSize MaxDeviceFontSize
        {
            // M is the largest entry in the vertical list, so the default font passes
            // IsDeviceFontSizeSupported.
            get { return IsVertical ? DeviceFont.FontSize.M : DeviceFont.FontSize.XXL; }
        }

        public virtual bool PreserveRowsOnRearrangment { get { return false; } }

        /// <summary>
        /// Returns true if any cell in AllCells reports graphics, spacer cells included.
        /// </summary>
        public bool HasGraphics()
        {
            foreach (LabelCell cell in AllCells)
                if (cell.HasGraphics)
                    return true;

            return false;
        }

        public virtual void LoadFromDictPostProcessing(TDictionary dict)
        {
        }



        #region helper classes
        public class RenderParams : ICloneable
        {
            public Graphics G;
            public Graphics LayoutG;
            public TapeMetrics TapeMetrics;
            public bool IsDeviceMode;
            public DataRow DataRow;
            public int DataRowIndex;
            public bool IsPrinting;
            public int PageNo;
            public SymbolManager SymbolManager;
            public bool UseDeviceMetrics;
            public DYMO.RhinoPro.SDK.CommLibrary.ICommunicationLibraryAdapter CommLibrary;
            public DeviceMetrics DeviceMetrics;
            public List<LabelCell> SelectedCells;
            public DeviceFont DeviceFont;
            public bool IsAutoCutSupported;

            /// <summary>
            /// Makes a shallow copy: Graphics, DataRow, SelectedCells and the other references are
            /// shared with the original. TapeMetrics gets a new instance, so the clone's metrics
            /// can change without affecting the original.
            /// </summary>
            public object Clone()
            {
                RenderParams clone = MemberwiseClone() as RenderParams;
                if (TapeMetrics != null)
                    clone.TapeMetrics = new TapeMetrics(TapeMetrics.Leader, TapeMetrics.Trailer, TapeMetrics.Width, TapeMetrics.PrintableWidth);
                return clone;
            }
        }
        #endregion
    }
}
