using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DYMO.Common
{
	/// <summary>
	/// Shows or hides a property at run time: the instance on the property is changed in place.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class DynamicBrowsableAttribute : Attribute
	{
		public bool IsBrowsable { get; set; }

		public DynamicBrowsableAttribute(bool isBrowsable)
		{
			IsBrowsable = isBrowsable;
		}
	}

	/// <summary>
	/// Makes a property read-only or editable at run time: the instance is changed in place.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class DynamicReadOnlyAttribute : Attribute
	{
		public bool IsReadOnly { get; set; }

		public DynamicReadOnlyAttribute(bool isReadOnly)
		{
			IsReadOnly = isReadOnly;
		}
	}

	/// <summary>
	/// The place of a property: the order of its category, then its order inside it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		public int CategoryOrder { get; private set; }
		public int Order { get; private set; }

		public PropertyOrderAttribute(int categoryOrder, int order)
		{
			CategoryOrder = categoryOrder;
			Order = order;
		}
	}

	/// <summary>
	/// A property of a <see cref="DynamicTypeDescriptor"/>: it honours the dynamic attributes and
	/// knows the object it belongs to.
	/// </summary>
	public class DynamicPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyDescriptor _inner;
		private readonly object _owner;

		public DynamicPropertyDescriptor(object owner, PropertyDescriptor inner)
			: base(inner)
		{
			_owner = owner;
			_inner = inner;
		}

		/// <summary>
		/// The object whose property this is.
		/// </summary>
		public object Owner
		{
			get { return _owner; }
		}

		public override bool IsReadOnly
		{
			get
			{
				DynamicReadOnlyAttribute readOnly = Attributes[typeof(DynamicReadOnlyAttribute)] as DynamicReadOnlyAttribute;
				return _inner.IsReadOnly || (readOnly != null && readOnly.IsReadOnly);
			}
		}

		public override bool IsBrowsable
		{
			get
			{
				DynamicBrowsableAttribute browsable = Attributes[typeof(DynamicBrowsableAttribute)] as DynamicBrowsableAttribute;
				return _inner.IsBrowsable && (browsable == null || browsable.IsBrowsable);
			}
		}

		public override Type ComponentType
		{
			get { return _inner.ComponentType; }
		}

		public override Type PropertyType
		{
			get { return _inner.PropertyType; }
		}

		public override bool CanResetValue(object component)
		{
			return _inner.CanResetValue(component);
		}

		public override object GetValue(object component)
		{
			return _inner.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			_inner.ResetValue(component);
		}

		public override void SetValue(object component, object value)
		{
			_inner.SetValue(component, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return _inner.ShouldSerializeValue(component);
		}
	}

	/// <summary>
	/// A type descriptor whose properties are those of its type, in <see cref="PropertyOrderAttribute"/>
	/// order, less those a <see cref="DynamicBrowsableAttribute"/> hides, read-only where a
	/// <see cref="DynamicReadOnlyAttribute"/> says so.
	/// </summary>
	public class DynamicTypeDescriptor : ICustomTypeDescriptor
	{
		public virtual PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(GetType(), attributes))
			{
				DynamicPropertyDescriptor dynamic = new DynamicPropertyDescriptor(this, property);
				if (dynamic.IsBrowsable)
					properties.Add(dynamic);
			}
			// A stable sort: properties without an order keep theirs, after the ordered ones.
			List<PropertyDescriptor> sorted = new List<PropertyDescriptor>(properties);
			sorted.Sort((a, b) =>
			{
				int result = OrderOf(a).CompareTo(OrderOf(b));
				return result != 0 ? result : properties.IndexOf(a).CompareTo(properties.IndexOf(b));
			});
			return new PropertyDescriptorCollection(sorted.ToArray());
		}

		private static long OrderOf(PropertyDescriptor property)
		{
			PropertyOrderAttribute order = property.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
			return order == null ? long.MaxValue : (long)order.CategoryOrder * int.MaxValue + order.Order;
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(GetType());
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(GetType());
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(GetType());
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(GetType(), editorBaseType);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return EventDescriptorCollection.Empty;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return EventDescriptorCollection.Empty;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
	}
}
