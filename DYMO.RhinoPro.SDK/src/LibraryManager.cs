using System;
using System.IO;
using System.Collections.Generic;

namespace DYMO.RhinoPro.SDK
{
	/// <summary>
	/// Manages the library of legends. The library could be persisted into the library file
	/// using <see cref="SaveToFile"/> method and then loaded into the different
	/// instance of the library using <see cref="LoadFromFile"/>.
	/// The user defined group <see cref="UserGroup"/> is always saved, the built-in groups
	/// (<see cref="BuiltInGroups"/>) only when <see cref="IsBuiltInLibraryPersistent"/> is set.
	/// </summary>
	public class LibraryManager
	{
		private const String BuiltInGroupsKey = "BuiltInGroups";
		private const String UserGroupKey = "UserGroup";

		/// <summary>
		/// Specifies whether the built-in groups have to be saved together with the user group.
		/// By default the built-in groups are not saved.
		/// </summary>
		public bool IsBuiltInLibraryPersistent = false;

		private readonly Dictionary<String, List<String>> _builtInGroups;
		private readonly List<String> _userGroup;

		public Dictionary<String, List<String>> BuiltInGroups
		{
			get { return _builtInGroups; }
		}

		public List<String> UserGroup
		{
			get { return _userGroup; }
		}

		/// <summary>
		/// Constructs the <see cref="LibraryManager"/> object.
		/// </summary>
		public LibraryManager()
		{
			_builtInGroups = new Dictionary<string, List<string>>();
			_userGroup = new List<string>();
		}

		public void AddUserLegent(String legend)
		{
			_userGroup.Add(legend);
		}

		public void SaveToDict(Common.TDictionary dict)
		{
			// Built-in groups are written only when IsBuiltInLibraryPersistent is set; the user
			// group is always written, even when empty.
			if (IsBuiltInLibraryPersistent)
				dict.Add(BuiltInGroupsKey, SaveBuiltInGroups(this.BuiltInGroups));
			dict.Add(UserGroupKey, SaveGroupToArray(this.UserGroup));
		}

		private Common.TDictionary SaveBuiltInGroups(Dictionary<String, List<String>> groups)
		{
			Common.TDictionary dict = new Common.TDictionary();
			foreach (KeyValuePair<String, List<String>> pair in groups)
			{
				dict.Add(pair.Key, SaveGroupToArray(pair.Value));
			}
			return dict;
		}

		private Common.TArray SaveGroupToArray(List<String> group)
		{
			Common.TArray array = new Common.TArray();
			foreach (String legend in group)
			{
				array.Add(legend);
			}
			return array;
		}

		/// <summary>
		/// Saves the library into the provided file.
		/// </summary>
		/// <param name="path">
		/// The path to the file to save the library into.
		/// </param>
		public void SaveToFile(String path)
		{
			Common.TDictionary dict = new Common.TDictionary();
			this.SaveToDict(dict);

			Common.XmlSerializer serializer = new Common.XmlSerializer();
			serializer.WritePropertyList(dict, path);
		}

		/// <summary>
		/// Saves the library into the provided stream.
		/// </summary>
		/// <param name="stream">
		/// The stream to save the library into.
		/// </param>
		public void SaveToStream(Stream stream)
		{
			Common.TDictionary dict = new Common.TDictionary();
			this.SaveToDict(dict);

			Common.XmlSerializer serializer = new Common.XmlSerializer();
			serializer.WritePropertyList(dict, stream);
		}

		/// <summary>
		/// Load the library from the provided file.
		/// </summary>
		/// <param name="path">
		/// The path to the library XML file.
		/// </param>
		public void LoadFromFile(String path)
		{
			Common.XmlSerializer serializer = new Common.XmlSerializer();
			Common.TDictionary dict = serializer.ReadPropertyList(path);
			this.LoadFromDict(dict);
		}

		/// <summary>
		/// Load the library from the provided stream
		/// </summary>
		/// <param name="stream">
		/// The library XML stream.
		/// </param>
		public void LoadFromStream(Stream stream)
		{
			Common.XmlSerializer serializer = new Common.XmlSerializer();
			Common.TDictionary dict = serializer.ReadPropertyList(stream);
			LoadFromDict(dict);
		}

		public void LoadFromDict(Common.TDictionary dict)
		{
			// Each group is replaced only when its key is present, so loading a file without
			// built-in groups keeps the built-in groups already in memory.
			if (dict.ContainsKey(BuiltInGroupsKey))
				this.LoadBuiltInGroups(dict[BuiltInGroupsKey] as Common.TDictionary);
			if (dict.ContainsKey(UserGroupKey))
				this.LoadGroupFromArray(this.UserGroup, dict[UserGroupKey] as Common.TArray);
		}

		private void LoadGroupFromArray(List<String> group, Common.TArray array)
		{
			// A value of the wrong type or a null array leaves the group unchanged instead of
			// clearing it.
			if (array == null)
				return;

			// Loading replaces the group contents; it never merges with existing legends.
			group.Clear();
			// Every element must be a string; any other element type throws an invalid cast
			// exception.
			foreach (String legend in (List<Object>)array)
				group.Add(legend);
		}

		private void LoadBuiltInGroups(Common.TDictionary dict)
		{
			if (dict == null)
				return;

			// All existing built-in groups are discarded before the loaded ones are added, and a
			// group whose value is not an array is added empty.
			this.BuiltInGroups.Clear();
			foreach (KeyValuePair<String, Object> pair in (Dictionary<String, Object>)dict)
			{
				List<String> list = new List<string>();
				LoadGroupFromArray(list, pair.Value as Common.TArray);
				this.BuiltInGroups.Add(pair.Key, list);
			}
		}
	}
}
