/*
 * Enumerations that tag validation rules by scope (file, label or cell), by target and by error
 * severity.
 */
namespace DYMO.RhinoPro.SDK
{
	#region ValidationContext
	public enum ValidationContext
	{
		File,
		Label,
		Cell
	}
	#endregion


	#region ValidationType
	public enum ValidationType
	{
		Printer,
		Device
	}
	#endregion


	#region ValidationErrorSeverity
    public enum ValidationErrorSeverity
    {
        Fatal,
        Warning,
    }
	#endregion
}
