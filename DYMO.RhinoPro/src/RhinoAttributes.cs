using System.ComponentModel;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// A property's category, looked up by key in the property strings.
	/// </summary>
	public class RhinoCategoryAttribute : CategoryAttribute
	{
		public RhinoCategoryAttribute(string key) : base(key)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return PropertyStrings.ResourceManager.GetString(value) ?? value;
		}
	}

	/// <summary>
	/// A property's name as shown, looked up by key in the property strings.
	/// </summary>
	public class RhinoDisplayNameAttribute : DisplayNameAttribute
	{
		public RhinoDisplayNameAttribute(string key) : base(key)
		{
		}

		public override string DisplayName
		{
			get { return PropertyStrings.ResourceManager.GetString(DisplayNameValue) ?? DisplayNameValue; }
		}
	}

	/// <summary>
	/// A property's description, looked up by key in the property strings.
	/// </summary>
	public class RhinoDescriptionAttribute : DescriptionAttribute
	{
		public RhinoDescriptionAttribute(string key) : base(key)
		{
		}

		public override string Description
		{
			get { return PropertyStrings.ResourceManager.GetString(DescriptionValue) ?? DescriptionValue; }
		}
	}
}
