// Stand-in for the device driver's COM server: the handheld label device is a folder. A device
// is attached when a simulated printer (a folder of LABEL_SIM_ROOT, see the printing stand-in)
// holds a "device" folder; the device has the printer's name. It keeps its stored labels,
// templates, user symbols and library as the XML files the SDK's converters write:
//   device/instances/NNN.xml  templates/NNN.xml  symbols/NNN.xml  libraries/NNN.xml
//   device/edit.xml (optional, the label being edited on the device)
//   device/capacity.ini (optional: Bytes=524288, Files=200)
// Download reads the folder into memory and Upload writes memory back, raising Progress per
// file; Create, Delete and Swap work on memory. Errors are COMExceptions with the driver's texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using DYMOPrintingSupportLib;

namespace RhinoComLibrary
{
	internal static class DeviceErrors
	{
		public static COMException Error(string message)
		{
			return new COMException(message, unchecked((int)0x80004005));
		}
	}

	/// <summary>One stored file of the device: its XML and the names read from it.</summary>
	internal class DeviceFile
	{
		public byte[] Xml;

		public DeviceFile(byte[] xml)
		{
			Xml = xml;
		}

		public static DeviceFile FromPath(string path)
		{
			return new DeviceFile(File.ReadAllBytes(path));
		}

		public void Save(string path)
		{
			File.WriteAllBytes(path, Xml);
		}

		/// <summary>The text of the first element of that name, or "".</summary>
		public string Element(string name)
		{
			XmlDocument doc = new XmlDocument();
			using (MemoryStream stream = new MemoryStream(Xml))
				doc.Load(stream);
			XmlNodeList nodes = doc.GetElementsByTagName(name);
			return nodes.Count > 0 ? nodes[0].InnerText : "";
		}
	}

	public class CDeviceEnumeratorClass : IDeviceEnumerator, CDeviceEnumerator
	{
		private static List<string> DeviceFolders
		{
			get
			{
				string root = DymoPrintingSupportClass.Root;
				if (!Directory.Exists(root))
					return new List<string>();
				return Directory.GetDirectories(root).Where(d => Directory.Exists(Path.Combine(d, "device"))).OrderBy(d => d, StringComparer.Ordinal).ToList();
			}
		}

		public virtual uint Count
		{
			get { return (uint)DeviceFolders.Count; }
		}

		public virtual string GetDeviceName(uint Index)
		{
			return Path.GetFileName(Folder(Index));
		}

		public virtual CDevice CreateDevice(uint Index)
		{
			return new CDeviceClass(Path.Combine(Folder(Index), "device"));
		}

		private static string Folder(uint index)
		{
			List<string> folders = DeviceFolders;
			if (index >= folders.Count)
				throw DeviceErrors.Error("Index out of bounds.");
			return folders[(int)index];
		}
	}

	public class CDeviceClass : IDevice, CDevice, _IDeviceEvents_Event
	{
		private static readonly string[] Kinds = { "instances", "templates", "symbols", "libraries" };
		private readonly string _folder;
		private bool _open, _downloaded;
		internal readonly List<DeviceFile> Instances = new List<DeviceFile>();
		internal readonly List<DeviceFile> Templates = new List<DeviceFile>();
		internal readonly List<DeviceFile> Symbols = new List<DeviceFile>();
		internal readonly List<DeviceFile> Libraries = new List<DeviceFile>();
		internal DeviceFile EditInstance;

		public event _IDeviceEvents_ProgressEventHandler Progress;

		internal CDeviceClass(string folder)
		{
			_folder = folder;
		}

		private List<DeviceFile> ListOf(string kind)
		{
			switch (kind)
			{
				case "instances": return Instances;
				case "templates": return Templates;
				case "symbols": return Symbols;
				default: return Libraries;
			}
		}

		private Dictionary<string, string> Capacity
		{
			get
			{
				return DymoPrintingSupportClass.ReadSettings(Path.Combine(_folder, "capacity.ini"), new Dictionary<string, string> { { "Bytes", "524288" }, { "Files", "200" } });
			}
		}

		private IEnumerable<DeviceFile> AllFiles
		{
			get { return Instances.Concat(Templates).Concat(Symbols).Concat(Libraries); }
		}

		/// <summary>
		/// Raises Progress; true when the handler asks to stop.
		/// </summary>
		private bool Report(int position, int max)
		{
			bool cancel = false;
			_IDeviceEvents_ProgressEventHandler progress = Progress;
			if (progress != null)
				progress(0, (uint)max, (uint)position, out cancel);
			return cancel;
		}

		internal void CheckRoom(int addedBytes)
		{
			if (AllFiles.Count() + 1 > int.Parse(Capacity["Files"]) || AllFiles.Sum(f => f.Xml.Length) + addedBytes > int.Parse(Capacity["Bytes"]))
				throw DeviceErrors.Error("Not enough room on the filesystem to write.");
		}

		public virtual void Open()
		{
			if (!Directory.Exists(_folder))
				throw DeviceErrors.Error("Failed to open com port");
			_open = true;
		}

		public virtual void Close()
		{
			_open = false;
		}

		/// <summary>
		/// Reads the device into memory.
		/// </summary>
		public virtual void Download()
		{
			if (!_open)
				throw DeviceErrors.Error("Call Open before Download.");
			foreach (string kind in Kinds)
				ListOf(kind).Clear();
			string edit = Path.Combine(_folder, "edit.xml");
			EditInstance = File.Exists(edit) ? DeviceFile.FromPath(edit) : null;
			List<string> files = new List<string>();
			foreach (string kind in Kinds)
			{
				string folder = Path.Combine(_folder, kind);
				if (Directory.Exists(folder))
					files.AddRange(Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.Ordinal));
			}
			for (int i = 0; i < files.Count; i++)
			{
				if (Report(i, files.Count))
					return;
				ListOf(Path.GetFileName(Path.GetDirectoryName(files[i]))).Add(DeviceFile.FromPath(files[i]));
			}
			Report(files.Count, files.Count);
			_downloaded = true;
		}

		/// <summary>
		/// Writes memory back to the device.
		/// </summary>
		public virtual void Upload()
		{
			if (!_open || !_downloaded)
				throw DeviceErrors.Error("Call Open and Download before Upload.");
			int total = AllFiles.Count(), done = 0;
			foreach (string kind in Kinds)
			{
				string folder = Path.Combine(_folder, kind);
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
				Directory.CreateDirectory(folder);
				List<DeviceFile> list = ListOf(kind);
				for (int i = 0; i < list.Count; i++)
				{
					if (Report(done++, total))
						return;
					list[i].Save(Path.Combine(folder, i.ToString("000") + ".xml"));
				}
			}
			Report(total, total);
		}

		public virtual CDeviceInfo GetDeviceInfo()
		{
			return new CDeviceInfoClass();
		}

		public virtual CInstance GetEditInstance()
		{
			return EditInstance == null ? null : new CInstanceClass(EditInstance);
		}

		public virtual CTemplateEnumerator GetTemplates()
		{
			return new CTemplateEnumeratorClass(this);
		}

		public virtual CSymbolsEnumerator GetSymbols()
		{
			return new CSymbolsEnumeratorClass(this);
		}

		public virtual CInstanceEnumerator GetInstances()
		{
			return new CInstanceEnumeratorClass(this);
		}

		public virtual CLibraryEnumerator GetLibraries()
		{
			return new CLibraryEnumeratorClass(this);
		}

		public virtual void SetLCDMessage(string LCDMessage)
		{
		}

		public virtual CValidation GetValidation()
		{
			throw new NotSupportedException();
		}

		public virtual uint GetFreeDiskSpace()
		{
			return (uint)Math.Max(0, int.Parse(Capacity["Bytes"]) - AllFiles.Sum(f => f.Xml.Length));
		}

		public virtual uint GetRemainingFileCount()
		{
			return (uint)Math.Max(0, int.Parse(Capacity["Files"]) - AllFiles.Count());
		}
	}

	public class CDeviceInfoClass : IDeviceInfo, CDeviceInfo
	{
		public virtual void GetXml(string FileName)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// The files of one kind in the device's memory, addressed by index.
	/// </summary>
	public abstract class DeviceFileList
	{
		internal readonly CDeviceClass Device;

		internal DeviceFileList(CDeviceClass device)
		{
			Device = device;
		}

		internal abstract List<DeviceFile> Files { get; }

		public virtual uint Count
		{
			get { return (uint)Files.Count; }
		}

		internal DeviceFile At(uint index)
		{
			if (index >= Files.Count)
				throw DeviceErrors.Error("Index out of bounds.");
			return Files[(int)index];
		}

		internal void Add(string fileName, Func<DeviceFile, bool> exists, string existsError)
		{
			DeviceFile file = DeviceFile.FromPath(fileName);
			if (Files.Any(exists))
				throw DeviceErrors.Error(existsError);
			Device.CheckRoom(file.Xml.Length);
			Files.Add(file);
		}

		public virtual void DeleteAll()
		{
			Files.Clear();
		}

		internal void Delete(uint index)
		{
			At(index);
			Files.RemoveAt((int)index);
		}

		internal void Swap(uint from, uint to)
		{
			DeviceFile file = At(from);
			Files[(int)from] = At(to);
			Files[(int)to] = file;
		}
	}

	/// <summary>
	/// An object the device holds as XML (instance, template, symbols, library).
	/// </summary>
	public abstract class DeviceXml
	{
		internal readonly DeviceFile _file;

		internal DeviceXml(DeviceFile file)
		{
			_file = file;
		}

		public virtual void PutXml(string FileName)
		{
			_file.Xml = File.ReadAllBytes(FileName);
		}

		public virtual void GetXml(string FileName)
		{
			_file.Save(FileName);
		}
	}

	public class CInstanceClass : DeviceXml, IInstance, CInstance
	{
		internal CInstanceClass(DeviceFile file) : base(file) { }

		public virtual string TemplateName
		{
			get { return _file.Element("TEMPLATE"); }
		}
	}

	public class CInstanceEnumeratorClass : DeviceFileList, IInstanceEnumerator, CInstanceEnumerator
	{
		internal CInstanceEnumeratorClass(CDeviceClass device) : base(device) { }

		internal override List<DeviceFile> Files
		{
			get { return Device.Instances; }
		}

		public virtual string GetInstanceName(uint Index)
		{
			return At(Index).Element("LABEL_NAME");
		}

		public virtual CInstance GetInstance(uint Index)
		{
			return new CInstanceClass(At(Index));
		}

		public virtual void CreateInstance(string FileName)
		{
			string name = DeviceFile.FromPath(FileName).Element("LABEL_NAME");
			if (name.Length == 0)
				throw DeviceErrors.Error("The instance must have a name.");
			Add(FileName, f => f.Element("LABEL_NAME") == name, "The instance name is already used: %s");
		}

		public virtual void DeleteInstance(uint Index)
		{
			Delete(Index);
		}

		public virtual void SwapInstances(uint FromIndex, uint ToIndex)
		{
			Swap(FromIndex, ToIndex);
		}

		public virtual void MoveInstance(uint FromIndex, uint ToIndex)
		{
			throw new NotSupportedException();
		}
	}

	public class CTemplateClass : DeviceXml, ITemplate, CTemplate
	{
		internal CTemplateClass(DeviceFile file) : base(file) { }
	}

	public class CTemplateEnumeratorClass : DeviceFileList, ITemplateEnumerator, CTemplateEnumerator
	{
		internal CTemplateEnumeratorClass(CDeviceClass device) : base(device) { }

		internal override List<DeviceFile> Files
		{
			get { return Device.Templates; }
		}

		public virtual string GetTemplateName(uint Index)
		{
			return At(Index).Element("NAME");
		}

		public virtual CTemplate GetTemplate(uint Index)
		{
			return new CTemplateClass(At(Index));
		}

		public virtual void CreateTemplate(string FileName)
		{
			string name = DeviceFile.FromPath(FileName).Element("NAME");
			Add(FileName, f => f.Element("NAME") == name, "Error template name already exists.");
		}

		public virtual void DeleteTemplate(uint Index)
		{
			Delete(Index);
		}

		public virtual void SwapTemplates(uint FromIndex, uint ToIndex)
		{
			throw new NotSupportedException();
		}

		public virtual void MoveTemplate(uint FromIndex, uint ToIndex)
		{
			throw new NotSupportedException();
		}
	}

	public class CSymbolsClass : DeviceXml, ISymbols, CSymbols
	{
		internal CSymbolsClass(DeviceFile file) : base(file) { }
	}

	public class CSymbolsEnumeratorClass : DeviceFileList, ISymbolsEnumerator, CSymbolsEnumerator
	{
		internal CSymbolsEnumeratorClass(CDeviceClass device) : base(device) { }

		internal override List<DeviceFile> Files
		{
			get { return Device.Symbols; }
		}

		public virtual string GetSymbolsName(uint Index)
		{
			throw new NotSupportedException();
		}

		public virtual CSymbols GetSymbols(uint Index)
		{
			return new CSymbolsClass(At(Index));
		}

		public virtual void CreateSymbols(string FileName)
		{
			string name = DeviceFile.FromPath(FileName).Element("NAME");
			Add(FileName, f => f.Element("NAME") == name, "The symbol font contains two or more of the same symbol groups: %s");
		}

		public virtual void DeleteSymbols(uint Index)
		{
			Delete(Index);
		}
	}

	public class CLibraryClass : DeviceXml, ILibrary, CLibrary
	{
		internal CLibraryClass(DeviceFile file) : base(file) { }
	}

	public class CLibraryEnumeratorClass : DeviceFileList, ILibraryEnumerator, CLibraryEnumerator
	{
		internal CLibraryEnumeratorClass(CDeviceClass device) : base(device) { }

		internal override List<DeviceFile> Files
		{
			get { return Device.Libraries; }
		}

		public virtual string GetLibraryName(uint Index)
		{
			throw new NotSupportedException();
		}

		public virtual CLibrary GetLibrary(uint Index)
		{
			return new CLibraryClass(At(Index));
		}

		public virtual void CreateLibrary(string FileName)
		{
			Add(FileName, f => false, "");
		}

		public virtual void DeleteLibrary(uint Index)
		{
			Delete(Index);
		}

		public virtual void MoveLibrary(uint FromIndex, uint ToIndex)
		{
			throw new NotSupportedException();
		}
	}
}
