using System;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// An array of signals, indexed from 1 to Length.
	/// </summary>
	public class InOutArray<T>
	{
		private readonly T[] items;

		/// <summary>
		/// Creates an array of length empty elements.
		/// </summary>
		public InOutArray(int length)
		{
			items = new T[length];
		}

		/// <summary>
		/// The number of elements.
		/// </summary>
		public uint Length
		{
			get { return (uint)items.Length; }
		}

		/// <summary>
		/// The element at index, from 1 to Length; outside that, IndexOutOfRangeException. A StringInput
		/// placed here learns its index.
		/// </summary>
		public T this[int index]
		{
			get { return items[index - 1]; }
			set
			{
				items[index - 1] = value;
				StringInput input = value as StringInput;
				if (input != null) input.Index = (ushort)index;
			}
		}
	}
}
