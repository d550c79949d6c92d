/*
 * Tests array resizing and filling, array size queries, FILE_INFO date, time and attribute
 * decoding, and the exception accessors. Arrays here keep an extra slot 0, so resizing to n makes
 * n + 1 slots, and size queries leave slot 0 out. Info packs a date and time into the DOS/FAT bit
 * layout that the file functions decode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Xunit;

namespace SplusLibrary.Tests
{
	public class StructureTests
	{
		/// <summary>
		/// New elements that ResizeArray adds to Items are built as Rec with an owner, and Items is
		/// the field the resize records by name.
		/// </summary>
		public class Rec : SplusStructureBase
		{
			public Rec[] Items;

			public Rec(SplusObject owner, bool isLocal) : base(owner)
			{
			}
		}

		private static FILE_INFO Info(int year, int month, int day, int hour, int minute, int second)
		{
			FILE_INFO info = new FILE_INFO();
			// The date uses years since 1980 from bit 9, the month from bit 5 and the day in bits
			// 0–4, so 2024-03-09 packs 44, 3 and 9.
			info.iDate = (ushort)((year - 1980) << 9 | month << 5 | day);
			// The time uses the hour from bit 11, the minute from bit 5 and the seconds halved in
			// bits 0–4, so 30 s is stored as 15 and odd seconds lose one.
			info.iTime = (ushort)(hour << 11 | minute << 5 | second / 2);
			return info;
		}

		[Fact]
		public void ResizeArrayKeepsElementsAndFlagsShrinking()
		{
			int[] a = new int[] { 0, 1, 2, 3 };
			Assert.Equal(0, Functions.ResizeArray(ref a, 5, null));
			// Size 5 means 6 slots: the old four stay and the new ones are 0.
			Assert.Equal(new int[] { 0, 1, 2, 3, 0, 0 }, a);
			// Shrinking still happens, keeping 3 slots, but returns -32760.
			Assert.Equal(-32760, Functions.ResizeArray(ref a, 2, null));
			Assert.Equal(new int[] { 0, 1, 2 }, a);
			int[] none = null;
			Assert.Equal(-32767, Functions.ResizeArray(ref none, 3, null));
			// A null array or size 0 returns -32767 and changes nothing.
			Assert.Equal(-32767, Functions.ResizeArray(ref a, 0, null));
			Assert.Equal(3, a.Length);
		}

		[Fact]
		public void ResizeArrayOfStructuresBuildsOwnedInstancesAndRefreshesTheStructure()
		{
			SplusObject owner = new SplusObject();
			Rec holder = new Rec(null, false);
			Rec kept = new Rec(new SplusObject(), false);
			holder.Items = new Rec[] { new Rec(owner, false), kept };
			// The new slots take the owner of slot 0, not that of kept or of holder, whose owner
			// is null, and each new slot is a separate instance.
			Assert.Equal(0, Functions.ResizeArray(ref holder.Items, 3, holder));
			Assert.Equal(4, holder.Items.Length);
			Assert.Same(kept, holder.Items[1]);
			Assert.Same(owner, holder.Items[2].Owner);
			Assert.Same(owner, holder.Items[3].Owner);
			Assert.NotSame(holder.Items[2], holder.Items[3]);
			// The structure's attribute list gets an "Items" entry holding the new array.
			Assert.Contains(new KeyValuePair<string, object>("Items", holder.Items), holder.CustomAttributeList);
		}

		[Fact]
		public void ResizeTwoDimensionalArrayKeepsTheOverlap()
		{
			int[,] g = new int[3, 4];
			for (int ii = 0; ii < 3; ii++)
			{
				for (int jj = 0; jj < 4; jj++)
				{
					g[ii, jj] = ii * 10 + jj;
				}
			}
			Assert.Equal(0, Functions.ResizeArray(ref g, 3, 5, null));
			// Both dimensions get slot 0 added, so (3, 5) gives 4 by 6, with the old 3 by 4 in the
			// corner and zeros elsewhere.
			Assert.Equal(new int[,] { { 0, 1, 2, 3, 0, 0 }, { 10, 11, 12, 13, 0, 0 }, { 20, 21, 22, 23, 0, 0 }, { 0, 0, 0, 0, 0, 0 } }, g);
			Assert.Equal(6, g.GetLength(1));
			// Fewer columns with more rows still returns -32760; there are now 2 columns and 5
			// rows.
			Assert.Equal(-32760, Functions.ResizeArray(ref g, 4, 1, null));
			Assert.Equal(new int[,] { { 0, 1 }, { 10, 11 }, { 20, 21 }, { 0, 0 }, { 0, 0 } }, g);
			Assert.Equal(2, g.GetLength(1));
			// Zero rows returns -32767.
			Assert.Equal(-32767, Functions.ResizeArray(ref g, 0, 1, null));
		}

		[Fact]
		public void ResizeStringArraySizesEveryStringAndFlagsShrinking()
		{
			SplusObject owner = new SplusObject();
			CrestronString[] s = new CrestronString[] { new CrestronString(5, owner), new CrestronString("abc", CrestronStringEncoding.eEncodingASCII, 5, owner) };
			// Three strings of 8 give four entries, each with capacity 8. Existing text stays, and
			// new strings take the shared owner.
			Assert.Equal(0, Functions.ResizeArray(ref s, 3, 8, null));
			Assert.Equal(4, s.Length);
			Assert.Equal("abc", s[1].ToString());
			Assert.Equal(8, s[1].MaxCapacity);
			Assert.Equal("", s[3].ToString());
			Assert.Equal(8, s[3].MaxCapacity);
			Assert.Same(owner, s[3].Owner);
			// A capacity of 70000 returns -32766. One string fewer returns -32760 and keeps two
			// entries.
			Assert.Equal(-32766, Functions.ResizeArray(ref s, 2, 70000, null));
			Assert.Equal(-32760, Functions.ResizeArray(ref s, 1, 8, null));
			Assert.Equal(2, s.Length);
			// A capacity of 0 returns -32767.
			Assert.Equal(-32767, Functions.ResizeArray(ref s, 1, 0, null));
		}

		[Fact]
		public void SetArrayFillsEverySlot()
		{
			int[] a = new int[3];
			Functions.SetArray(ref a, 7);
			Assert.Equal(new int[] { 7, 7, 7 }, a);
			int[,] g = new int[2, 2];
			Functions.SetArray(ref g, 9);
			Assert.Equal(new int[,] { { 9, 9 }, { 9, 9 } }, g);
			CrestronString held = new CrestronString("old", null);
			CrestronString[] s = new CrestronString[] { new CrestronString(5, null), held };
			// Existing strings are written in place, so held is still slot 1 and now reads "hi".
			Functions.SetArray(s, "hi");
			Assert.Same(held, s[1]);
			Assert.Equal("hi", held.ToString());
			Assert.Equal("hi", s[0].ToString());
		}

		[Fact]
		public void ArrayColsAndRowsLeaveOutSlotZero()
		{
			// For one dimension the column count is the length minus slot 0 and rows read 0; for
			// [4, 6] there are 5 columns and 3 rows.
			Assert.Equal(10u, Functions.GetNumArrayCols(new int[11]));
			Assert.Equal(0u, Functions.GetNumArrayRows(new int[11]));
			Assert.Equal(5u, Functions.GetNumArrayCols(new int[4, 6]));
			Assert.Equal(3u, Functions.GetNumArrayRows(new int[4, 6]));
			CrestronString[] s = new CrestronString[] { new CrestronString(20, null), new CrestronString(20, null), new CrestronString(20, null) };
			// For a string array, columns are a string's capacity (20) and rows are the entries
			// after slot 0 (2). An empty array throws.
			Assert.Equal(20u, Functions.GetNumArrayCols(s));
			Assert.Equal(2u, Functions.GetNumArrayRows(s));
			Assert.Throws<IndexOutOfRangeException>(() => Functions.GetNumArrayCols(new CrestronString[0]));
		}

		[Fact]
		public void FileFunctionsDecodeTheFileInfo()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			// The invariant culture keeps day and month names and date separators fixed.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				FILE_INFO info = Info(2024, 3, 9, 13, 45, 30);
				info.lSize = 1234;
				Assert.Equal(new DateTime(2024, 3, 9, 13, 45, 30), Functions.ConvertFileInfoToDateTime(info));
				Assert.Equal("03/09/2024", Functions.FileDate(info));
				// Formats 1–4 are month/day/year, day/month/year, year/month/day and month/day
				// with a two-digit year. An unknown format such as 9 falls back to format 1.
				Assert.Equal("03/09/2024", Functions.FileDate(info, 1));
				Assert.Equal("09/03/2024", Functions.FileDate(info, 2));
				Assert.Equal("2024/03/09", Functions.FileDate(info, 3));
				Assert.Equal("03/09/24", Functions.FileDate(info, 4));
				Assert.Equal("03/09/2024", Functions.FileDate(info, 9));
				Assert.Equal("Saturday", Functions.FileDay(info));
				Assert.Equal("March", Functions.FileMonth(info));
				Assert.Equal("13:45:30", Functions.FileTime(info));
				Assert.Equal(9, Functions.FileGetDateNum(info));
				// 9 March 2024 is a Saturday, reported as 6 with Sunday as 0.
				Assert.Equal(6, Functions.FileGetDayOfWeekNum(info));
				Assert.Equal(13, Functions.FileGetHourNum(info));
				Assert.Equal(45, Functions.FileGetMinutesNum(info));
				Assert.Equal(30, Functions.FileGetSecondsNum(info));
				Assert.Equal(3, Functions.FileGetMonthNum(info));
				Assert.Equal(2024, Functions.FileGetYearNum(info));
				// The packed time holds no hundredths or ticks, so both read 0.
				Assert.Equal(0, Functions.FileGetHSeconds(info));
				Assert.Equal(0, Functions.FileGetTicks(info));
				Assert.Equal(1234, Functions.FileLength(info));
				// Month 0 makes the date invalid, and the conversion throws
				// ArgumentOutOfRangeException.
				Assert.Throws<ArgumentOutOfRangeException>(() => Functions.ConvertFileInfoToDateTime(Info(2024, 0, 9, 13, 45, 30)));
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void FileAttributeTestsReadTheirBit()
		{
			FILE_INFO info = new FILE_INFO();
			// Each check reads only its own attribute bit, so the three flags set here report 1
			// and hidden and volume report 0.
			info.iAttributes = FileAttributes.FILE_ATTRIBUTE_READONLY | FileAttributes.FILE_ATTRIBUTE_SYSTEM | FileAttributes.FILE_ATTRIBUTE_DIRECTORY;
			Assert.Equal(1, Functions.IsDirectory(info));
			Assert.Equal(1, Functions.IsReadonly(info));
			Assert.Equal(1, Functions.IsSystem(info));
			Assert.Equal(0, Functions.IsHidden(info));
			Assert.Equal(0, Functions.IsVolume(info));
			info.iAttributes = FileAttributes.FILE_ATTRIBUTE_HIDDEN;
			Assert.Equal(1, Functions.IsHidden(info));
			Assert.Equal(0, Functions.IsDirectory(info));
			Assert.Equal(0, Functions.IsReadonly(info));
			Assert.Equal(0, Functions.IsSystem(info));
		}

		[Fact]
		public void ExceptionMessageAndCodeComeFromTheException()
		{
			// The message and the code come straight back from the exception's constructor
			// arguments.
			SimplPlusException ex = new SimplPlusException("disk full", 42);
			Assert.Equal("disk full", Functions.GetExceptionMessage(ex));
			Assert.Equal(42, Functions.GetExceptionCode(ex));
		}
	}
}
