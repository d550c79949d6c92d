// Stand-in for the thread-pool library's namespace Amib.Threading.Internal: only the handler type
// that BufferInput.GatherAsync runs on a pool thread.
using System;
using Crestron.Logos.SplusObjects;

namespace Amib.Threading.Internal
{
	/// <summary>
	/// Handles the end of an asynchronous gather.
	/// </summary>
	/// <param name="input">The BufferInput gathered from</param>
	/// <param name="gathered">The gathered text, empty on timeout</param>
	public delegate void SmartThreadSPLUSGLobalEventHandler(BufferInput input, CrestronString gathered);
}
