// Stand-in for the commercial property grid control (VisualHint SmartPropertyGrid), which no
// registry serves. A user control around the standard WinForms PropertyGrid: it shows the
// selected object's categories and properties as its type descriptor gives them, edits them
// with their editors and converters, and reports each change and selection to the overridables
// and events. Its object model (rows of categories and properties walked with enumerators) is
// built from the same type descriptor. Not carried over: custom drawing, checkbox looks and
// in-place controls (the draw manager, feels and looks are kept but not used).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
	/// <summary>
	/// The texts shown for the values of a property (for a bool: true, false).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyValueDisplayedAsAttribute : Attribute
	{
		public string[] DisplayedStrings { get; private set; }

		public PropertyValueDisplayedAsAttribute(params string[] displayedStrings)
		{
			DisplayedStrings = displayedStrings;
		}
	}

	public class PropertyFeel
	{
	}

	public class PropertyLook
	{
	}

	public class PropertyCheckboxLook : PropertyLook
	{
	}

	public class PropertyValue
	{
		private readonly PropertyDescriptor _descriptor;
		private bool? _readOnly;

		internal PropertyValue(PropertyDescriptor descriptor)
		{
			_descriptor = descriptor;
		}

		/// <summary>
		/// As set, else as the property is now.
		/// </summary>
		public bool ReadOnly
		{
			get { return _readOnly ?? _descriptor.IsReadOnly; }
			set { _readOnly = value; }
		}

		public TypeConverter TypeConverter
		{
			get { return _descriptor.Converter; }
		}
	}

	/// <summary>
	/// A row of the grid: a category or a property.
	/// </summary>
	public class Property
	{
		internal PropertyDescriptor Descriptor;

		public string Name { get; internal set; }
		public string DisplayName { get; internal set; }
		public int Id { get; internal set; }
		public bool Expanded { get; internal set; }
		public bool Selected { get; internal set; }
		public bool Visible { get; internal set; }
		public bool Enabled { get; internal set; }
		public Font Font { get { return ParentGrid.Font; } }
		public PropertyGrid ParentGrid { get; internal set; }
		public PropertyValue Value { get; internal set; }
		public PropertyFeel Feel { get; set; }
		public PropertyLook Look { get; set; }
	}

	public class RootCategory : Property
	{
	}

	/// <summary>
	/// A position among rows; past the last one it equals its RightBound.
	/// </summary>
	public class PropertyEnumerator
	{
		internal readonly List<Property> Rows;
		internal readonly List<int> Parents;
		internal int Index;

		internal PropertyEnumerator(List<Property> rows, List<int> parents, int index)
		{
			Rows = rows;
			Parents = parents;
			Index = index;
		}

		public Property Property
		{
			get { return Index < Rows.Count ? Rows[Index] : null; }
		}

		public PropertyEnumerator Parent
		{
			get { return Index < Rows.Count && Parents[Index] >= 0 ? new PropertyEnumerator(Rows, Parents, Parents[Index]) : null; }
		}

		public bool HasParent
		{
			get { return Parent != null; }
		}

		public PropertyEnumerator RightBound
		{
			get { return new PropertyEnumerator(Rows, Parents, Rows.Count); }
		}

		public void MoveFirst()
		{
			Index = 0;
		}

		public void MoveNext()
		{
			if (Index < Rows.Count)
				Index++;
		}

		/// <summary>
		/// The rows that share this one's parent (seen on their own, without it).
		/// </summary>
		public PropertyEnumerator GetSiblingEnumerator()
		{
			int parent = Index < Rows.Count ? Parents[Index] : -1;
			List<int> indices = Enumerable.Range(0, Rows.Count).Where(i => Parents[i] == parent).ToList();
			return new PropertyEnumerator(indices.Select(i => Rows[i]).ToList(), indices.Select(i => -1).ToList(), indices.IndexOf(Index));
		}

		public static bool operator ==(PropertyEnumerator a, PropertyEnumerator b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return ReferenceEquals(a, b);
			return a.Rows == b.Rows && Math.Min(a.Index, a.Rows.Count) == Math.Min(b.Index, b.Rows.Count);
		}

		public static bool operator !=(PropertyEnumerator a, PropertyEnumerator b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj as PropertyEnumerator;
		}

		public override int GetHashCode()
		{
			return Index;
		}
	}

	/// <summary>
	/// Walks every row in display order: each category, then its properties.
	/// </summary>
	public class PropertyVisibleDeepEnumerator : PropertyEnumerator
	{
		internal PropertyVisibleDeepEnumerator(List<Property> rows, List<int> parents, int index) : base(rows, parents, index)
		{
		}
	}

	/// <summary>
	/// The property an event is about.
	/// </summary>
	public class PropertyEventArgs : EventArgs
	{
		public PropertyEnumerator PropertyEnum { get; private set; }

		public PropertyEventArgs(PropertyEnumerator propertyEnum)
		{
			PropertyEnum = propertyEnum;
		}
	}

	public class PropertyChangedEventArgs : PropertyEventArgs
	{
		public PropertyChangedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum) { }
	}

	public class PropertySelectedEventArgs : PropertyEventArgs
	{
		public PropertySelectedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum) { }
	}

	public class PropertyCreatedEventArgs : PropertyEventArgs
	{
		public PropertyCreatedEventArgs(PropertyEnumerator propertyEnum) : base(propertyEnum) { }
	}

	public class InPlaceCtrlVisibleEventArgs : EventArgs
	{
		public Control InPlaceCtrl { get; private set; }

		public InPlaceCtrlVisibleEventArgs(Control inPlaceCtrl)
		{
			InPlaceCtrl = inPlaceCtrl;
		}
	}

	public class PropInPlaceCheckbox : Control
	{
		public bool RealtimeChange { get; set; }
	}

	public class PropInPlaceUITypeEditor : Control
	{
		public PropertyEnumerator OwnerPropertyEnumerator { get; internal set; }

		/// <summary>
		/// Opens the editor's drop-down.
		/// </summary>
		public void OnF4()
		{
		}
	}

	public enum DrawManagers
	{
		DotnetDrawManager,
		CustomDrawManager,
	}

	/// <summary>
	/// Paints the parts of the rows; the inner grid paints its own, so none is called.
	/// </summary>
	public class DotnetDrawManager
	{
		public virtual void DrawPropertyLabelBackground(Graphics graphics, Rectangle rect, PropertyVisibleDeepEnumerator enumSelf)
		{
		}

		public virtual void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator enumSelf)
		{
		}

		public virtual void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Color textColor, PropertyEnumerator enumSelf)
		{
		}
	}

	/// <summary>
	/// Orders the properties of a category; the inner grid orders its own, so none is compared.
	/// </summary>
	public class PropertyComparerDefaultSort : IComparer<Property>
	{
		public int Compare(Property x, Property y)
		{
			throw new NotSupportedException();
		}
	}

	public class PropertyGrid : UserControl
	{
		public enum ToolTipModes
		{
			None,
			ToolTipsOnLabels,
			ToolTipsOnValues,
			ToolTipsOnLabelsAndValues,
		}

		private readonly System.Windows.Forms.PropertyGrid _grid;
		private readonly List<Property> _rows = new List<Property>();
		private readonly List<int> _parents = new List<int>();
		private object _selectedObject;
		private int _updateCount;

		public PropertyGrid()
		{
			_grid = new System.Windows.Forms.PropertyGrid
			{
				Dock = DockStyle.Fill,
				ToolbarVisible = false,
				PropertySort = PropertySort.Categorized,
			};
			_grid.SelectedGridItemChanged += (sender, e) =>
			{
				PropertyEnumerator selected = EnumeratorOf(e.NewSelection);
				foreach (Property row in _rows)
					row.Selected = row == selected.Property;
				if (selected.Property != null)
					OnPropertySelected(new PropertySelectedEventArgs(selected));
			};
			Controls.Add(_grid);
		}

		public event EventHandler<PropertyChangedEventArgs> PropertyChangedEvent;
		public event EventHandler<PropertyCreatedEventArgs> PropertyCreatedEvent;

		public DrawManagers DrawingManager { get; set; }
		public DotnetDrawManager DrawManager { get; set; }
		public int LabelColumnWidth { get; set; }
		public int CommentsHeight { get; set; }
		public IComparer<Property> PropertyComparer { get; set; }
		public ToolTipModes ToolTipMode { get; set; }

		public bool CommentsVisibility
		{
			get { return _grid.HelpVisible; }
			set { _grid.HelpVisible = value; }
		}

		public Color CommentsBackColor
		{
			get { return _grid.HelpBackColor; }
			set { _grid.HelpBackColor = value; }
		}

		public Color GridColor
		{
			get { return _grid.LineColor; }
			set { _grid.LineColor = value; }
		}

		/// <summary>
		/// The object whose properties are shown; setting it builds the rows anew.
		/// </summary>
		public object SelectedObject
		{
			get { return _selectedObject; }
			set
			{
				_selectedObject = value;
				_rows.Clear();
				_parents.Clear();
				if (value != null)
					foreach (IGrouping<string, PropertyDescriptor> category in TypeDescriptor.GetProperties(value).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).GroupBy(p => p.Category))
					{
						int parent = _rows.Count;
						AddRow(new RootCategory { Name = category.Key, DisplayName = category.Key }, -1);
						foreach (PropertyDescriptor descriptor in category)
							AddRow(new Property { Name = descriptor.Name, DisplayName = descriptor.DisplayName, Descriptor = descriptor, Value = new PropertyValue(descriptor) }, parent);
					}
				_grid.SelectedObject = value == null ? null : new ShownObject(this, value);
				for (int i = 0; i < _rows.Count; i++)
					if (PropertyCreatedEvent != null)
						PropertyCreatedEvent(this, new PropertyCreatedEventArgs(new PropertyEnumerator(_rows, _parents, i)));
			}
		}

		private void AddRow(Property row, int parent)
		{
			row.Id = _rows.Count + 1;
			row.ParentGrid = this;
			row.Visible = row.Enabled = row.Expanded = true;
			_rows.Add(row);
			_parents.Add(parent);
		}

		/// <summary>
		/// Every row, categories and their properties, in display order.
		/// </summary>
		public PropertyEnumerator FirstProperty
		{
			get { return new PropertyVisibleDeepEnumerator(_rows, _parents, 0); }
		}

		public PropertyFeel GetRegisteredFeel(string name)
		{
			return new PropertyFeel();
		}

		public void EnableProperty(PropertyEnumerator propertyEnum, bool enable)
		{
			if (propertyEnum.Property != null)
				propertyEnum.Property.Enabled = enable;
			if (_updateCount == 0)
				_grid.Refresh();
		}

		public void ExpandProperty(PropertyEnumerator propertyEnum, bool expand)
		{
			GridItem item = GridItemOf(propertyEnum.Property);
			if (item == null)
				return;
			propertyEnum.Property.Expanded = expand;
			if (item.Expandable)
				item.Expanded = expand;
		}

		public void SelectProperty(PropertyEnumerator propertyEnum)
		{
			GridItem item = GridItemOf(propertyEnum.Property);
			if (item != null)
				item.Select();
		}

		public void BeginUpdate()
		{
			if (_updateCount++ == 0)
				_grid.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (_updateCount == 0 || --_updateCount > 0)
				return;
			_grid.ResumeLayout();
			_grid.Refresh();
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChangedEvent != null)
				PropertyChangedEvent(this, e);
		}

		/// <summary>
		/// A value the user sets: a refused one is shown, and a taken one reported.
		/// </summary>
		private void SetValue(PropertyDescriptor descriptor, object component, object value)
		{
			try
			{
				descriptor.SetValue(component, value);
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.GetBaseException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			OnPropertyChanged(new PropertyChangedEventArgs(new PropertyEnumerator(_rows, _parents, _rows.FindIndex(row => row.Descriptor != null && row.Name == descriptor.Name))));
		}

		/// <summary>
		/// The selected object as the inner grid sees it: its properties are set through the
		/// pane, and can't be edited while read-only or disabled there.
		/// </summary>
		private class ShownObject : CustomTypeDescriptor
		{
			private readonly PropertyGrid _pane;
			private readonly object _value;

			public ShownObject(PropertyGrid pane, object value)
			{
				_pane = pane;
				_value = value;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return GetProperties(null);
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				return new PropertyDescriptorCollection(TypeDescriptor.GetProperties(_value, attributes).Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new ShownProperty(_pane, p, _value)).ToArray());
			}
		}

		/// <summary>
		/// A property of the selected object, whatever component the inner grid passes (Mono's
		/// passes the one it shows).
		/// </summary>
		private class ShownProperty : PropertyDescriptor
		{
			private readonly PropertyGrid _pane;
			private readonly PropertyDescriptor _property;
			private readonly object _owner;

			public ShownProperty(PropertyGrid pane, PropertyDescriptor property, object owner) : base(property)
			{
				_pane = pane;
				_property = property;
				_owner = owner;
			}

			public override bool IsReadOnly
			{
				get
				{
					Property row = _pane._rows.Find(r => r.Descriptor != null && r.Name == Name);
					return _property.IsReadOnly || (row != null && (row.Value.ReadOnly || !row.Enabled));
				}
			}

			public override Type ComponentType { get { return _property.ComponentType; } }
			public override Type PropertyType { get { return _property.PropertyType; } }
			public override string DisplayName { get { return _property.DisplayName; } }
			public override string Description { get { return _property.Description; } }
			public override string Category { get { return _property.Category; } }
			public override TypeConverter Converter { get { return _property.Converter; } }
			public override object GetEditor(Type editorBaseType) { return _property.GetEditor(editorBaseType); }
			public override bool CanResetValue(object component) { return _property.CanResetValue(_owner); }
			public override object GetValue(object component) { return _property.GetValue(_owner); }
			public override void ResetValue(object component) { _property.ResetValue(_owner); }
			public override bool ShouldSerializeValue(object component) { return _property.ShouldSerializeValue(_owner); }
			public override void SetValue(object component, object value) { _pane.SetValue(_property, _owner, value); }
		}

		protected virtual void OnPropertySelected(PropertySelectedEventArgs e)
		{
		}

		protected virtual void OnInPlaceCtrlVisible(InPlaceCtrlVisibleEventArgs e)
		{
		}

		private PropertyEnumerator EnumeratorOf(GridItem item)
		{
			int index = _rows.Count;
			if (item != null)
				for (int i = 0; i < _rows.Count; i++)
					if (item.GridItemType == GridItemType.Category ? _rows[i] is RootCategory && _rows[i].Name == item.Label
						: item.PropertyDescriptor != null && _rows[i].Name == item.PropertyDescriptor.Name)
					{
						index = i;
						break;
					}
			return new PropertyEnumerator(_rows, _parents, index);
		}

		private GridItem GridItemOf(Property property)
		{
			GridItem root = _grid.SelectedGridItem;
			while (root != null && root.Parent != null)
				root = root.Parent;
			return root == null || property == null ? null : Find(root, property);
		}

		private static GridItem Find(GridItem item, Property property)
		{
			foreach (GridItem child in item.GridItems)
			{
				bool match = property is RootCategory
					? child.GridItemType == GridItemType.Category && child.Label == property.Name
					: child.PropertyDescriptor != null && child.PropertyDescriptor.Name == property.Name;
				if (match)
					return child;
				GridItem found = Find(child, property);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
