// Stand-in for NativeInterop, the control processor's OS calls, which this machine does not have:
// only the types and members that src/Functions.cs uses. CoreDLL plays the device: its clock is
// kept as an offset from this machine's clock, and its time zone is this machine's until
// SetTimeZoneInformation sets another.
using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	/// <summary>
	/// A date and time, field by field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct SYSTEMTIME
	{
		public ushort wYear;
		public ushort wMonth;
		public ushort wDayOfWeek;
		public ushort wDay;
		public ushort wHour;
		public ushort wMinute;
		public ushort wSecond;
		public ushort wMilliseconds;
	}

	/// <summary>
	/// A time zone: biases in minutes, with UTC = local time + bias (+ the standard or daylight bias).
	/// </summary>
	public struct TimeZoneInformation
	{
		public int bias;
		public string standardName;
		public SYSTEMTIME standardDate;
		public int standardBias;
		public string daylightName;
		public SYSTEMTIME daylightDate;
		public int daylightBias;
	}

	/// <summary>
	/// A time zone as the registry stores it (the TZI value), 44 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct REGTZI
	{
		public int Bias;
		public int StandardBias;
		public int DaylightBias;
		public SYSTEMTIME StandardDate;
		public SYSTEMTIME DaylightDate;
	}

	/// <summary>
	/// What GetTimeZoneInformation returns.
	/// </summary>
	public static class SystemTimeConstants
	{
		public const int TIME_ZONE_ID_UNKNOWN = 0;
		public const int TIME_ZONE_ID_STANDARD = 1;
		public const int TIME_ZONE_ID_DAYLIGHT = 2;
	}

	/// <summary>
	/// The device's clock, time zone and thread priority.
	/// </summary>
	public static class CoreDLL
	{
		private static TimeSpan clockOffset = TimeSpan.Zero;
		private static bool zoneSet;
		private static TimeZoneInformation zone;
		[ThreadStatic]
		private static int threadPriority;

		private static DateTime Now()
		{
			return DateTime.Now + clockOffset;
		}

		/// <summary>
		/// Fills in the device's local time.
		/// </summary>
		public static void GetLocalTime(ref SYSTEMTIME time)
		{
			DateTime now = Now();
			time.wYear = (ushort)now.Year;
			time.wMonth = (ushort)now.Month;
			time.wDayOfWeek = (ushort)now.DayOfWeek;
			time.wDay = (ushort)now.Day;
			time.wHour = (ushort)now.Hour;
			time.wMinute = (ushort)now.Minute;
			time.wSecond = (ushort)now.Second;
			time.wMilliseconds = (ushort)now.Millisecond;
		}

		/// <summary>
		/// Moves the device's clock to time.
		/// </summary>
		/// <returns>Nonzero, or 0 with nothing changed when the fields make no valid date and time</returns>
		public static int SetLocalTime(ref SYSTEMTIME time)
		{
			DateTime wanted;
			try
			{
				wanted = new DateTime(time.wYear, time.wMonth, time.wDay, time.wHour, time.wMinute, time.wSecond, time.wMilliseconds);
			}
			catch (ArgumentOutOfRangeException)
			{
				return 0;
			}
			clockOffset = wanted - DateTime.Now;
			return 1;
		}

		/// <summary>
		/// Describes the device's time zone.
		/// </summary>
		/// <returns>TIME_ZONE_ID_UNKNOWN for a zone without daylight saving, else whether the
		/// device's now is in standard or daylight time</returns>
		public static int GetTimeZoneInformation(out TimeZoneInformation info)
		{
			DateTime now = Now();
			if (zoneSet)
			{
				info = zone;
				if (zone.daylightDate.wMonth == 0) return SystemTimeConstants.TIME_ZONE_ID_UNKNOWN;
				DateTime start = SwitchDate(zone.daylightDate, now.Year);
				DateTime end = SwitchDate(zone.standardDate, now.Year);
				bool daylight = start < end ? now >= start && now < end : now >= start || now < end;
				return daylight ? SystemTimeConstants.TIME_ZONE_ID_DAYLIGHT : SystemTimeConstants.TIME_ZONE_ID_STANDARD;
			}
			TimeZoneInfo local = TimeZoneInfo.Local;
			info = new TimeZoneInformation();
			info.bias = -(int)local.BaseUtcOffset.TotalMinutes;
			info.standardName = local.StandardName;
			info.daylightName = local.DaylightName;
			if (!local.SupportsDaylightSavingTime) return SystemTimeConstants.TIME_ZONE_ID_UNKNOWN;
			foreach (TimeZoneInfo.AdjustmentRule rule in local.GetAdjustmentRules())
			{
				if (rule.DateStart <= now && now <= rule.DateEnd) info.daylightBias = -(int)rule.DaylightDelta.TotalMinutes;
			}
			return local.IsDaylightSavingTime(now) ? SystemTimeConstants.TIME_ZONE_ID_DAYLIGHT : SystemTimeConstants.TIME_ZONE_ID_STANDARD;
		}

		/// <summary>
		/// The moment in year that a zone's switch rule names: the wDay-th (5: the last) wDayOfWeek
		/// of wMonth, at wHour:wMinute.
		/// </summary>
		private static DateTime SwitchDate(SYSTEMTIME rule, int year)
		{
			DateTime first = new DateTime(year, rule.wMonth, 1, rule.wHour, rule.wMinute, 0);
			DateTime day = first.AddDays((rule.wDayOfWeek - (int)first.DayOfWeek + 7) % 7 + (rule.wDay - 1) * 7);
			while (day.Month != rule.wMonth) day = day.AddDays(-7);
			return day;
		}

		/// <summary>
		/// Makes the device report info as its time zone from now on.
		/// </summary>
		public static void SetTimeZoneInformation(ref TimeZoneInformation info)
		{
			zone = info;
			zoneSet = true;
		}

		/// <summary>
		/// Returns the calling thread's priority.
		/// </summary>
		public static int GetCurrentThreadPriority()
		{
			return threadPriority;
		}

		/// <summary>
		/// Sets the calling thread's priority.
		/// </summary>
		public static void SetCurrentThreadPriority(int priority)
		{
			threadPriority = priority;
		}
	}
}
