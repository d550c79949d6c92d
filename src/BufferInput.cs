using System;
using System.Threading;
using Amib.Threading.Internal;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// A serial input that keeps what arrives: each value is appended, and what does not fit the
	/// capacity is dropped. It can hold one asynchronous gather.
	/// </summary>
	public class BufferInput : StringInput
	{
		/// <summary>
		/// The last gather armed: a match, or with a null match a length.
		/// </summary>
		private string gatherMatch;
		private int gatherLength;
		private int gatherTimeout;
		private SmartThreadSPLUSGLobalEventHandler gatherHandler;

		private bool armed;
		private int armings;
		private Timer timer;

		/// <summary>
		/// Creates an empty buffer.
		/// </summary>
		/// <param name="capacity">The maximum number of characters</param>
		/// <param name="owner">The owning module</param>
		public BufferInput(int capacity, SplusObject owner) : base(capacity, owner)
		{
		}

		/// <summary>
		/// Appends an arriving value.
		/// </summary>
		protected override void Arrive(string text)
		{
			Append(text);
		}

		/// <summary>
		/// Arms a gather through match: handler gets the gathered text, or an empty one on timeout.
		/// </summary>
		/// <returns>1, or 0 when a gather is armed already</returns>
		public int GatherAsync(string match, SmartThreadSPLUSGLobalEventHandler handler, int timeout)
		{
			return Arm(match, 0, handler, timeout);
		}

		/// <summary>
		/// Arms a gather of length characters: handler gets the gathered text, or an empty one on timeout.
		/// </summary>
		/// <returns>1, or 0 when a gather is armed already</returns>
		public int GatherAsync(int length, SmartThreadSPLUSGLobalEventHandler handler, int timeout)
		{
			return Arm(null, length, handler, timeout);
		}

		/// <summary>
		/// Arms the last gather again.
		/// </summary>
		/// <returns>1, or 0 when there is none or one is armed</returns>
		public int RearmGather()
		{
			if (gatherHandler == null) return 0;
			return Arm(gatherMatch, gatherLength, gatherHandler, gatherTimeout);
		}

		/// <summary>
		/// Disarms the armed gather.
		/// </summary>
		/// <returns>1 when one was armed, else 0</returns>
		public int RemoveGather()
		{
			lock (Sync)
			{
				if (!armed) return 0;
				Disarm();
				return 1;
			}
		}

		private int Arm(string match, int length, SmartThreadSPLUSGLobalEventHandler handler, int timeout)
		{
			lock (Sync)
			{
				if (armed) return 0;
				gatherMatch = match;
				gatherLength = length;
				gatherHandler = handler;
				gatherTimeout = timeout;
				armed = true;
				armings++;
				if (timeout >= 0) timer = new Timer(TimedOut, armings, timeout * 100, Timeout.Infinite);
			}
			// The text that completes the gather may be there already.
			SendValueToLogic();
			return 1;
		}

		private void Disarm()
		{
			armed = false;
			if (timer != null) timer.Dispose();
			timer = null;
		}

		private void TimedOut(object arming)
		{
			lock (Sync)
			{
				if (!armed || (int)arming != armings) return;
				Disarm();
				Run("");
			}
		}

		private void Run(string gathered)
		{
			SmartThreadSPLUSGLobalEventHandler handler = gatherHandler;
			CrestronString text = new CrestronString(gathered, Owner);
			ThreadPool.QueueUserWorkItem(delegate { handler(this, text); });
		}

		/// <summary>
		/// Wakes waiting gathers, and completes the armed gather when the text now holds it.
		/// </summary>
		public override void SendValueToLogic()
		{
			lock (Sync)
			{
				base.SendValueToLogic();
				if (!armed) return;
				int count = Completes(gatherMatch, gatherLength);
				if (count < 0) return;
				Disarm();
				Run(Take(count));
			}
		}
	}
}
