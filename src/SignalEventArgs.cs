using System;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// Tells the change handlers of an input which array element changed.
	/// </summary>
	public class SignalEventArgs : EventArgs
	{
		/// <summary>
		/// Creates the arguments.
		/// </summary>
		/// <param name="lastModified">The index of the element that changed, 0 outside an array</param>
		public SignalEventArgs(ushort lastModified)
		{
			LastModified = lastModified;
		}

		/// <summary>
		/// The index of the element that changed, 0 outside an array.
		/// </summary>
		public ushort LastModified { get; private set; }
	}
}
