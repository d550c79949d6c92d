// Stand-in for the control processor's registry (Microsoft.Win32), which this machine does not have:
// only what SetGmtOffset in src/Functions.cs calls. The root key holds "\Time Zones", whose sub keys
// are this machine's time zones, each with the TZI, Std and Dlt values that the device keeps.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using NativeInterop;

namespace Microsoft.Win32
{
	/// <summary>
	/// The device's registry.
	/// </summary>
	public static class Registry
	{
		/// <summary>
		/// The root key, which holds the time-zones key.
		/// </summary>
		public static readonly RegistryKey LocalMachine = new RegistryKey(true, null);
	}

	/// <summary>
	/// A key of the device's registry: the root, the time-zones key or one time zone's key.
	/// </summary>
	public sealed class RegistryKey
	{
		private readonly bool root;
		private readonly TimeZoneInfo zone;

		internal RegistryKey(bool root, TimeZoneInfo zone)
		{
			this.root = root;
			this.zone = zone;
		}

		/// <summary>
		/// Opens the time-zones key from the root, or a time zone by its id from the time-zones key.
		/// </summary>
		/// <returns>The key, or null when there is none of that name</returns>
		public RegistryKey OpenSubKey(string name)
		{
			if (root) return name == @"\Time Zones" ? new RegistryKey(false, null) : null;
			if (zone != null) return null;
			TimeZoneInfo found = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == name);
			return found == null ? null : new RegistryKey(false, found);
		}

		/// <summary>
		/// Lists the time zones' ids under the time-zones key; other keys have no sub keys.
		/// </summary>
		public string[] GetSubKeyNames()
		{
			if (root || zone != null) return new string[0];
			return TimeZoneInfo.GetSystemTimeZones().Select(z => z.Id).ToArray();
		}

		/// <summary>
		/// Returns a time zone's value: "TZI" (its present rule as the bytes of a REGTZI), "Std" or
		/// "Dlt" (its names).
		/// </summary>
		/// <returns>The value, or null when there is none of that name</returns>
		public object GetValue(string name)
		{
			if (zone == null) return null;
			if (name == "Std") return zone.StandardName;
			if (name == "Dlt") return zone.DaylightName;
			if (name == "TZI") return Tzi();
			return null;
		}

		/// <summary>
		/// Returns a time zone's value, or defaultValue when there is none of that name.
		/// </summary>
		public object GetValue(string name, object defaultValue)
		{
			return GetValue(name) ?? defaultValue;
		}

		/// <summary>
		/// Closes the key.
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// The zone's base bias and, when its last rule runs on without end and switches on floating
		/// dates, that rule's daylight bias and switch dates.
		/// </summary>
		private byte[] Tzi()
		{
			REGTZI tzi = new REGTZI();
			tzi.Bias = -(int)zone.BaseUtcOffset.TotalMinutes;
			TimeZoneInfo.AdjustmentRule rule = zone.GetAdjustmentRules().LastOrDefault();
			if (rule != null && rule.DateEnd == DateTime.MaxValue.Date && !rule.DaylightTransitionStart.IsFixedDateRule && !rule.DaylightTransitionEnd.IsFixedDateRule)
			{
				tzi.DaylightBias = -(int)rule.DaylightDelta.TotalMinutes;
				tzi.StandardDate = SwitchRule(rule.DaylightTransitionEnd);
				tzi.DaylightDate = SwitchRule(rule.DaylightTransitionStart);
			}
			int size = Marshal.SizeOf(typeof(REGTZI));
			byte[] bytes = new byte[size];
			IntPtr pnt = Marshal.AllocHGlobal(size);
			Marshal.StructureToPtr(tzi, pnt, false);
			Marshal.Copy(pnt, bytes, 0, size);
			Marshal.FreeHGlobal(pnt);
			return bytes;
		}

		/// <summary>
		/// A floating transition in the device's form: the wDay-th (5: the last) wDayOfWeek of wMonth.
		/// </summary>
		private static SYSTEMTIME SwitchRule(TimeZoneInfo.TransitionTime transition)
		{
			SYSTEMTIME date = new SYSTEMTIME();
			date.wMonth = (ushort)transition.Month;
			date.wDay = (ushort)transition.Week;
			date.wDayOfWeek = (ushort)transition.DayOfWeek;
			date.wHour = (ushort)transition.TimeOfDay.Hour;
			date.wMinute = (ushort)transition.TimeOfDay.Minute;
			return date;
		}
	}
}
