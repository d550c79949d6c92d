using System;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// A serial input: a string whose value arrives from logic.
	/// </summary>
	public class StringInput : CrestronString
	{
		/// <summary>
		/// Creates an empty input.
		/// </summary>
		/// <param name="capacity">The maximum number of characters</param>
		/// <param name="owner">The owning module</param>
		public StringInput(int capacity, SplusObject owner) : base(capacity, owner)
		{
		}

		/// <summary>
		/// The input's index in its InOutArray, 0 outside one.
		/// </summary>
		internal ushort Index;

		/// <summary>
		/// Raised when a value arrives, with the input's array index.
		/// </summary>
		public event EventHandler<SignalEventArgs> Changed;

		/// <summary>
		/// A value arriving from logic: it replaces the text, cut to the capacity.
		/// </summary>
		public void UpdateValue(string text)
		{
			lock (Sync)
			{
				Arrive(text);
			}
			Owner.LastModifiedArrayIndex = Index;
			EventHandler<SignalEventArgs> changed = Changed;
			if (changed != null) changed(this, new SignalEventArgs(Index));
			SendValueToLogic();
		}

		/// <summary>
		/// Puts an arriving value into the text.
		/// </summary>
		protected virtual void Arrive(string text)
		{
			Value.Length = 0;
			Append(text);
		}

		/// <summary>
		/// Returns how many leading characters complete a gather for match (or, when match is null,
		/// for length characters), -1 while the text does not.
		/// </summary>
		protected int Completes(string match, int length)
		{
			if (match == null) return Value.Length >= length ? length : -1;
			int pos = ToString().IndexOf(match, StringComparison.Ordinal);
			return pos < 0 ? -1 : pos + match.Length;
		}

		/// <summary>
		/// Takes count leading characters off the text and returns them.
		/// </summary>
		protected string Take(int count)
		{
			string taken = Value.ToString(0, count);
			Value.Remove(0, count);
			return taken;
		}

		/// <summary>
		/// Waits until the text completes the gather, then takes it off; null on timeout.
		/// </summary>
		private string Gather(string match, int length, int timeout)
		{
			DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout * 100.0);
			lock (Sync)
			{
				int count;
				while ((count = Completes(match, length)) < 0)
				{
					int wait = Timeout.Infinite;
					if (timeout >= 0)
					{
						wait = (int)Math.Ceiling((deadline - DateTime.UtcNow).TotalMilliseconds);
						if (wait <= 0) return null;
					}
					Monitor.Wait(Sync, wait);
				}
				return Take(count);
			}
		}

		private CrestronString Gathered(string taken)
		{
			return new CrestronString(taken ?? "", Owner);
		}

		private static int Gathered(string taken, CrestronString dest)
		{
			if (taken == null) return 0;
			dest.ClearBuffer();
			dest.Append(taken);
			return dest.Len();
		}

		/// <summary>
		/// Waits until the text holds match and takes everything through the match off the input.
		/// </summary>
		/// <param name="match">The text to wait for</param>
		/// <param name="timeout">In tenths of a second; -1 waits for ever</param>
		/// <returns>The gathered text, empty on timeout</returns>
		public CrestronString Gather(string match, int timeout)
		{
			return Gathered(Gather(match, 0, timeout));
		}

		/// <summary>
		/// Waits until the text holds length characters and takes them off the input.
		/// </summary>
		/// <param name="length">The number of characters</param>
		/// <param name="timeout">In tenths of a second; -1 waits for ever</param>
		/// <returns>The gathered text, empty on timeout</returns>
		public CrestronString Gather(int length, int timeout)
		{
			return Gathered(Gather(null, length, timeout));
		}

		/// <summary>
		/// Gathers through match into dest.
		/// </summary>
		/// <returns>The length of dest, 0 on timeout</returns>
		public int Gather(string match, CrestronString dest, int timeout)
		{
			return Gathered(Gather(match, 0, timeout), dest);
		}

		/// <summary>
		/// Gathers length characters into dest.
		/// </summary>
		/// <returns>The length of dest, 0 on timeout</returns>
		public int Gather(int length, CrestronString dest, int timeout)
		{
			return Gathered(Gather(null, length, timeout), dest);
		}
	}
}
