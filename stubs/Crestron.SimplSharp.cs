// Stand-in for the maker's SDK namespace Crestron.SimplSharp, which cannot be had here: only the
// members that src/Functions.cs calls. The platform it describes is a control processor whose
// clock and time zone live in NativeInterop.CoreDLL.
using System;
using System.Threading;
using NativeInterop;

namespace Crestron.SimplSharp
{
	/// <summary>
	/// A re-entrant lock.
	/// </summary>
	public class CCriticalSection
	{
		private readonly object sync = new object();

		/// <summary>
		/// Waits for the lock and takes it; the thread that holds it may enter again.
		/// </summary>
		public void Enter()
		{
			Monitor.Enter(sync);
		}

		/// <summary>
		/// Releases one Enter.
		/// </summary>
		public void Leave()
		{
			Monitor.Exit(sync);
		}
	}

	/// <summary>
	/// The control processor's environment.
	/// </summary>
	public static class CrestronEnvironment
	{
		/// <summary>
		/// Returns the device's local time.
		/// </summary>
		public static DateTime GetLocalTime()
		{
			SYSTEMTIME time = new SYSTEMTIME();
			CoreDLL.GetLocalTime(ref time);
			return new DateTime(time.wYear, time.wMonth, time.wDay, time.wHour, time.wMinute, time.wSecond, time.wMilliseconds);
		}
	}

	/// <summary>
	/// The control processor's error log.
	/// </summary>
	public static class ErrorLog
	{
		/// <summary>
		/// Writes the message to standard error.
		/// </summary>
		public static void Error(string message)
		{
			Console.Error.Write(message);
		}
	}

	/// <summary>
	/// What the platform is.
	/// </summary>
	public static class InitialParametersClass
	{
		/// <summary>
		/// True only on Windows CE.
		/// </summary>
		public static bool IsPlatformWindowsCe()
		{
			return Environment.OSVersion.Platform == PlatformID.WinCE;
		}

		/// <summary>
		/// True when not on Windows CE.
		/// </summary>
		public static bool IsRunningOnMonoOrDotNet()
		{
			return !IsPlatformWindowsCe();
		}

		/// <summary>
		/// False: this is a control processor, not a server.
		/// </summary>
		public static bool IsPlatformPc()
		{
			return false;
		}
	}
}
