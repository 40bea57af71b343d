using System;
using System.Data;
using System.Collections.Generic;

using DYMO.Common;

namespace DYMO.RhinoPro.SDK
{
    /// <summary>
    /// Modules legends are long legends which are formatted into the working units. 
    /// Working units are fixed minimal length labels which could be assemblied 
    /// (one or more working units per legend string) to legend string.
    /// 
    /// Modules legend always "bend" the data. 
    /// Each data value is "wrapped" into the legend of one or more working units.
    /// </summary>
    public class ModuleLabel : MultiCellLabel
    {
        #region Constants

        private const String FactorsKey = "Factors";
        private const String FactorsListKey = "FactorsList";
        private const String PrintEmptyModulesKey = "PrintEmptyModules";

        #endregion

        #region Members

        /// <summary>
        /// The factors list
        /// </summary>
        private readonly ModuleLabelFactors _factors;

        /// <summary>
        /// Specifies wether empty modules are printed or not
        /// </summary>
        private bool _printEmptyModules = true;

        #endregion

        public ModuleLabel()
            : base(typeof(ModuleLabelCell))
        {
            // Module labels draw separators by default; the base constructor has already built the
            // cells without them.
            _hasCellSeparator = true;

            _factors = new ModuleLabelFactors(this);
            // Row 0 starts with one factor per cell created by the base constructor, 4 by default.
            _factors.FactorsLength[0] = Cells.Count;
        }

        /// <summary>
        /// Maximum module label cells
        /// </summary>
        public override int MaxCellCount
        {
            get { return 99; }
        }

        /// <summary>
        /// Gets the name of the cell based on its index.
        /// </summary>
        /// <param name="dataCellIndex">
        /// Index of the cell.
        /// </param>
        /// <returns>
        /// The name of the cell being returned.
        /// </returns>
        public override String GetCellName(int dataCellIndex)
        {
            return String.Format(Resource.CellName_Module, dataCellIndex + 1);
        }

        public override bool PreserveRowsOnRearrangment
        {
            get { return true; }
        }

        /// <summary>
        /// Get the count of the columns in data view.
        /// </summary>
        /// <remarks>
        /// The data view has as many columns as the label has cells.
        /// </remarks>
        public override int DataColumnCount
        {
            get
            {
                return this.CellCount;
            }
        }

        public override int CellCount
        {
            get
            {
                // Factors is null while the base constructor runs, so the plain count applies
                // then. Afterwards the count grows to fit the longest factor row.
                if (Factors != null)
                    return Math.Max(base.CellCount, Factors.MaxFactorsLength);
                return base.CellCount;
            }
        }

        public override DataLabelCell[] GetLabelCellForDataCell(int dataCellIndex)
        {
            // Returns an empty array for indexes past the existing cells instead of throwing.
            if (dataCellIndex < Cells.Count)
                return new DataLabelCell[] { Cells[dataCellIndex] as DataLabelCell };
            return new DataLabelCell[0];
        }

        public override LabelManager LabelManager
        {
            set
            {
                // Observation of data view changes is tied to the label manager: removed on
                // detach, added only on first attach, so the observer is never registered twice.
                if ((value == null) && (LabelManager != null))
                    NotificationManager.DefaultManager.RemoveObserver(this);

                if ((value != null) && (LabelManager == null))
                    NotificationManager.DefaultManager.AddObserver(this, OnDataViewListChangedNotification, "LabelData.DataViewListChangedNotification", null);

                base.LabelManager = value;
            }
        }

        public bool PrintEmptyModules
        {
            get { return _printEmptyModules; }
            set { _printEmptyModules = value; }
        }

        #region overrides

        /// <summary>
        /// Get total length of the module label.
        /// </summary>
        /// <param name="p">
        /// Label render params
        /// </param>
        /// <returns>
        /// The total length of the label.
        /// </returns>
        public override float GetLabelLength(RenderParams p)
        {
            // Cell lengths depend on the factor row of the row being measured, so they are
            // recomputed before every measurement and render.
            UpdateCellLength(p.DataRowIndex);
            return base.GetLabelLength(p);
        }

        /// <summary>
        /// Renders a label.
        /// </summary>
        /// <param name="p">
        /// <see cref="T:RenderParams"/> object.
        /// </param>
        public override void Render(RenderParams p)
        {
            UpdateCellLength(p.DataRowIndex);
            base.Render(p);
        }

        public override void SetCellsData(DataRow dataRow)
        {
            base.SetCellsData(dataRow);
            this.UpdateCellIsRenderedForEmptyData();
        }

        private void UpdateCellIsRenderedForEmptyData()
        {
            for (int i = 0; i < this.Cells.Count; i++)
                (Cells[i] as DataLabelCell).IsRenderedForEmptyData = true;
            // With empty modules hidden, only the trailing run of empty cells is suppressed. An
            // empty cell before a filled one still prints to keep positions.
            if (!this.PrintEmptyModules)
            {
                for (int i = Cells.Count - 1; i >= 0; i--)
                {
                    DataLabelCell cell = Cells[i] as DataLabelCell;
                    if (cell.CellData != null)
                    {
                        if (cell.CellData.IsEmpty)
                            cell.IsRenderedForEmptyData = false;
                        else
                            break;
                    }
                    else
                    {
                        cell.IsRenderedForEmptyData = false;
                    }
                }
            }
        }

        public override bool IsReadOnlyCell(int row, int col)
        {

            // Columns beyond a row's factor count are read-only, and rows without factors are
            // editable.
            if (_factors.Count > row)
            {
                int[] factors = _factors[row];
                if (factors.Length > col)
                    return false;
                return true;
            }
            return false;
        }

        #endregion overrides

        public ModuleLabelFactors Factors
        {
            get { return _factors; }
        }

        /// <summary>
        /// Updates cell length for the data row specified.
        /// </summary>
        /// <param name="dataRow">
        /// Index of the data row the cell length to be updated for.
        /// </param>
        private void UpdateCellLength(int dataRow)
        {
            // The factor row is selected by data row; cells beyond its length get zero length and
            // take no space.
            int[] factors = Factors[dataRow];

            for (int i = 0; i < Cells.Count; i++)
            {
                Cells[i].HasFixedLength = true;
                if (i < factors.Length)
                {
                    // Each module's length is the base cell length scaled by its factor.
                    Cells[i].FixedLength = Factors.ApplyFactor(CellLength, factors[i]);
                }
                else
                {
                    Cells[i].FixedLength = 0;
                }
            }
        }

        protected override void SaveLabelPropertiesToDict(TDictionary dict)
        {
            base.SaveLabelPropertiesToDict(dict);

            TArray al = new TArray();
            for (int i = 0; i < _factors.Count; i++)
            {
                TArray a = new TArray();
                foreach (int factor in _factors[i])
                    a.Add(factor);
                al.Add(a);
            }
            dict.Add(FactorsListKey, al);
            dict.Add(PrintEmptyModulesKey, PrintEmptyModules);
        }

        protected override void LoadLabelPropertiesFromDict(TDictionary dict)
        {
            base.LoadLabelPropertiesFromDict(dict);
            PrintEmptyModules = dict.AsBool(PrintEmptyModulesKey);
            // The older single-row Factors key is read first; FactorsList, when present, replaces
            // it because LoadFactorsList clears the factors.
            if (dict.ContainsKey(FactorsKey))
            {
                LoadFactors(dict);
            }
            if (dict.ContainsKey(FactorsListKey))
                LoadFactorsList(dict);
        }

        private void LoadFactors(TDictionary dict)
        {
            TArray a = dict[FactorsKey] as TArray;
            int[] factors = new int[a.Count];
            for (int i = 0; i < a.Count; i++)
            {
                // Each element must be a boxed int; any other stored number type makes the cast
                // throw.
                factors[i] = (int)a[i];
            }
            _factors.Clear();
            _factors.AppendFactors(factors);
        }

        private void LoadFactorsList(TDictionary dict)
        {
            _factors.Clear();

            TArray al = dict[FactorsListKey] as TArray;
            for (int i = 0; i < al.Count; i++)
            {
                TArray a = al[i] as TArray;
                int[] factors = new int[a.Count];
                for (int j = 0; j < a.Count; j++)
                {
                    factors[j] = (int)a[j];
                }
                _factors.AppendFactors(factors);
            }

        }

        public override void LoadFromDictPostProcessing(TDictionary dict)
        {
            if (this.LabelManager == null)
                return;

            if (this.LabelManager.LabelData == null)
                return;

            // Older files have only one line of the factors;
            // it is expanded to the rest of the rows.
            if ((_factors.Count == 1) && (this.LabelManager.LabelData.RowsCount > 1))
            {
                _factors[LabelManager.LabelData.RowsCount - 1] = _factors[0];
            }
        }

        /// <summary>
        /// Return mininum supported cell length for all the units
        /// </summary>
        public override float MinCellLength
        {
            get
            {
                return Math.Min(RhinoDefaults.GetMinModuleFuseLength(MeasureUnits.Inches).UnitsToTwips(MeasureUnits.Inches),
                    RhinoDefaults.GetMinModuleFuseLength(MeasureUnits.Millimeters).UnitsToTwips(MeasureUnits.Millimeters));
            }
        }

        /// <summary>
        /// Return maximum supported cell length for all the units
        /// </summary>
        public override float MaxCellLength
        {
            get
            {
                return Math.Max(RhinoDefaults.GetMaxModuleFuseLength(MeasureUnits.Inches).UnitsToTwips(MeasureUnits.Inches),
                    RhinoDefaults.GetMaxModuleFuseLength(MeasureUnits.Millimeters).UnitsToTwips(MeasureUnits.Millimeters));
            }
        }

        private void OnDataViewListChangedNotification(Notification n)
        {
            if (LabelManager == null)
                return;

            // Notifications from other data sources, or when this label is not the active
            // template, are ignored.
            if ((object)LabelManager.LabelData != n.Sender)
                return;

            if ((object)LabelManager.LabelTemplate != this)
                return;

            System.ComponentModel.ListChangedEventArgs e = (n.UserData as Dictionary<String, Object>)["ListChangedEventArgs"]
                as System.ComponentModel.ListChangedEventArgs;

            System.Diagnostics.Trace.WriteLine(String.Format("ModuleLabel::DataViewChanged: Type={0} NewIndex={1} OldIndex={2} RowCount={3}, FactorsCount={4}",
                e.ListChangedType, e.NewIndex, e.OldIndex, LabelManager.LabelData.RowsCount, Factors.Count));

            switch (e.ListChangedType)
            {
                case System.ComponentModel.ListChangedType.ItemDeleted:
                    // Factors rows are kept index-aligned with the data rows, so a deleted row
                    // drops its factors.
                    Factors.DeleteFactors(e.NewIndex);
                    break;
                case System.ComponentModel.ListChangedType.ItemAdded:
                    // Appending at the bottom adds no factors here; an insertion inside the table
                    // creates a default factor row at that index to keep alignment.
                    if (e.NewIndex < LabelManager.LabelData.RowsCount)  // Not empty and not appending to the bottom
                        Factors.InsertFactors(e.NewIndex, ModuleLabelFactors.CreateFactors(Factors.MaxFactorsLength));
                    break;
            }
        }
    }
}
