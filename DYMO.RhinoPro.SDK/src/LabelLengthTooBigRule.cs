/*
 * Label-level check that fails when the template's rendered length exceeds a limit derived from
 * the printer's resolution; nothing can be fixed automatically.
 */
namespace DYMO.RhinoPro.SDK
{
	public abstract class LabelLengthTooBigRule : IValidationRule
	{
		public override ValidationContext ValidationContext
		{
			get { return ValidationContext.Label; }
		}

		public override ValidationError Apply(ValidationManager vm)
		{
			float labelLength = vm.LabelManager.LabelTemplate.GetLabelLength(vm.LabelRenderParams);
            // Only the first listed resolution counts, and its horizontal value is truncated to an
            // int.
            int resolution = (int)vm.Printer.Resolutions[0].ResX;
            float maxLabelLength = DYMO.Common.Tools.ToTwips(31000, resolution);


			if (labelLength > maxLabelLength)
				return vm.CreateLabelError(Resource.LabelLengthTooBigForPrinting);
			return null;
		}

		public override void Fix(ValidationManager vm)
		{
			// cannot do anything here
		}
	}

	public class LabelLengthTooBigPrinterRule : LabelLengthTooBigRule
	{
		public override ValidationType ValidationMode
		{
			get { return ValidationType.Printer; }
		}
	}
}
