/*
 * Exercises the library's device clock, date, time zone, daylight-saving, GMT offset and tick
 * functions against the process's own clock and TZ setting. The constructor switches to the
 * invariant culture so formatted dates and times compare as fixed text. Dispose undoes every
 * change in turn: the culture, then TZ, then the device date and clock, copied from the system's
 * current local time.
 */
using System;
using System.Globalization;
using System.Threading;
using Crestron.Logos.SplusLibrary;
using Xunit;

namespace SplusLibrary.Tests
{
	/// <summary>
	/// The clock and time zone tests move the device's clock and zone, so they run one at a time,
	/// in the invariant culture, and put both back.
	/// </summary>
	[Collection("Device clock")]
	public class PlatformTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor body, so this holds the caller's culture,
		/// not the invariant one set below.
		/// </summary>
		private readonly CultureInfo culture = CultureInfo.CurrentCulture;
		/// <summary>
		/// This is null when TZ was unset, and passing null back through SetZone removes the
		/// variable rather than setting it empty.
		/// </summary>
		private readonly string zone = Environment.GetEnvironmentVariable("TZ");

		public PlatformTests()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		public void Dispose()
		{
			CultureInfo.CurrentCulture = culture;
			// The zone goes back first so that DateTime.Now below is read in the restored zone
			// before it is written to the device.
			SetZone(zone);
			DateTime now = DateTime.Now;
			Functions.SetDate(now.Month, now.Day, now.Year);
			Functions.SetClock(now.Hour, now.Minute, now.Second);
		}

		private static void SetZone(string name)
		{
			Environment.SetEnvironmentVariable("TZ", name);
			// Without this, cached local-zone data would keep the old TZ for later local-time
			// conversions.
			TimeZoneInfo.ClearCachedData();
		}

		[Fact]
		public void GetSeriesIsFourOffWindowsCe()
		{
			Assert.Equal(4, Functions.GetSeries());
		}

		[Fact]
		public void SetClockMovesTheTimeAndRefusesAnInvalidOne()
		{
			Functions.SetClock(10, 20, 20);
			// StartsWith tolerates the seconds moving from 20 to any of 21–29 between setting and
			// reading.
			Assert.StartsWith("10:20:2", Functions.Time().ToString());
			Assert.Equal(10, Functions.GetHourNum());
			Assert.Equal(20, Functions.GetMinutesNum());

			// Hour 25 is out of range, so the clock keeps 10:20.
			Functions.SetClock(25, 0, 0);
			Assert.Equal(10, Functions.GetHourNum());
			Assert.Equal(20, Functions.GetMinutesNum());
		}

		[Fact]
		public void SetDateMovesTheDateAndRefusesAnInvalidOne()
		{
			Functions.SetDate(7, 15, 1998);
			// Month 15 is out of range, so the date set just above stays. 15 July 1998 is a
			// Wednesday, which GetDayOfWeekNum reports as 3, counting Sunday as 0.
			Functions.SetDate(15, 7, 1998);

			Assert.Equal("07/15/1998", Functions.Date(1).ToString());
			Assert.Equal("15/07/1998", Functions.Date(2).ToString());
			Assert.Equal("1998/07/15", Functions.Date(3).ToString());
			Assert.Equal("07/15/98", Functions.Date(4).ToString());
			Assert.Equal("Wednesday", Functions.Day().ToString());
			Assert.Equal("July", Functions.Month().ToString());
			Assert.Equal(1998, Functions.GetYearNum());
			Assert.Equal(7, Functions.GetMonthNum());
			Assert.Equal(15, Functions.GetDateNum());
			Assert.Equal(3, Functions.GetDayOfWeekNum());
		}

		[Fact]
		public void GetDstAndGetGmtOffsetFollowTheZoneAndTheDeviceDate()
		{
			SetZone("Etc/UTC");
			// A zone with no daylight saving reports 2.
			Assert.Equal(2, Functions.GetDst());
			Assert.Equal(0, Functions.GetGmtOffset());

			// A daylight-saving zone in standard time has daylight saving off (0), not unsupported (2).
			SetZone("America/New_York");
			Functions.SetDate(1, 15, 2025);
			Assert.Equal(0, Functions.GetDst());
			// Offsets are minutes east of UTC: -300 is five hours behind, and in July daylight
			// saving makes it -240.
			Assert.Equal(-300, Functions.GetGmtOffset());

			Functions.SetDate(7, 15, 2025);
			Assert.Equal(1, Functions.GetDst());
			Assert.Equal(-240, Functions.GetGmtOffset());

			// The zone that SetGmtOffset sets stays for the rest of the process.
			Assert.Equal(0, Functions.SetGmtOffset(330));
			Assert.Equal(330, Functions.GetGmtOffset());
			// The fixed +330 offset has no daylight saving, so GetDst reports 2.
			Assert.Equal(2, Functions.GetDst());

			Functions.SetDate(1, 15, 2025);
			Assert.Equal(0, Functions.SetGmtOffset(-210));
			Assert.Equal(-210, Functions.GetGmtOffset());
			Assert.Equal(0, Functions.GetDst());

			Functions.SetDate(7, 15, 2025);
			// -210 gives a zone that does observe daylight saving: with the July date the offset
			// moves 60 minutes to -150 and GetDst turns to 1.
			Assert.Equal(-150, Functions.GetGmtOffset());
			Assert.Equal(1, Functions.GetDst());

			// An offset of 7 minutes is refused with -1, and the offset stays -150.
			Assert.Equal(-1, Functions.SetGmtOffset(7));
			Assert.Equal(-150, Functions.GetGmtOffset());
		}

		[Fact]
		public void DelaySleepsInHundredthsAndTheTickCountersFollow()
		{
			int ticks = Functions.GetTicks();
			int hundredths = Functions.GetHSeconds();
			// 20 hundredths is 200 ms, so both counters should advance by about 20; the range
			// 19–60 leaves room for rounding and scheduling delay.
			Functions.Delay(20);
			Functions.ProcessLogic();
			Assert.InRange(Functions.GetTicks() - ticks, 19, 60);
			Assert.InRange(Functions.GetHSeconds() - hundredths, 19, 60);
		}
	}
}
