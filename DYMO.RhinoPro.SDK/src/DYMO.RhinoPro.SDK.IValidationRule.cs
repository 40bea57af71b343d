/*
 * Defines one label check: its mode and scope, an Apply that reports an error, and a Fix that
 * repairs.
 */
namespace DYMO.RhinoPro.SDK
{
    public abstract class IValidationRule
    {
        public abstract ValidationType ValidationMode { get; }
        public abstract ValidationContext ValidationContext { get; }

        public abstract ValidationError Apply(ValidationManager vm);

        public abstract void Fix(ValidationManager vm);
    }
}
