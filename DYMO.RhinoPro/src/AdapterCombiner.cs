using System;
using System.Collections.Generic;
using System.ComponentModel;
using DYMO.Common;

namespace DYMO.RhinoPro
{
	/// <summary>
	/// What the property pane shows: the properties of every listed adapter (the label's, and
	/// the selected cells' combined). Setting one sends
	/// "AdapterCombinerPropertyDescriptor.BeforeSetValueNotification" and "...AfterSetValue..."
	/// with the old and the new value.
	/// </summary>
	public class AdapterCombiner : DynamicTypeDescriptor
	{
		public List<DynamicTypeDescriptor> adapterList = new List<DynamicTypeDescriptor>();

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection result = new PropertyDescriptorCollection(null);
			foreach (DynamicTypeDescriptor adapter in adapterList)
				foreach (PropertyDescriptor property in adapter.GetProperties(attributes))
					if (result.Find(property.Name, false) == null)
						result.Add(new AdapterCombinerPropertyDescriptor(adapter, property));
			return result;
		}
	}

	/// <summary>
	/// The properties that the listed adapters, all of one type, have in common: a value shows
	/// when all adapters hold it, and setting it sets it on all.
	/// </summary>
	public class CommonTypeAdapterCombiner : AdapterCombiner
	{
		private readonly Type _commonType;

		public CommonTypeAdapterCombiner(Type commonType)
		{
			_commonType = commonType;
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection result = new PropertyDescriptorCollection(null);
			List<DynamicTypeDescriptor> adapters = adapterList.FindAll(a => _commonType.IsInstanceOfType(a));
			if (adapters.Count > 0)
				foreach (PropertyDescriptor property in adapters[0].GetProperties(attributes))
					result.Add(new CommonTypePropertyDescriptor(this, property, adapters));
			return result;
		}
	}

	internal class CommonTypePropertyDescriptor : DynamicPropertyDescriptor
	{
		private readonly PropertyDescriptor _property;
		private readonly List<DynamicTypeDescriptor> _adapters;

		public CommonTypePropertyDescriptor(object owner, PropertyDescriptor property, List<DynamicTypeDescriptor> adapters)
			: base(owner, property)
		{
			_property = property;
			_adapters = adapters;
		}

		public override object GetValue(object component)
		{
			object value = _property.GetValue(_adapters[0]);
			for (int i = 1; i < _adapters.Count; i++)
				if (!Equals(_property.GetValue(_adapters[i]), value))
					return null;
			return value;
		}

		public override void SetValue(object component, object value)
		{
			foreach (DynamicTypeDescriptor adapter in _adapters)
				_property.SetValue(adapter, value);
		}
	}

	internal class AdapterCombinerPropertyDescriptor : DynamicPropertyDescriptor
	{
		public const string BeforeSetValueNotification = "AdapterCombinerPropertyDescriptor.BeforeSetValueNotification";
		public const string AfterSetValueNotification = "AdapterCombinerPropertyDescriptor.AfterSetValueNotification";
		private readonly PropertyDescriptor _property;

		public AdapterCombinerPropertyDescriptor(object owner, PropertyDescriptor property)
			: base(owner, property)
		{
			_property = property;
		}

		public override object GetValue(object component)
		{
			return _property.GetValue(Owner);
		}

		public override void SetValue(object component, object value)
		{
			TDictionary change = new TDictionary();
			change.Add("OldValue", GetValue(component));
			change.Add("NewValue", value);
			NotificationManager.DefaultManager.SendNotification(BeforeSetValueNotification, this, change);
			try
			{
				_property.SetValue(Owner, value);
			}
			finally
			{
				NotificationManager.DefaultManager.SendNotification(AfterSetValueNotification, this, change);
			}
		}
	}
}
