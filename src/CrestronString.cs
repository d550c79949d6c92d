using System;
using System.Text;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// The encoding of a CrestronString.
	/// </summary>
	public enum CrestronStringEncoding
	{
		eEncodingASCII = 1,
		eEncodingUTF16 = 2
	}

	/// <summary>
	/// A script string: text with a maximum capacity, an encoding and an owning module.
	/// Positions are 1-based.
	/// </summary>
	public class CrestronString
	{
		/// <summary>
		/// Guards the text while it changes or is waited on; SendValueToLogic wakes the waiters.
		/// </summary>
		protected readonly object Sync = new object();

		private int maxCapacity;

		/// <summary>
		/// Creates a string; text longer than the capacity is cut to it, and in ASCII a character
		/// above 0xFF becomes '?'.
		/// </summary>
		/// <param name="text">The text</param>
		/// <param name="encoding">The encoding</param>
		/// <param name="capacity">The maximum number of characters</param>
		/// <param name="owner">The owning module, or null</param>
		public CrestronString(string text, CrestronStringEncoding encoding, int capacity, SplusObject owner)
		{
			Value = new StringBuilder();
			StringEncoding = encoding;
			maxCapacity = capacity;
			Owner = owner;
			Append(text);
			if (encoding == CrestronStringEncoding.eEncodingASCII)
			{
				for (int ii = 0; ii < Value.Length; ii++)
				{
					if (Value[ii] > 0xFF) Value[ii] = '?';
				}
			}
		}

		/// <summary>
		/// Creates an empty ASCII string.
		/// </summary>
		/// <param name="capacity">The maximum number of characters</param>
		/// <param name="owner">The owning module, or null</param>
		public CrestronString(int capacity, SplusObject owner)
			: this("", CrestronStringEncoding.eEncodingASCII, capacity, owner)
		{
		}

		/// <summary>
		/// Creates an ASCII string of one character.
		/// </summary>
		/// <param name="character">The character</param>
		/// <param name="owner">The owning module, or null</param>
		public CrestronString(char character, SplusObject owner)
			: this(character.ToString(), owner)
		{
		}

		/// <summary>
		/// Creates an ASCII string whose capacity is the text's length.
		/// </summary>
		/// <param name="text">The text</param>
		/// <param name="owner">The owning module, or null</param>
		public CrestronString(string text, SplusObject owner)
			: this(text, CrestronStringEncoding.eEncodingASCII, text.Length, owner)
		{
		}

		/// <summary>
		/// Wraps a string in an ownerless CrestronString.
		/// </summary>
		public static implicit operator CrestronString(string text)
		{
			return new CrestronString(text, null);
		}

		/// <summary>
		/// The text.
		/// </summary>
		public StringBuilder Value { get; private set; }

		/// <summary>
		/// The owning module.
		/// </summary>
		public SplusObject Owner { get; private set; }

		/// <summary>
		/// The encoding.
		/// </summary>
		public CrestronStringEncoding StringEncoding { get; set; }

		/// <summary>
		/// The maximum number of characters; a smaller capacity cuts the text.
		/// </summary>
		public int MaxCapacity
		{
			get { return maxCapacity; }
			set
			{
				lock (Sync)
				{
					maxCapacity = value;
					if (Value.Length > value) Value.Length = value;
				}
			}
		}

		/// <summary>
		/// Returns MaxCapacity.
		/// </summary>
		public int GetCapacity()
		{
			return MaxCapacity;
		}

		/// <summary>
		/// Appends as much of text as the capacity leaves room for.
		/// </summary>
		internal void Append(string text)
		{
			lock (Sync)
			{
				Value.Append(text, 0, Math.Max(0, Math.Min(text.Length, maxCapacity - Value.Length)));
			}
		}

		/// <summary>
		/// Returns a new string of this encoding, capacity and owner.
		/// </summary>
		private CrestronString Copy(string text)
		{
			return new CrestronString(text, StringEncoding, MaxCapacity, Owner);
		}

		/// <summary>
		/// Returns the same text in a new ASCII string.
		/// </summary>
		public CrestronString ToASCII()
		{
			return new CrestronString(ToString(), CrestronStringEncoding.eEncodingASCII, MaxCapacity, Owner);
		}

		/// <summary>
		/// Returns the same text in a new UTF-16 string.
		/// </summary>
		public CrestronString ToUTF16()
		{
			return new CrestronString(ToString(), CrestronStringEncoding.eEncodingUTF16, MaxCapacity, Owner);
		}

		/// <summary>
		/// Returns the number of characters.
		/// </summary>
		public int Len()
		{
			return Value.Length;
		}

		/// <summary>
		/// Returns the number of characters.
		/// </summary>
		public int Length()
		{
			return Value.Length;
		}

		/// <summary>
		/// Returns the position of the first match at or after startPos, 0 if none.
		/// </summary>
		public int Find(string match, int startPos)
		{
			return Find(match, startPos, StringComparison.Ordinal);
		}

		/// <summary>
		/// Returns the position of the first match at or after startPos regardless of case, 0 if none.
		/// </summary>
		public int FindNoCase(string match, int startPos)
		{
			return Find(match, startPos, StringComparison.OrdinalIgnoreCase);
		}

		private int Find(string match, int startPos, StringComparison comparison)
		{
			string text = ToString();
			if (startPos < 1 || startPos > text.Length) return 0;
			return text.IndexOf(match, startPos - 1, comparison) + 1;
		}

		/// <summary>
		/// Returns the position of the last match, 0 if none.
		/// </summary>
		public int ReverseFind(string match)
		{
			return ReverseFind(match, 1, StringComparison.Ordinal);
		}

		/// <summary>
		/// Returns the position of the last match that starts at or after startPos, 0 if none.
		/// </summary>
		public int ReverseFind(string match, int startPos)
		{
			return ReverseFind(match, startPos, StringComparison.Ordinal);
		}

		/// <summary>
		/// Returns the position of the last match regardless of case, 0 if none.
		/// </summary>
		public int ReverseFindNoCase(string match)
		{
			return ReverseFind(match, 1, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns the position of the last match regardless of case that starts at or after
		/// startPos, 0 if none.
		/// </summary>
		public int ReverseFindNoCase(string match, int startPos)
		{
			return ReverseFind(match, startPos, StringComparison.OrdinalIgnoreCase);
		}

		private int ReverseFind(string match, int startPos, StringComparison comparison)
		{
			int pos = ToString().LastIndexOf(match, comparison) + 1;
			return pos >= startPos ? pos : 0;
		}

		/// <summary>
		/// Returns the leftmost length characters.
		/// </summary>
		public CrestronString Left(int length)
		{
			return Mid(1, length);
		}

		/// <summary>
		/// Returns the rightmost length characters.
		/// </summary>
		public CrestronString Right(int length)
		{
			return Mid(Value.Length - Math.Max(0, Math.Min(length, Value.Length)) + 1, length);
		}

		/// <summary>
		/// Returns up to length characters from the 1-based position start.
		/// </summary>
		public CrestronString Mid(int start, int length)
		{
			string text = ToString();
			int from = Math.Min(Math.Max(start, 1) - 1, text.Length);
			return Copy(text.Substring(from, Math.Max(0, Math.Min(length, text.Length - from))));
		}

		/// <summary>
		/// Returns the text with its ASCII letters in lower case.
		/// </summary>
		public CrestronString Lower()
		{
			return ChangeCase('A', 'Z', 'a' - 'A');
		}

		/// <summary>
		/// Returns the text with its ASCII letters in upper case.
		/// </summary>
		public CrestronString Upper()
		{
			return ChangeCase('a', 'z', 'A' - 'a');
		}

		private CrestronString ChangeCase(char first, char last, int shift)
		{
			char[] text = ToString().ToCharArray();
			for (int ii = 0; ii < text.Length; ii++)
			{
				if (text[ii] >= first && text[ii] <= last) text[ii] = (char)(text[ii] + shift);
			}
			return Copy(new string(text));
		}

		/// <summary>
		/// Takes the leftmost length characters off the string and returns what is left.
		/// </summary>
		public CrestronString Remove(int length)
		{
			lock (Sync)
			{
				Value.Remove(0, Math.Max(0, Math.Min(length, Value.Length)));
				return Copy(ToString());
			}
		}

		/// <summary>
		/// Takes the first match at or after startPos out of the string and returns what is left.
		/// </summary>
		public CrestronString Remove(string match, int startPos)
		{
			lock (Sync)
			{
				int pos = Find(match, startPos);
				if (pos > 0) Value.Remove(pos - 1, match.Length);
				return Copy(ToString());
			}
		}

		/// <summary>
		/// Takes the first character off the string and returns its code, 0 if the string is empty.
		/// </summary>
		public ushort GetC()
		{
			lock (Sync)
			{
				if (Value.Length == 0) return 0;
				char first = Value[0];
				Value.Remove(0, 1);
				return first;
			}
		}

		/// <summary>
		/// Empties the string.
		/// </summary>
		public void ClearBuffer()
		{
			lock (Sync)
			{
				Value.Length = 0;
			}
		}

		/// <summary>
		/// Makes the current value visible to whatever waits on the string.
		/// </summary>
		public virtual void SendValueToLogic()
		{
			lock (Sync)
			{
				Monitor.PulseAll(Sync);
			}
		}

		/// <summary>
		/// Returns the text.
		/// </summary>
		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
