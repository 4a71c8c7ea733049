using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Desktop.Main
{
	/// <summary>
	/// Computes the value of a field that the business object does not hold (an icon index, a
	/// label…), given the grid row and the field name.
	/// </summary>
	public delegate object ComputeEaiGridPropertyValueDelegate(EaiGridRow row, string name);

	/// <summary>
	/// Binding list of a grid page: each item is an EaiGridRow over one business object. The
	/// columns offered to the grid (ITypedList) are the public properties of the element type,
	/// those of the interfaces it inherits included, followed by the computed fields. A property
	/// holding a list gives, per row, the sub-list built by CreateSubList. Rows are found again
	/// by their key: the values of the properties named by GetIndexNames.
	/// </summary>
	public abstract class EaiGridDataSource : BindingSource, ITypedList
	{
		protected UbiManager _manager;
		private readonly Type _elementType;
		private readonly Dictionary<string, PropertyInfo> _fields = new Dictionary<string, PropertyInfo>();
		private readonly List<PropertyDescriptor> _descriptors = new List<PropertyDescriptor>();
		private readonly Dictionary<string, ComputeEaiGridPropertyValueDelegate> _computed = new Dictionary<string, ComputeEaiGridPropertyValueDelegate>();
		private BindingList<EaiGridRow> _rows = new BindingList<EaiGridRow>();

		protected EaiGridDataSource(Type elementType, UbiManager manager)
		{
			_elementType = elementType;
			_manager = manager;
			List<Type> types = new List<Type> { elementType };
			if (elementType.IsInterface)
				types.AddRange(elementType.GetInterfaces());
			foreach (Type t in types)
			{
				foreach (PropertyInfo pi in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (pi.GetIndexParameters().Length == 0 && pi.CanRead && !_fields.ContainsKey(pi.Name))
					{
						_fields.Add(pi.Name, pi);
						_descriptors.Add(new EaiGridPropertyDescriptor(pi.Name, pi.PropertyType, pi));
					}
				}
			}
			DataSource = _rows;
		}

		/// <summary>
		/// Adds a column whose value is computed for each row.
		/// </summary>
		public void AddComputedField(string name, Type type, ComputeEaiGridPropertyValueDelegate compute)
		{
			_computed[name] = compute;
			_descriptors.RemoveAll(d => d.Name == name);
			_descriptors.Add(new EaiGridPropertyDescriptor(name, type, null));
		}

		/// <summary>
		/// Replaces the rows by one row per object of the list (a null list empties the source).
		/// </summary>
		public void SetDataSource(IList list)
		{
			List<EaiGridRow> rows = new List<EaiGridRow>();
			foreach (object o in list ?? new object[0])
				rows.Add(new EaiGridRow(this, o));
			DataSource = _rows = new BindingList<EaiGridRow>(rows);
		}

		/// <summary>
		/// The sub-list shown for a row's list property (pi).
		/// </summary>
		public abstract EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi);

		/// <summary>
		/// Names of the properties that identify an object.
		/// </summary>
		public abstract string[] GetIndexNames();

		/// <summary>
		/// Reads again the object identified by the key (the values of GetIndexNames).
		/// </summary>
		public abstract object FindObject(object[] key);

		/// <summary>
		/// The key of an object: the values of its GetIndexNames properties.
		/// </summary>
		public object[] GetIndexValue(object element)
		{
			string[] names = GetIndexNames();
			object[] values = new object[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				PropertyInfo pi = _findProperty(element, names[i]);
				values[i] = pi == null ? null : pi.GetValue(element, null);
			}
			return values;
		}

		/// <summary>
		/// The row whose key equals the given one, or null.
		/// </summary>
		public EaiGridRow GetGridRow(object[] key)
		{
			foreach (EaiGridRow row in _rows)
				if (_sameKey((object[])row.Key, key))
					return row;
			return null;
		}

		/// <summary>
		/// Adds a row for the object found by the key; returns its index, or -1 when no object has
		/// that key.
		/// </summary>
		public int Add(object[] key)
		{
			object o = FindObject(key);
			return o == null ? -1 : Add(new EaiGridRow(this, o));
		}

		/// <summary>
		/// Reads the object of the key again and shows it; the row goes when the object is gone.
		/// </summary>
		public void Update(object[] key)
		{
			EaiGridRow row = GetGridRow(key);
			if (row == null)
				return;
			object o = FindObject(key);
			if (o == null)
				Remove(row);
			else
			{
				row.SetObject(o);
				ResetItem(IndexOf(row));
			}
		}

		/// <summary>
		/// Removes the row of the key, if any.
		/// </summary>
		public void Remove(object[] key)
		{
			EaiGridRow row = GetGridRow(key);
			if (row != null)
				Remove(row);
		}

		/// <summary>
		/// Reads every object again (rows whose object is gone are dropped) and refreshes the grid.
		/// </summary>
		public void UpdateAll()
		{
			bool raise = RaiseListChangedEvents;
			RaiseListChangedEvents = false;
			try
			{
				foreach (EaiGridRow row in new List<EaiGridRow>(_rows))
				{
					object o = FindObject((object[])row.Key);
					if (o == null)
						_rows.Remove(row);
					else
						row.SetObject(o);
				}
			}
			finally
			{
				RaiseListChangedEvents = raise;
			}
			ResetBindings(false);
		}

		public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			if (listAccessors != null && listAccessors.Length > 0)
				return base.GetItemProperties(listAccessors);
			return new PropertyDescriptorCollection(_descriptors.ToArray());
		}

		public override string GetListName(PropertyDescriptor[] listAccessors)
		{
			return _elementType.Name;
		}

		internal object GetFieldValue(EaiGridRow row, string name, Hashtable subLists)
		{
			ComputeEaiGridPropertyValueDelegate compute;
			if (_computed.TryGetValue(name, out compute))
				return compute(row, name);
			PropertyInfo pi;
			if (!_fields.TryGetValue(name, out pi))
				pi = _findProperty(row.UnderlyingObject, name);
			if (pi == null || row.UnderlyingObject == null)
				return null;
			if (!_isList(pi.PropertyType))
				return pi.GetValue(row.UnderlyingObject, null);
			if (!subLists.ContainsKey(name))
				subLists[name] = CreateSubList(row, pi);
			return subLists[name];
		}

		internal PropertyDescriptorCollection ItemProperties
		{
			get { return GetItemProperties(null); }
		}

		private PropertyInfo _findProperty(object o, string name)
		{
			PropertyInfo pi;
			if (_fields.TryGetValue(name, out pi))
				return pi;
			return o == null ? null : o.GetType().GetProperty(name);
		}

		private static bool _isList(Type t)
		{
			return typeof(IList).IsAssignableFrom(t) && !t.IsArray;
		}

		private static bool _sameKey(object[] a, object[] b)
		{
			if (a == null || b == null || a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (!Equals(a[i], b[i]))
					return false;
			return true;
		}

		/// <summary>
		/// A column of the grid: a property of the element type, or a computed field (no pi).
		/// </summary>
		private class EaiGridPropertyDescriptor : PropertyDescriptor
		{
			private readonly Type _type;
			private readonly PropertyInfo _pi;

			public EaiGridPropertyDescriptor(string name, Type type, PropertyInfo pi)
				: base(name, null)
			{
				_type = type;
				_pi = pi;
			}

			public override Type ComponentType { get { return typeof(EaiGridRow); } }
			public override Type PropertyType { get { return _type; } }
			public override bool IsReadOnly { get { return _pi == null || !_pi.CanWrite || _isList(_type); } }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }

			public override object GetValue(object component)
			{
				EaiGridRow row = component as EaiGridRow;
				return row == null ? null : row.GetField(Name);
			}

			public override void SetValue(object component, object value)
			{
				EaiGridRow row = (EaiGridRow)component;
				_pi.SetValue(row.UnderlyingObject, value, null);
				OnValueChanged(component, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// One row of an EaiGridDataSource: a business object, its key, and its fields as the grid
	/// reads them (the type descriptor gives the data source's columns, so child tables and
	/// TypeDescriptor-based readers see the same fields).
	/// </summary>
	public class EaiGridRow : CustomTypeDescriptor
	{
		private readonly EaiGridDataSource _source;
		private readonly Hashtable _subLists = new Hashtable();

		internal EaiGridRow(EaiGridDataSource source, object underlyingObject)
		{
			_source = source;
			SetObject(underlyingObject);
		}

		/// <summary>
		/// The business object shown by the row.
		/// </summary>
		public object UnderlyingObject { get; private set; }

		/// <summary>
		/// The row's key (object[]): the values of the data source's GetIndexNames.
		/// </summary>
		public object Key { get; private set; }

		/// <summary>
		/// The value of a property or computed field; for a list property, its sub-list
		/// (an EaiGridDataSource).
		/// </summary>
		public object GetField(string name)
		{
			return _source.GetFieldValue(this, name, _subLists);
		}

		internal void SetObject(object underlyingObject)
		{
			UnderlyingObject = underlyingObject;
			Key = _source.GetIndexValue(underlyingObject);
			_subLists.Clear();
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			return _source.ItemProperties;
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return _source.ItemProperties;
		}

		public override string ToString()
		{
			return UnderlyingObject == null ? "" : UnderlyingObject.ToString();
		}
	}
}
