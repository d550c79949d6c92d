using System;
using System.Collections.Generic;
using System.Reflection;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// The base of a script structure. A compiled structure declares a (SplusObject, bool) constructor,
	/// through which ResizeArray builds new elements of a structure array.
	/// </summary>
	public class SplusStructureBase
	{
		/// <summary>
		/// Creates a structure owned by a module.
		/// </summary>
		/// <param name="owner">The module that owns the structure</param>
		public SplusStructureBase(SplusObject owner)
		{
			Owner = owner;
		}

		/// <summary>
		/// The module that owns the structure.
		/// </summary>
		public SplusObject Owner { get; private set; }

		/// <summary>
		/// The structure's public fields with their values, as the host reads them.
		/// </summary>
		public IList<KeyValuePair<string, object>> CustomAttributeList { get; private set; }

		/// <summary>
		/// Rebuilds CustomAttributeList from the current values of the structure's public fields.
		/// </summary>
		/// <param name="writable">false hands the host a read-only list</param>
		public void PopulateCustomAttributeList(bool writable)
		{
			List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				list.Add(new KeyValuePair<string, object>(field.Name, field.GetValue(this)));
			}
			CustomAttributeList = writable ? (IList<KeyValuePair<string, object>>)list : list.AsReadOnly();
		}
	}
}
