using System;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// The information that the file system gives about a file or directory.
	/// </summary>
	public class FILE_INFO
	{
		/// <summary>
		/// The date: years since 1980 in bits 9 to 15, the month in bits 5 to 8, the day in bits 0 to 4.
		/// </summary>
		public ushort iDate;

		/// <summary>
		/// The time: hours in bits 11 to 15, minutes in bits 5 to 10, seconds / 2 in bits 0 to 4.
		/// </summary>
		public ushort iTime;

		/// <summary>
		/// The size in bytes.
		/// </summary>
		public uint lSize;

		/// <summary>
		/// The FileAttributes bits.
		/// </summary>
		public ushort iAttributes;
	}

	/// <summary>
	/// The bits of FILE_INFO.iAttributes.
	/// </summary>
	public static class FileAttributes
	{
		public const ushort FILE_ATTRIBUTE_READONLY = 0x01;
		public const ushort FILE_ATTRIBUTE_HIDDEN = 0x02;
		public const ushort FILE_ATTRIBUTE_SYSTEM = 0x04;
		public const ushort FILE_ATTRIBUTE_DIRECTORY = 0x10;
	}
}
