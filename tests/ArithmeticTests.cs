/*
 * Checks how Functions handles the script's 16- and 32-bit, signed and unsigned number forms: byte
 * and word picks, case, absolute values, comparisons, scaled multiplication, seeded random
 * numbers, rotation, conversion, truth tests and event termination. Each fact calls the static
 * helpers directly and compares the result with a value worked out by hand, so no module or socket
 * is set up.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Xunit;

namespace SplusLibrary.Tests
{
	public class ArithmeticTests
	{
		[Fact]
		public void HighLowTakeBytesAndWords()
		{
			Assert.Equal(0x12, Functions.High(0x1234));
			Assert.Equal(0x34, Functions.Low(0x1234));
			Assert.Equal(0x1234, Functions.HighWord(0x12345678u));
			Assert.Equal(0x5678, Functions.LowWord(0x12345678u));
		}

		[Fact]
		public void LowerAndUpperCharChangeCase()
		{
			Assert.Equal('a', Functions.LowerChar('A'));
			Assert.Equal('A', Functions.UpperChar('a'));
		}

		[Fact]
		public void AbsReadsEachFormAsSigned()
		{
			// 0xFFFF read as a signed 16-bit value is -1, so its absolute value is 1; the 32-bit
			// 0xFFFFFFFF below gives 1u the same way.
			Assert.Equal(1, Functions.Abs((ushort)0xFFFF));
			Assert.Equal(5, Functions.Abs((short)-5));
			Assert.Equal(1u, Functions.Abs((uint)0xFFFFFFFF));
			Assert.Equal(7, Functions.Abs(-7));
		}

		[Fact]
		public void MaxMinCompareByValueAndSMaxSMinAsSigned()
		{
			Assert.Equal(9u, Functions.Max(3u, 9u));
			// Mixed forms compare by signed value but return unsigned: -1 loses to 5 here, yet Min
			// below returns it as 0xFFFFFFFF.
			Assert.Equal(5u, Functions.Max(5u, -1));
			Assert.Equal(7u, Functions.Max(-2, 7u));
			Assert.Equal(-2, Functions.Max(-2, -9));
			Assert.Equal(3u, Functions.Min(3u, 9u));
			Assert.Equal(0xFFFFFFFFu, Functions.Min(5u, -1));
			Assert.Equal(0xFFFFFFFEu, Functions.Min(-2, 7u));
			Assert.Equal(-9, Functions.Min(-2, -9));
			// SMax reads 0xFFFFFFFF as -1, so 1 wins; SMax(-3, -5) returns -3 as 0xFFFFFFFD.
			Assert.Equal(1u, Functions.SMax(0xFFFFFFFFu, 1u));
			Assert.Equal(0xFFFFFFFDu, Functions.SMax(-3, -5));
			Assert.Equal(0xFFFFFFFFu, Functions.SMin(0xFFFFFFFFu, 1u));
			Assert.Equal(0xFFFFFFFBu, Functions.SMin(-3, -5));
		}

		[Fact]
		public void MulDivMultipliesInSixtyFourBitsThenDivides()
		{
			// The product 0x1FFFFFFFE needs 33 bits, and divided by 4 it gives 0x7FFFFFFF, which a
			// product cut to 32 bits would not.
			Assert.Equal(0x7FFFFFFFu, Functions.MulDiv(0xFFFFFFFFu, 2u, 4u));
			Assert.Equal(0x7FFFFFFFu, Functions.SMulDiv(0xFFFFFFFFu, 2u, 4u));
			Assert.Equal(-8, Functions.MulDiv(-6, 4, 3));
			Assert.Equal(-8, Functions.SMulDiv(-6, 4, 3));
			Assert.Throws<DivideByZeroException>(() => Functions.MulDiv(1u, 1u, 0u));
			Assert.Throws<DivideByZeroException>(() => Functions.SMulDiv(1, 1, 0));
		}

		[Fact]
		public void RandomStaysInBoundsAndSeedRepeatsTheSequence()
		{
			for (int ii = 0; ii < 200; ii++)
			{
				ushort r = Functions.Random(10, 12);
				Assert.InRange(r, (ushort)10, (ushort)12);
			}
			// Seeding again with the same value must replay both Rnd and Random from the same
			// point.
			Functions.Seed(42);
			ushort a = Functions.Rnd();
			ushort b = Functions.Random(1, 1000);
			Functions.Seed(42);
			Assert.Equal(a, Functions.Rnd());
			Assert.Equal(b, Functions.Random(1, 1000));
			Assert.Throws<ArgumentOutOfRangeException>(() => Functions.Random(10, 5));
		}

		[Fact]
		public void RotateWrapsBitsModuloTheWidth()
		{
			// Counts wrap modulo 16, so 17 acts as 1 and 0x8001 becomes 0x0003; the 32-bit form
			// wraps 36 to 4 and gives 0x18.
			Assert.Equal(0x0003, Functions.RotateLeft((ushort)0x8001, (ushort)17));
			Assert.Equal(0x8001, Functions.RotateRight((ushort)0x0003, (ushort)1));
			Assert.Equal(0x8001, Functions.RotateLeft((ushort)0x8001, (ushort)0));
			Assert.Equal(0x00000018u, Functions.RotateLeftLong(0x80000001u, 36u));
			Assert.Equal(0x80000001u, Functions.RotateRightLong(0x00000018u, 4u));
			Assert.Equal(0x80000001u, Functions.RotateRightLong(0x80000001u, 32u));
		}

		[Fact]
		public void ConversionsKeepTheLowBitsAndReinterpretSign()
		{
			Assert.Equal(65535, Functions.ToInteger((short)-1));
			Assert.Equal(0x2345, Functions.ToInteger(0x12345u));
			Assert.Equal(-1, Functions.ToSignedInteger((ushort)0xFFFF));
			// Only the low 16 bits survive: 0x18000 keeps 0x8000, which read as signed is -32768.
			Assert.Equal(-32768, Functions.ToSignedInteger(0x18000u));
			Assert.Equal(0xFFFFFFFFu, Functions.ToLongInteger((short)-1));
			Assert.Equal(0x23456789u, Functions.ToLongInteger(0x123456789L));
			Assert.Equal(-1, Functions.ToSignedLongInteger(0xFFFFFFFFu));
			Assert.Equal(-1, Functions.ToSignedLongInteger((short)-1));
			// LtoA prints -1 as its unsigned 32-bit value.
			Assert.Equal("4294967295", Functions.LtoA(-1).ToString());
		}

		[Fact]
		public void TruthTestsNotAndOnesComplement()
		{
			Assert.False(Functions.TestForTrue((ushort)0));
			Assert.True(Functions.TestForTrue((short)-1));
			Assert.True(Functions.TestForTrue(0x10000u));
			Assert.False(Functions.TestForTrue(0));
			Assert.True(Functions.TestForTrue(true));
			Assert.Equal(1, Functions.BoolToInt(true));
			Assert.Equal(0, Functions.BoolToInt(false));
			Assert.Equal(1, Functions.Not((ushort)0));
			Assert.Equal(0, Functions.Not((short)-1));
			Assert.Equal(0u, Functions.Not(0x10000u));
			Assert.Equal(1, Functions.Not(0));
			Assert.Equal(0x7766, Functions.OnesComplement((ushort)0x8899));
			Assert.Equal(-2, Functions.OnesComplement((short)1));
			// Every bit flips: the high half 0x0077 becomes 0xFF88 and the low half 0x0072 becomes
			// 0xFF8D.
			Assert.Equal(0xFF88FF8Du, Functions.OnesComplement(0x00770072u));
			Assert.Equal(-1, Functions.OnesComplement(0));
		}

		[Fact]
		public void TerminateEventThrowsTheEventTerminator()
		{
			// TerminateEvent is expected to throw an ArgumentException carrying exactly this
			// message.
			ArgumentException ex = Assert.Throws<ArgumentException>(() => Functions.TerminateEvent());
			Assert.Equal("IntEvtTmt", ex.Message);
		}
	}
}
