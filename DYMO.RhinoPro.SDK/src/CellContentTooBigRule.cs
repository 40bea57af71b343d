/*
 * Checks that a non-empty cell's laid-out content fits inside its padding rectangle and reports a
 * warning-level cell error if it does not; there is no automatic fix. The base rule runs the
 * layout and keeps the layout manager in a field, so the device variant can inspect the same
 * result after calling base.Apply. The device variant adds a font-size check for cells that
 * repeat, do not shrink to fit and are not vertical.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

using DYMO.Common;


namespace DYMO.RhinoPro.SDK
{
    public abstract class CellContentTooBigRule : IValidationRule
    {
		protected DataLabelCellLayoutManager _lm;

		public override ValidationContext ValidationContext
		{
			get
			{
				return ValidationContext.Cell;
			}
		}

        public ValidationErrorSeverity ValidationErrorSeverity
        {
            get
            {
	            return ValidationErrorSeverity.Warning;	
            }
        }

		public override ValidationError Apply(ValidationManager vm)
		{
			if (vm.CellData.IsEmpty)
				return null;

			_lm = new DataLabelCellLayoutManager(vm.DataLabelCell, vm.CellRenderParams);
			_lm.DoLayout();

			RectangleF contentRect = _lm.TextInfo.PaddingRect;
			// Overflow in either dimension is enough: text 120 wide in a padding rect 100 wide
			// fails even when its height fits.
			if (contentRect.Width < _lm.TextInfo.TextWidth
				|| _lm.TextInfo.PaddingRect.Height < _lm.TextInfo.TextHeight)
				return vm.CreateCellError(Resource.CellContentTooBig);

			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			// cannot do anything here
		}
	}

	public class CellContentTooBigPrinterRule : CellContentTooBigRule
	{
		public override ValidationType ValidationMode
		{
			get
			{
				return ValidationType.Printer;
			}
		}
	}

	public class CellContentTooBigDeviceRule : CellContentTooBigRule
	{
		public override ValidationType ValidationMode
		{
			get
			{
				return ValidationType.Device;
			}
		}

		public override ValidationError Apply(ValidationManager vm)
		{
			// This check is repeated because base.Apply returns early on an empty cell without
			// running the layout, so _lm would not describe this cell.
			if (vm.CellData.IsEmpty)
				return null;

			ValidationError error = base.Apply(vm);
			if (error != null)
				return error;
			if (vm.DataLabelCell.HasDataRepetition && !vm.CellRenderParams.ShrinkToFit && !vm.CellRenderParams.IsVertical) 
			{

				DeviceFont.FontSize maxFs = RhinoCommon.GetMaxDeviceFontSize(vm.CellRenderParams.TapeWidth, _lm.TextInfo.LineInfos.Count, vm.CellRenderParams.IsVertical);

				if (maxFs < _lm.TextInfo.RealRenderParams.DeviceFont.Size)
					return vm.CreateCellError(Resource.CellContentTooBig);
			}

			return null;
		}

	}
}
