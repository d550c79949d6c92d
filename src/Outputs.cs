using System;
using System.Threading.Tasks;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// A digital signal that a module drives.
	/// </summary>
	public class DigitalOutput
	{
		private volatile int value;

		/// <summary>
		/// 0 or 1; any nonzero value drives it to 1.
		/// </summary>
		public int Value
		{
			get { return value; }
			set { this.value = value != 0 ? 1 : 0; }
		}

		/// <summary>
		/// Drives the output to 1 now and back to 0 after time hundredths of a second, without blocking.
		/// </summary>
		public void Pulse(int time)
		{
			Value = 1;
			Task.Delay(time * 10).ContinueWith(delegate { Value = 0; });
		}
	}

	/// <summary>
	/// An analog signal that a module drives.
	/// </summary>
	public class AnalogOutput
	{
		/// <summary>
		/// The value that logic reads.
		/// </summary>
		public ushort Value { get; set; }
	}

	/// <summary>
	/// A serial signal that a module drives.
	/// </summary>
	public class StringOutput
	{
		/// <summary>
		/// The value that logic reads.
		/// </summary>
		public string Value { get; private set; }

		/// <summary>
		/// Sets the value that logic reads.
		/// </summary>
		public void UpdateValue(string text)
		{
			Value = text;
		}
	}
}
