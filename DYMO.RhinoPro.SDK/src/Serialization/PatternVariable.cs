/*
 * A value that can be advanced step by step and reset.
 */
namespace DYMO.RhinoPro.SDK.Serialization
{
    public interface PatternVariable
    {
		string Value { get; }
		void Next();
		void Reset();
    }
}
