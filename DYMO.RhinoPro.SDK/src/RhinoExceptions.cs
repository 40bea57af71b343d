using System;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// No label printer is installed.
	/// </summary>
	public class NoPrintersException : RhinoException
	{
		public NoPrintersException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// An error the program cannot go on after.
	/// </summary>
	public class FatalRhinoException : RhinoException
	{
		public FatalRhinoException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}

namespace DYMO.RhinoPro.SDK.Properties
{
	/// <summary>
	/// The SDK's resources under the name the validation rules use.
	/// </summary>
	internal class Resource : global::DYMO.RhinoPro.SDK.Resource
	{
	}
}
