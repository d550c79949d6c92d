/*
 * Tests the library's string functions: searching, slicing, case, removing, comparing, encoding
 * and number conversion. Positions are 1-based, with 0 meaning not found. Slicing leaves its input
 * unchanged, while Remove and GetC take characters out of it. Text wraps a .NET string in a
 * library string owned by the test's owner.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Xunit;

namespace SplusLibrary.Tests
{
	public class StringTests
	{
		private readonly SplusObject owner = new SplusObject();

		private CrestronString Text(string text)
		{
			return new CrestronString(text, owner);
		}

		[Fact]
		public void FindGivesTheFirstMatchAtOrAfterTheStart()
		{
			CrestronString source = Text("abcABCabc");
			// In "abcABCabc" the first "bc" is at 2.
			Assert.Equal(2, Functions.Find("bc", source));
			// Starting at 3 skips position 2, and the case-sensitive search passes "BC" at 5, so
			// it finds 8.
			Assert.Equal(8, Functions.Find(Text("bc"), source, 3));
			// From 9 only "c" is left, and 10 is past the end, so both give 0.
			Assert.Equal(0, Functions.Find("bc", source, 9));
			Assert.Equal(0, Functions.Find("bc", source, 10));
			Assert.Equal(0, Functions.Find("x", source));
			Assert.Equal(2, Functions.FindNoCase("BC", source));
			// Ignoring case from 3 finds "BC" at 5.
			Assert.Equal(5, Functions.FindNoCase(Text("BC"), source, 3));
		}

		[Fact]
		public void ReverseFindGivesTheLastMatchNotBeforeTheStart()
		{
			CrestronString source = Text("abcABCabc");
			Assert.Equal(7, Functions.ReverseFind("abc", source));
			// The start is the lowest position a match may begin at: 7 still finds the last "abc",
			// while 8 leaves only "bc".
			Assert.Equal(7, Functions.ReverseFind(Text("abc"), source, 7));
			Assert.Equal(0, Functions.ReverseFind("abc", source, 8));
			Assert.Equal(0, Functions.ReverseFind("x", source));
			Assert.Equal(7, Functions.ReverseFindNoCase("ABC", source));
			Assert.Equal(0, Functions.ReverseFindNoCase(Text("ABC"), source, 8));
		}

		[Fact]
		public void LeftRightMidAndLengthLeaveTheInputAlone()
		{
			CrestronString source = Text("Hello");
			Assert.Equal("He", Functions.Left(source, 2).ToString());
			// A count past the length gives the whole string.
			Assert.Equal("Hello", Functions.Left(source, 9).ToString());
			Assert.Equal("llo", Functions.Right(source, 3).ToString());
			Assert.Equal("Hello", Functions.Right(source, 9).ToString());
			Assert.Equal("ell", Functions.Mid(source, 2, 3).ToString());
			Assert.Equal("lo", Functions.Mid(source, 4, 9).ToString());
			// Mid clips to the end, so (4, 9) gives "lo", and a start of 7, past length 5, gives
			// empty.
			Assert.Equal("", Functions.Mid(source, 7, 2).ToString());
			Assert.Equal("Hello", source.ToString());
			Assert.Equal(5, Functions.Len(source));
			Assert.Equal(5, Functions.Length(source));
		}

		[Fact]
		public void LowerAndUpperChangeOnlyAsciiLetters()
		{
			// Only A–Z and a–z change; é, À and digits pass through.
			Assert.Equal("hello there é1", Functions.Lower(Text("Hello THERE é1")).ToString());
			Assert.Equal("HELLO THERE é1", Functions.Upper(Text("Hello there é1")).ToString());
			Assert.Equal("À", Functions.Lower(Text("À")).ToString());
		}

		[Fact]
		public void RemoveTakesCharactersOffTheString()
		{
			CrestronString input = Text("abcdef");
			// Taking 2 characters leaves "cdef" in the input, and the result reads the same.
			Assert.Equal("cdef", Functions.Remove(2, input).ToString());
			Assert.Equal("cdef", input.ToString());

			input = Text("a-b-c");
			// The first "-" is taken out of the input, the next one by searching from position 2,
			// and a missing "x" leaves "abc" as it is.
			Assert.Equal("ab-c", Functions.Remove("-", input).ToString());
			Assert.Equal("abc", Functions.Remove(Text("-"), input, 2).ToString());
			Assert.Equal("abc", Functions.Remove("x", input).ToString());
			Assert.Equal("abc", input.ToString());
		}

		[Fact]
		public void GetCAndClearBufferEmptyTheString()
		{
			CrestronString input = Text("AB");
			// GetC returns the first character's code and removes it; on an empty string it
			// returns 0.
			Assert.Equal((ushort)'A', Functions.GetC(input));
			Assert.Equal("B", input.ToString());
			Functions.ClearBuffer(input);
			Assert.Equal("", input.ToString());
			Assert.Equal(0, Functions.GetC(input));
		}

		[Fact]
		public void CompareStringsOrdersOrdinallyAndNoCaseIgnoresCase()
		{
			Assert.Equal(0, Functions.CompareStrings(Text("abc"), "abc"));
			Assert.True(Functions.CompareStrings("abc", Text("abd")) < 0);
			// Ordinal order puts "b" (0x62) after "B" (0x42).
			Assert.True(Functions.CompareStrings(Text("b"), Text("B")) > 0);
			Assert.Equal(0, Functions.CompareStringsNoCase(Text("b"), Text("B")));
			Assert.True(Functions.CompareStringsNoCase("a", "B") < 0);
		}

		[Fact]
		public void EncodingsConvertAndAsciiReplacesWideCharacters()
		{
			CrestronString wide = Functions.ToUTF16("aΩ");
			Assert.Equal(CrestronStringEncoding.eEncodingUTF16, Functions.GetEncoding(wide));
			Assert.Equal("aΩ", wide.ToString());

			CrestronString ascii = Functions.ToASCII(wide);
			Assert.Equal(CrestronStringEncoding.eEncodingASCII, Functions.GetEncoding(ascii));
			// Ω has no ASCII form and becomes "?".
			Assert.Equal("a?", ascii.ToString());
			Assert.Equal("a?", Functions.ToASCII("aΩ").ToString());
			Assert.Equal(CrestronStringEncoding.eEncodingUTF16, Functions.GetEncoding(Functions.ToUTF16(ascii)));

			// SetEncoding changes the flag on the string in place.
			Functions.SetEncoding(ascii, CrestronStringEncoding.eEncodingUTF16);
			Assert.Equal(CrestronStringEncoding.eEncodingUTF16, Functions.GetEncoding(ascii));
		}

		[Fact]
		public void NumbersBecomeText()
		{
			// Chr keeps the low byte, so 0x141 gives 0x41, "A".
			Assert.Equal("A", Functions.Chr(0x141).ToString());
			// ItoA reads -1 as 16-bit unsigned, giving 65535. ItoHex drops bits above 16, so
			// 0x1FFFF prints FFFF. LtoA and LtoHex work in 32 bits.
			Assert.Equal("65535", Functions.ItoA(-1).ToString());
			Assert.Equal("FFFF", Functions.ItoHex(0x1FFFF).ToString());
			Assert.Equal("4294967295", Functions.LtoA(-1).ToString());
			Assert.Equal("FF", Functions.LtoHex(255).ToString());
			Assert.Equal("FFFFFFFF", Functions.LtoHex(-1).ToString());
		}

		[Fact]
		public void DecimalTextBecomesNumbers()
		{
			// Digits come from the first run, so "ab12c3" gives 12, stopping at "c".
			Assert.Equal(12, Functions.Atoi(Text("ab12c3")));
			Assert.Equal(12u, Functions.Atol(Text("ab12c3")));
			Assert.Equal(-45, Functions.Atosi(Text("-45")));
			Assert.Equal(-45, Functions.Atosl(Text("x-45")));
			// The minus counts only right before the digits, so "- 45" gives 45; empty text gives
			// 0.
			Assert.Equal(45, Functions.Atosl(Text("- 45")));
			Assert.Equal(0, Functions.Atoi(Text("")));
			Assert.Equal(0, Functions.Atosi(Text("")));
		}

		[Fact]
		public void HexTextBecomesNumbers()
		{
			// Overflow keeps the low digits: "12345" gives 0x2345 in 16 bits, and nine digits keep
			// their last eight in 32 bits. Text with no hex digits gives 0.
			Assert.Equal(0x2345, Functions.HextoI(Text("12345")));
			Assert.Equal(0, Functions.HextoI(Text("zz")));
			Assert.Equal(0x23456789u, Functions.HextoL(Text("123456789")));
			Assert.Equal(0u, Functions.HextoL(Text("zz")));
			// The signed forms read the same bits as two's complement, so all-F gives -1.
			Assert.Equal(-1, Functions.HextoSI(Text("FFFF")));
			Assert.Equal(0, Functions.HextoSI(Text("zz")));
			Assert.Equal(-1, Functions.HextoSL(Text("FFFFFFFF")));
			Assert.Equal(0, Functions.HextoSL(Text("zz")));
		}

		[Fact]
		public void ResizeStringChangesTheCapacity()
		{
			CrestronString text = Text("abcdef");
			// Growing returns 0 and sets the capacity. Shrinking to 3 returns -32760 and cuts the
			// text. A size of 70000 returns -32766, and a null string returns -32767.
			Assert.Equal(0, Functions.ResizeString(ref text, 10, null));
			Assert.Equal(10u, Functions.GetNumArrayCols(text));
			Assert.Equal(-32760, Functions.ResizeString(ref text, 3, null));
			Assert.Equal("abc", text.ToString());
			Assert.Equal(3u, Functions.GetNumArrayCols(text));
			Assert.Equal(-32766, Functions.ResizeString(ref text, 70000, null));
			CrestronString none = null;
			Assert.Equal(-32767, Functions.ResizeString(ref none, 5, null));
		}
	}
}
