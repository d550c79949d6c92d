using System;
using System.Threading;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace Example
{
	/// <summary>
	/// Does what a compiled module does with the library: makes its runtime objects, lets a value
	/// arrive on an input as logic would, and calls the built-in functions on them.
	/// </summary>
	public class Program
	{
		public static void Main()
		{
			SplusObject module = new SplusObject();
			BufferInput rx = new BufferInput(100, module);
			CrestronString reply = new CrestronString("Temp=072F;Mode=Heat", module);

			// A device's answer arrives on the input in two pieces, from another thread.
			Thread device = new Thread(delegate()
			{
				rx.UpdateValue("VOL=");
				Thread.Sleep(100);
				rx.UpdateValue("42\r");
			});
			device.Start();

			// Gather waits (at most 2 seconds here) until the carriage return has arrived.
			CrestronString line = Functions.Gather("\r", rx, 20);
			device.Join();
			Console.WriteLine("Gather(\"\\r\", rx, 20) = \"{0}\"", line.ToString().TrimEnd('\r'));

			int equals = Functions.Find("=", line);
			CrestronString volume = Functions.Mid(line, equals + 1, 2);
			Console.WriteLine("Find(\"=\", line)       = {0}", equals);
			Console.WriteLine("Mid(line, {0}, 2)       = \"{1}\"", equals + 1, volume);
			Console.WriteLine("Atoi(volume)          = {0}", Functions.Atoi(volume));
			Console.WriteLine("ItoHex(Atoi(volume))  = \"{0}\"", Functions.ItoHex(Functions.Atoi(volume)));
			Console.WriteLine("Atoi(reply)           = {0}", Functions.Atoi(reply));
			Console.WriteLine("Upper(reply)          = \"{0}\"", Functions.Upper(reply));
			Console.WriteLine("Time()                = \"{0}\"", Functions.Time());
		}
	}
}
