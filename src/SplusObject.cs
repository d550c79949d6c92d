using System;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// The base of a compiled module: the owner of its strings, signals and sockets.
	/// </summary>
	public class SplusObject
	{
		/// <summary>
		/// The index of the array element whose input changed last; inputs in an InOutArray set it.
		/// </summary>
		public int LastModifiedArrayIndex { get; set; }
	}
}
