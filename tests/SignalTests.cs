/*
 * Tests gathering text from string and buffer inputs, one-shot asynchronous gather handlers,
 * filling input and output arrays, pulsing a digital output and reporting which array element
 * changed. Arrive feeds values from a background task so that blocking Gather calls on the test
 * thread see data arrive while they wait. All signals in a test share one owner object.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Xunit;

namespace SplusLibrary.Tests
{
	public class SignalTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own owner.
		/// </summary>
		private readonly SplusObject owner = new SplusObject();

		/// <summary>
		/// Feeds the values to input from another thread, one every 50 ms.
		/// </summary>
		private static void Arrive(StringInput input, params string[] values)
		{
			// The task is not awaited, so values keep arriving while the caller blocks in Gather.
			Task.Run(delegate
			{
				foreach (string value in values)
				{
					Thread.Sleep(50);
					input.UpdateValue(value);
				}
			});
		}

		[Fact]
		public void GatherWaitsForTheMatchOrTheLengthArrivingFromLogic()
		{
			BufferInput input = new BufferInput(100, owner);
			Arrive(input, "Em", "ail\rrest");
			// "Em" alone lacks the delimiter. After "ail\rrest" arrives, Gather returns everything
			// up to and including "\r" and leaves "rest" in the input.
			Assert.Equal("Email\r", Functions.Gather("\r", input, 50).ToString());
			Assert.Equal("rest", input.ToString());

			Arrive(input, "12", "34");
			// Length 6 takes "rest" plus "12", and "34" stays behind.
			Assert.Equal("rest12", Functions.Gather(6, input, 50).ToString());

			CrestronString dest = new CrestronString(20, owner);
			// "4" is already in the input, so this returns at once with the gathered length 2 and
			// puts the text in dest.
			Assert.Equal(2, Functions.Gather(new CrestronString("4", owner), input, dest));
			Assert.Equal("34", dest.ToString());
			Arrive(input, "ab");
			Assert.Equal(2, Functions.Gather(2, input, dest, 50));
			Assert.Equal("ab", dest.ToString());
		}

		[Fact]
		public void GatherTimesOutEmptyAndLeavesTheInput()
		{
			StringInput input = new StringInput(100, owner);
			input.UpdateValue("partial");
			CrestronString dest = new CrestronString("old", owner);
			// On timeout the text form returns empty and the count form returns 0; neither the
			// input nor dest is touched.
			Assert.Equal("", Functions.Gather("\r", input, 2).ToString());
			Assert.Equal(0, Functions.Gather(10, input, dest, 2));
			Assert.Equal("partial", input.ToString());
			Assert.Equal("old", dest.ToString());
		}

		[Fact]
		public void GatherAsyncRunsTheHandlerOnceAndCanBeRearmedOrRemoved()
		{
			BufferInput input = new BufferInput(100, owner);
			BlockingCollection<string> gathered = new BlockingCollection<string>();
			Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler handler = delegate(BufferInput from, CrestronString text)
			{
				gathered.Add(text.ToString());
			};
			string result;

			// With nothing armed, remove and rearm both return 0. A second GatherAsync on an armed
			// input returns 0 and does not replace the first.
			Assert.Equal(0, Functions.RemoveGatherAsync(input));
			Assert.Equal(0, Functions.RearmGatherAsync(input));
			Assert.Equal(1, Functions.GatherAsync(",", input, handler));
			Assert.Equal(0, Functions.GatherAsync(3, input, handler));
			input.UpdateValue("a,b");
			// The handler runs off the test thread, so its results pass through the blocking
			// collection with a timeout.
			Assert.True(gathered.TryTake(out result, 2000));
			Assert.Equal("a,", result);
			Assert.Equal("b", input.ToString());

			input.UpdateValue(",c");
			// The handler fires once: ",c" goes unseen until RearmGatherAsync, which then gathers
			// "b," from what was already buffered and leaves "c".
			Assert.False(gathered.TryTake(out result, 200));
			Assert.Equal(1, Functions.RearmGatherAsync(input));
			Assert.True(gathered.TryTake(out result, 2000));
			Assert.Equal("b,", result);

			Assert.Equal(1, Functions.GatherAsync(5, input, handler, 1));
			Assert.True(gathered.TryTake(out result, 2000));
			// Only "c" is there and length 5 never fills, so after the timeout of 1 the handler
			// gets an empty string and the input keeps "c".
			Assert.Equal("", result);
			Assert.Equal("c", input.ToString());

			Assert.Equal(1, Functions.GatherAsync(new CrestronString("x", owner), input, handler, -1));
			// The handler is removed before "x" arrives, so nothing is delivered.
			Assert.Equal(1, Functions.RemoveGatherAsync(input));
			input.UpdateValue("x");
			Assert.False(gathered.TryTake(out result, 200));
		}

		[Fact]
		public void SetArraySetsEveryElementOfAnInOutArray()
		{
			InOutArray<StringInput> strings = new InOutArray<StringInput>(2);
			InOutArray<BufferInput> buffers = new InOutArray<BufferInput>(2);
			InOutArray<DigitalOutput> digitals = new InOutArray<DigitalOutput>(2);
			InOutArray<AnalogOutput> analogs = new InOutArray<AnalogOutput>(2);
			InOutArray<StringOutput> outputs = new InOutArray<StringOutput>(2);
			// InOutArray is indexed from 1; slots 0 and 3 throw, as the end of the test checks.
			for (int ii = 1; ii <= 2; ii++)
			{
				strings[ii] = new StringInput(5, owner);
				buffers[ii] = new BufferInput(5, owner);
				digitals[ii] = new DigitalOutput();
				analogs[ii] = new AnalogOutput();
				outputs[ii] = new StringOutput();
			}

			Functions.SetArray(strings, "abc");
			// Capacity 5 cuts "abcdefg" to "abcde" and replaces the string input's text. The
			// buffer inputs append "def" to "abc" and are cut the same way.
			Functions.SetArray(strings, "abcdefg");
			Functions.SetArray(buffers, "abc");
			Functions.SetArray(buffers, "def");
			// A digital value of 7 reads back as 1.
			Functions.SetArray(digitals, 7);
			Functions.SetArray(analogs, (ushort)500);
			Functions.SetArray(outputs, "out");

			for (int ii = 1; ii <= 2; ii++)
			{
				Assert.Equal("abcde", strings[ii].ToString());
				Assert.Equal("abcde", buffers[ii].ToString());
				Assert.Equal(1, digitals[ii].Value);
				Assert.Equal(500, analogs[ii].Value);
				Assert.Equal("out", outputs[ii].Value);
			}
			Assert.Throws<IndexOutOfRangeException>(delegate { object outside = strings[3]; });
			Assert.Throws<IndexOutOfRangeException>(delegate { object outside = strings[0]; });
		}

		[Fact]
		public void PulseDrivesTheOutputHighThenLow()
		{
			DigitalOutput output = new DigitalOutput();
			Functions.Pulse(10, output);
			Assert.Equal(1, output.Value);
			// The output is still high 30 ms after Pulse(10); the test then polls for up to 2 s
			// for the drop to 0.
			Thread.Sleep(30);
			Assert.Equal(1, output.Value);
			SpinWait.SpinUntil(delegate { return output.Value == 0; }, 2000);
			Assert.Equal(0, output.Value);
		}

		[Fact]
		public void AnArrayInputTellsItsIndex()
		{
			InOutArray<StringInput> inputs = new InOutArray<StringInput>(4);
			ushort raised = 0;
			for (int ii = 1; ii <= 4; ii++)
			{
				inputs[ii] = new StringInput(10, owner);
				inputs[ii].Changed += delegate(object sender, SignalEventArgs args) { raised = Functions.GetLastModifiedArrayIndex(args); };
			}

			inputs[3].UpdateValue("x");
			// The 1-based index reaches both the Changed handler's args and the owner, so the
			// third input reports 3.
			Assert.Equal(3, raised);
			Assert.Equal(3, Functions.GetLastModifiedArrayIndex(owner));
			// For one row of four inputs, both counts read 4.
			Assert.Equal(4u, Functions.GetNumArrayCols(inputs));
			Assert.Equal(4u, Functions.GetNumArrayRows(inputs));
		}

		[Fact]
		public void ClearBufferEmptiesABufferInput()
		{
			BufferInput input = new BufferInput(10, owner);
			input.UpdateValue("abc");
			Functions.ClearBuffer(input);
			Assert.Equal("", input.ToString());
		}
	}
}
