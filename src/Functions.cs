using System;
using Crestron.Infrastructure;
using Crestron.SimplSharp;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using NativeInterop;
using System.Globalization;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using Amib.Threading.Internal;

namespace Crestron.Logos.SplusLibrary
{
	/// <summary>
	/// Defines all functions in the SPlus Library.  
	/// All Logic is implemented as STATIC methods of this class.
	/// </summary>
	public class Functions
	{
		/// <summary>
		/// One generator is shared by Random, Rnd and Seed. Seed replaces it, and the other two
		/// create it on first use if no seed was set.
		/// </summary>
		static System.Random rnd;
		
		static int localSeed = 0;
		
		/// <summary>
		/// This code is returned for null arrays or strings and for non-positive sizes.
		/// </summary>
		private const int ERROR_ARGUMENT_INVALID = -32767;
		private const int ERROR_STRING_TOO_BIG = -32766;
		/// <summary>
		/// The resize methods return this code on success when elements or capacity were lost.
		/// </summary>
		private const int ERROR_SOME_ELEMENTS_TRUNCATED = -32760;
		
		private const int MMDDYYYY = 1;
		private const int DDMMYYYY = 2;
		private const int YYYYMMDD = 3;
		private const int MMDDYY = 4;
		
		/// <summary>
		/// This is the capacity of the temporary string used to receive a socket address.
		/// </summary>
		private const int MAXSOCKADDR = 256;
		
		private Functions()
		{
			
		}
		
		/// <summary>
		/// Each resize kind has its own lock, so a two-dimensional resize does not wait on string
		/// resizes.
		/// </summary>
		static CCriticalSection ResizeDoubleDimArrayCriticalSection = new CCriticalSection();
		static CCriticalSection ResizeSingleDimArrayCriticalSection = new CCriticalSection();
		static CCriticalSection ResizeStringSyncCriticalSection = new CCriticalSection();
		
		public static void Pulse(int pulseTime, DigitalOutput output)
		{
			output.Pulse(pulseTime);
		}
		
		/// <summary>
		/// Returns 3 if System is Cue-Me and 4 if System is QM9.
		/// </summary>
		/// <returns>3 for Cue-Me and 4 for QM9</returns>
		public static int GetSeries()
		{
			// The result is 3 on Windows CE and 4 on every other platform.
			if (InitialParametersClass.IsPlatformWindowsCe()) 
			{
				return 3;
			}
			else
			{
				return 4;
			}
		}
		
		/// <summary>
		/// Clears the String (Buffer clears the input waiting if the string is an input) 
		/// </summary>
		/// <param name="str">The CrestronString variable to be cleared</param>
		public static void ClearBuffer(CrestronString str)
		{
			str.ClearBuffer();
			// The cleared value is pushed to logic after the buffer is emptied, so the change is
			// visible there.
			str.SendValueToLogic();
		}
		
		// Find() functions
		
		// Find Case Version
				
		/// <summary>
		/// Find a string within another string
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string being searched through</param>
		/// <returns>The position within the buffer</returns>
		public static int Find(CrestronString matchStr, CrestronString source)
		{
			// Positions are 1-based, and the search starts at the first character.
			return source.Find(matchStr.ToString(), 1);
		}		

		/// <summary>
		/// Find a string within another string at the starting position
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string being searched through</param>
		/// <param name="startPos">The starting position within the source string to begin the search</param>
		/// <returns>The position within the buffer if found, 0 if not matched</returns>
		public static int Find(CrestronString matchStr, CrestronString source, int startPos)
		{
			return source.Find(matchStr.ToString(), startPos);
		}
		
		/// <summary>
		/// Find a string within another String
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string to be searched through</param>
		/// <returns>The position within the buffer if found, 0 if not found</returns>
		public static int Find(string matchStr, CrestronString source)
		{
			return source.Find(matchStr, 1);
		}
		

		/// <summary>
		/// Find a string within another string at the starting position
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string being searched through</param>
		/// <param name="startPos">The starting position to begin the search</param>
		/// <returns>The position within the buffer if found, 0 if not matched</returns>
		public static int Find(string matchStr, CrestronString source, int startPos)
		{
			return source.Find(matchStr, startPos);
		}

		// Find No Case Version
		
		/// <summary>
		/// Find a string within another string without regard to case
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string to be searched through</param>
		/// <returns>The position within the buffer if found, 0 if not found</returns>
		public static int FindNoCase(string matchStr, CrestronString source)
		{
			return source.FindNoCase(matchStr, 1);
		}


		/// <summary>
		/// Find a string within another string at the starting position
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string being searched through</param>
		/// <param name="startPos">The starting position to begin the search</param>
		/// <returns>The position within the buffer if found, 0 if not matched</returns>
		public static int FindNoCase(string matchStr, CrestronString source, int startPos)
		{
			return source.FindNoCase(matchStr, startPos);
		}
		
		/// <summary>
		/// Find a string within another string.
		/// </summary>
		/// <param name="matchStr">The CrestronString variable to be searched for</param>
		/// <param name="source">The CrestronString variable to be searched through</param>
		/// <returns>The position within the buffer if found, 0 if not found</returns>
		public static int FindNoCase(CrestronString matchStr, CrestronString source)
		{
			return source.FindNoCase(matchStr.ToString(), 1);
		}

		/// <summary>
		/// Find a string within another string at the starting position
		/// </summary>
		/// <param name="matchStr">The string to be searched for</param>
		/// <param name="source">The string being searched through</param>
		/// <param name="startPos">The starting position to begin the search</param>
		/// <returns>The position within the buffer if found, 0 if not matched</returns>
		public static int FindNoCase(CrestronString matchStr, CrestronString source, int startPos)
		{
			return source.FindNoCase(matchStr.ToString(), startPos);
		}




		// Gather() functions

		// 1.  Return a string when gather is finished
		/// <summary>
		/// Gather a string from an Input until a match is found [checks for success at every arrival of new character]
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The StringInput to be gathered from</param> 
		/// <returns>Indicates the string gathered from the input if successful, empty string if timed out</returns>
		public static CrestronString Gather(CrestronString matchStr, StringInput input)
		{
			// -1 is the timeout value used by every overload without an explicit timeout.
			return input.Gather( matchStr.Value.ToString(), -1);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The StringInput to be gathered from</param> 
		/// <param name="timeout">Maximum time (in 1/10ths of seconds) to try searching for the match</param>
		/// <returns>The string gathered from the input if successful, empty string if timed out</returns>
		/// <example> Matches Email or Emails and CR
		/// <code>
		///		MData = Gather("Email", _SplusNVRAM.MainControl, -1);
		///	</code>
		/// </example>
		public static CrestronString Gather(CrestronString matchStr, StringInput input, int timeout)
		{
			return input.Gather( matchStr.Value.ToString(), timeout);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found
		/// </summary>
		/// <param name="matchStr">The string to search for</param>
		/// <param name="input">The StringInput to be gathered from</param> 
		/// <returns>The string gathered from the input if successful, empty string if timed out</returns>
		public static CrestronString Gather(string matchStr, StringInput input)
		{
			return input.Gather(matchStr, -1);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found
		/// </summary>
		/// <param name="matchStr">The string to search for</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name="Timeout">Maximum time (in 1/10ths of seconds) to try searching for the match</param>
		/// <returns>The string gathered from the input if successful, empty string if timed out</returns>
		/// <example> Matches Email or Emails but not CR
		/// <code>
		///		MData = Gather("Email\x0D", _SplusNVRAM.MainControl, -1);
		///	</code>
		/// </example>
		public static CrestronString Gather(string matchStr, StringInput input, int Timeout)
		{
			return input.Gather(matchStr, Timeout);
		}

		
		// 2   Pushes a string onto the dest remote string when Gather is finished
		/// <summary>
		/// Gather a string from an Input until a match is found
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name ="dest">Destination Input string</param>
		/// <returns>The length of the gathered string</returns>
		public static int Gather(CrestronString matchStr, StringInput input,CrestronString dest)
		{
			return input.Gather(matchStr.Value.ToString(), dest, -1);
		}

		/// <summary>
		/// Gather a string from an input until a match is found
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name ="dest">Destination Input string</param>
		/// <param name="Timeout"> Maximum time (in 1/10ths of seconds) to try searching for the match</param>
		/// <returns>The length of the gathered string</returns>
		/// Example: Matches Email or Emails and CR
		/// <code>
		///		Length= Gather("Email", Touchpanels.Interface, MData, -1);
		///	</code>
		public static int Gather(CrestronString matchStr, StringInput input, CrestronString dest, int Timeout)
		{
			return input.Gather(matchStr.Value.ToString(), dest, Timeout);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found
		/// </summary>
		/// <param name="matchStr">The string to search for</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name ="dest">Destination Input string</param>
		/// <returns>The length of the gathered string</returns>
		public static int Gather(string matchStr, StringInput input,CrestronString dest)
		{
			return input.Gather(matchStr, dest, -1);
		}
		

		/// <summary>
		/// Gather a string from an Input until a match is found
		/// </summary>
		/// <param name="matchStr">The string to search for</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name ="dest">Destination Input string</param>
		/// <param name="Timeout">Maximum time (in 1/10ths of seconds) to try searching for the match</param>
		/// <returns>The length of the gathered string</returns>
		/// <example> Matches Email or Emails but not CR
		/// <code>
		///		Length= Gather("Email\x0D", Touchpanels.Interface, MData,-1);
		///	</code>
		/// </example>
		public static int Gather(string matchStr, StringInput input,CrestronString dest, int Timeout)
		{
			return input.Gather(matchStr, dest, Timeout);
		}


		// Versions of above that take an integer string length parameter instead of a str match parameter

		/// <summary>
		/// Gather a string from an Input of a certain length
		/// </summary>
		/// <param name="length">The length of the desired string</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <returns>The string gathered from the input if successful, empty string if timed out</returns>
		public static CrestronString Gather(int length, StringInput input)
		{
			return input.Gather(length, -1);
		}


		/// <summary>
		/// Gather a string from an Input of a certain length
		/// </summary>
		/// <param name="length">The length of the desired string</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name="timeout">Maximum time (in 1/10ths of seconds) to try searching for the length</param>
		/// <returns>The string gathered from the input if successful, empty string if timed out</returns>
		public static CrestronString Gather(int length, StringInput input, int timeout)
		{
			return input.Gather(length, timeout);
		}


		/// <summary>
		/// Gather a string from an Input of a certain length
		/// </summary>
		/// <param name="length">The length of the desired string</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name="dest">Destination StringInput</param>
		/// <returns>The length of the gathered string</returns>
		public static int Gather(int length, StringInput input, CrestronString dest)
		{
			return input.Gather(length, dest, -1);
		}

		/// <summary>
		/// Gather a string from an Input of a certain length
		/// </summary>
		/// <param name="length">The length of the desired string</param>
		/// <param name="input">The StringInput to be gathered from</param>
		/// <param name="dest">Destination StringInput</param>
		/// <param name="timeout">Maximum time (in 1/10ths of seconds) to try searching for the length</param>
		/// <returns>The length of the gathered string</returns>
		public static int Gather(int length, StringInput input, CrestronString dest, int timeout)
		{
			return input.Gather(length, dest, timeout);
		}


		// 1.  Return a string when gather is finished
		/// <summary>
		/// Gather a string from a BufferInput until a match is found Asynchronously
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The BufferInput to be gathered from</param> 
		/// <returns>The string gathered from the input if successful</returns>
		public static int GatherAsync(CrestronString matchStr, BufferInput input, SmartThreadSPLUSGLobalEventHandler handler)
		{
            // All CrestronString overloads pass the current text, so later changes to matchStr do
            // not affect a pending gather.
            return GatherAsync(matchStr.Value.ToString(), input, handler, -1);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found Asynchronously
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The BufferInput to be gathered from</param> 
		/// <param name="timeout">Maximum time (in 1/10ths of seconds) to try searching for the match</param>
		/// <returns>The string gathered from the input if successful</returns>
		public static int GatherAsync(CrestronString matchStr, BufferInput input, SmartThreadSPLUSGLobalEventHandler handler, int timeout)
		{
            return GatherAsync(matchStr.Value.ToString(), input, handler, timeout);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found Asynchronously
		/// </summary>
		/// <param name="matchStr">The string to search for</param>
		/// <param name="input">The BufferInput to be gathered from</param> 
		/// <returns>The string gathered from the input if successful</returns>
		public static int GatherAsync(string matchStr, BufferInput input, SmartThreadSPLUSGLobalEventHandler handler)
		{
			return GatherAsync(matchStr, input, handler, -1);
		}

		/// <summary>
		/// Gather a string from an Input until a match is found Asynchronously
		/// </summary>
		/// <param name="matchStr">The string to search for</param>
		/// <param name="input">The BufferInput to be gathered from</param>
		/// <param name="Timeout">Maximum time (in 1/10ths of seconds) to try searching for the match</param>
		/// <returns>The string gathered from the input if successful</returns>
		public static int GatherAsync(string matchStr, BufferInput input, SmartThreadSPLUSGLobalEventHandler handler, int Timeout)
		{
            return input.GatherAsync(matchStr, handler, Timeout);
		}

		// Versions of above that take an integer string length parameter instead of a str match parameter

		/// <summary>
		/// Gather a string from an Input of a certain length Asynchronously
		/// </summary>
		/// <param name="length">The length of the desired string</param>
		/// <param name="input">The BufferInput to be gathered from</param>
        /// <param name="handler">The handler for when the Gather has finished, times out, or hits PokeForString</param>
		/// <returns>The string gathered from the input if successful</returns>
		public static int GatherAsync(int length, BufferInput input, SmartThreadSPLUSGLobalEventHandler handler)
		{
			return GatherAsync(length, input, handler, -1);
		}

		/// <summary>
		/// Gather a string from an Input of a certain length Asynchronously
		/// </summary>
		/// <param name="length">The length of the desired string</param>
		/// <param name="input">The BufferInput to be gathered from</param>
		/// <param name="timeout">Maximum time (in 1/10ths of seconds) to try searching for the length</param>
        /// <param name="handler">The handler for when the Gather has finished, times out, or hits PokeForString</param>
        /// <returns>The string gathered from the input if successful</returns>
        public static int GatherAsync(int length, BufferInput input, SmartThreadSPLUSGLobalEventHandler handler, int timeout)
		{
            return input.GatherAsync(length, handler, timeout);
		}

		/// <summary>
		/// Removes the gather handler for the BufferInput
		/// </summary>
		/// <param name="input">A BufferInput object to remove the gather from</param>
		/// <returns>1 on success and 0 upon failure</returns>
		public static int RemoveGatherAsync(BufferInput input)
		{
			return input.RemoveGather();
		}
		
		/// <summary>
		/// Rearms the gather handler for the BufferInput
		/// </summary>
		/// <param name="input">A BufferInput object to rearm the gather on</param>
		/// <returns>1 on success and 0 upon failure</returns>
		public static int RearmGatherAsync(BufferInput input)
		{
			return input.RearmGather();
		}
		
		/// <summary>
		/// Gets an unsigned short from the start of the string
		/// </summary>
		/// <param name="input">The string to operate on</param>
		/// <returns>The unsigned short from the start of the string if successful, 0 if the string is empty</returns>
		public static ushort GetC(CrestronString input)
		{
			return input.GetC();
		}
		
		/// <summary>
		/// Gets the leftmost characters from input up to length
		/// </summary>
		/// <param name="input">The string to search</param>
		/// <param name="length">The number of characters to end up with</param>
		/// <returns>The leftmost characters of length or the input string if it is already shorter than length</returns>
		public static CrestronString Left(CrestronString input, int length)
		{
			return input.Left(length);
		}

		/// <summary>
		/// Returns the length of a CrestronString variable
		/// </summary>
		/// <param name="input">The CrestronString variable to determine the length of</param>
		/// <returns>The current length of the string</returns>
		public static int Len(CrestronString input)
		{
			return input.Len();
		}

				/// <summary>
		/// Returns the length of a CrestronString variable
		/// </summary>
		/// <param name="input">The CrestronString variable to determine the length of</param>
		/// <returns>The current length of the string</returns>
		public static int Length(CrestronString input)
		{
			return input.Length();
		}		
		
		/// <summary>
		/// Converts all characters in the input string to lower case.  
		/// This function ignores high ascii characters (128-255)
		/// </summary>
		/// <param name="input">The string to convert to lower case</param>
		/// <returns>The input string in all lowercase</returns>
		/// <example>
		/// <code>
		///	MyString = Lower("Hello There")		// MyString = "hello there"
		///	</code> 
		///</example>
		public static CrestronString Lower(CrestronString input)
		{
			return input.Lower();
		}

		/// <summary>
		/// Gets the remaining characters up to length 
		/// </summary>
		/// <param name="input">The string to operate on</param>
		/// <param name="startIndex">The character at which to start the search (the first character is 1)</param>
		/// <param name="length">The number of characters to search for</param> 
		/// <returns>The remaining characters up to length to the end of the string</returns>
		/// <remarks>Mid contrasts with RemainingString in that RemainingString will not move the buffer while Mid does by the number of characters output</remarks>
		public static CrestronString Mid(CrestronString input, int startIndex, int length)
		{
			return input.Mid(startIndex, length);
		}

		/// <summary>
		/// Remove the leftmost characters
		/// </summary>
		/// <param name="length">The number of characters to remove</param>
		/// <param name="input">The string for which the characters are to be removed</param>
		/// <returns>The string with the characters removed</returns>
		public static CrestronString Remove (int length,CrestronString input)
		{
			return input.Remove(length);
		}

		/// <summary>
		/// Removes the first occurrence of a match starting at startPos
		/// </summary>
		/// <param name="matchStr">The string to be matched for the search/remove</param>
		/// <param name="input">The string to be searched through</param>
		/// <param name="startPos">The starting position within input to begin the search</param>
		/// <returns>The input string with the matchStr removed</returns>
		public static CrestronString Remove(string matchStr, CrestronString input, int startPos)
		{
			return input.Remove(matchStr, startPos);
		}
		/// <summary>
		/// Removes the first occurrence of a match starting at startPos
		/// </summary>
		/// <param name="matchStr">The string to be matched for the search/remove</param>
		/// <param name="input">The string to be searched through</param>
		/// <returns>The input string with the matchStr removed</returns>
		public static CrestronString Remove(string matchStr, CrestronString input)
		{
			return input.Remove(matchStr, 1);
		}

		/// <summary>
		/// Removes the first occurrence of a match starting at startPos
		/// </summary>
		/// <param name="matchStr">The CrestronString variable to be matched for the search/remove</param>
		/// <param name="input">The CrestronString variable to be searched through</param>
		/// <param name="startPos">The starting position within input to begin the search</param>
		/// <returns>The input string with the matchStr removed</returns>
		public static CrestronString Remove(CrestronString matchStr, CrestronString input, int startPos)
		{
			return input.Remove(matchStr.ToString(), startPos);
		}
		
		/// <summary>
		/// Removes the first occurrence of a match starting at startPos
		/// </summary>
		/// <param name="matchStr">The CrestronString variable to be matched for the search/remove</param>
		/// <param name="input">The CrestronString variable to be searched through</param>
		/// <returns>The input string with the matchStr removed</returns>
		public static CrestronString Remove(CrestronString matchStr, CrestronString input)
		{
			return input.Remove(matchStr.ToString(), 1);
		}

		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The CrestronString variable to search for</param>
		/// <param name="input">The CrestronString variable to search through</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFind(CrestronString matchStr, CrestronString input)
		{
			return input.ReverseFind(matchStr.ToString());
		}
		
		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The CrestronString variable to search for</param>
		/// <param name="input">The CrestronString variable to search through</param>
		/// <param name="startPos">The offset to the character to stop searching at if no matche is found</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFind(CrestronString matchStr, CrestronString input,int startPos)
		{
			return input.ReverseFind(matchStr.ToString(), startPos);
		}


		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The String to search for</param>
		/// <param name="input">The String to search through</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFind(string matchStr, CrestronString input)
		{
			return input.ReverseFind(matchStr);
		}


		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The String to search for</param>
		/// <param name="input">The String to search through</param>
		/// <param name="startPos">The offset to the character to stop searching at if no matche is found</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFind(string matchStr, CrestronString input, int startPos)
		{
			return input.ReverseFind(matchStr, startPos);
		}

		// Versions of the above called NO CASE
		
		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The String to search for</param>
		/// <param name="input">The CrestronString to search through</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFindNoCase(string matchStr, CrestronString input)
		{
			return input.ReverseFindNoCase(matchStr);
		}

		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The String to search for</param>
		/// <param name="input">The String to search through</param>
		/// <param name="startPos">The offset to the character to stop searching at if no matche is found</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFindNoCase(string matchStr, CrestronString input, int startPos)
		{
			return input.ReverseFindNoCase(matchStr, startPos);
		}		
		
		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The CrestronString to search through</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFindNoCase(CrestronString matchStr, CrestronString input)
		{
			return input.ReverseFindNoCase(matchStr.ToString());
		}

		/// <summary>
		/// Obtains the offset in the buffer of a match starting from the end of the buffer
		/// </summary>
		/// <param name="matchStr">The CrestronString to search for</param>
		/// <param name="input">The CrestronString to search through</param>
		/// <param name="startPos">The offset to the character to stop searching at if no matche is found</param>
		/// <returns>The offset of the match from the beginning of the buffer, or 0 if there is no match</returns>
		public static int ReverseFindNoCase(CrestronString matchStr, CrestronString input,int startPos)
		{
			return input.ReverseFindNoCase(matchStr.ToString(), startPos);
		}
		
		
		// End of ReverseFind() functions


		/// <summary>
		/// Gets the rightmost characters up to numChars
		/// </summary>
		/// <param name="input">The string to operate on</param>
		/// <param name="numChars">The number of characters to end up with</param>
		/// <returns>The rightmost numChars from the string or the entire string if not longer than numChars</returns>
		public static CrestronString Right(CrestronString input, int numChars)
		{
			return input.Right(numChars);
		}
		
		/// <summary>
		/// Converts all characters in the input string to upper case.  This function ignores high ascii characters (128-255)
		/// </summary>
		/// <param name="input">The string to convert to upper case</param>
		/// <returns>The string in all uppercase</returns>
		/// <example> 
		/// <code>
		///	MyString = Upper("Hello There")	// MyString = "HELLO THERE"
		/// </code>
		/// </example>
		public static CrestronString Upper(CrestronString input)
		{
			return input.Upper();
		}
		
		

		/// <summary>
		/// Compares Strings
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStrings(CrestronString str1, CrestronString str2)
		{		
			// CompareOrdinal compares UTF-16 code units, so the order ignores culture and case.
			return string.CompareOrdinal(str1.Value.ToString(), str2.Value.ToString());
		}
		

		/// <summary>
		/// Compares Strings
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStrings(string str1, CrestronString str2)
		{		
			return string.CompareOrdinal(str1, str2.Value.ToString());
		}
		

		/// <summary>
		/// Compares Strings
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStrings(CrestronString str1, string str2)
		{		
			return string.CompareOrdinal(str1.Value.ToString(), str2);
		}


		/// <summary>
		/// Compares Strings
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStrings(string str1, string str2)
		{		
			return string.CompareOrdinal(str1, str2);
		}



		/// <summary>
		/// Compares Strings Case Insensitive
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStringsNoCase(CrestronString str1, CrestronString str2)
		{		
			// ToUpper() uses the current culture, so case folding of non-ASCII letters depends on
			// it.
			return CompareStrings(str1.Value.ToString().ToUpper(), str2.Value.ToString().ToUpper());
		}
		

		/// <summary>
		/// Compares Strings Case Insensitive
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStringsNoCase(string str1, CrestronString str2)
		{		
			return CompareStrings(str1.ToUpper(), str2.Value.ToString().ToUpper());
		}

		/// <summary>
		/// Compares Strings Case Insensitive
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStringsNoCase(CrestronString str1, string str2)
		{		
			return CompareStrings(str1.Value.ToString().ToUpper(), str2.ToUpper());
		}
		

		/// <summary>
		/// Compares Strings Case Insensitive
		/// </summary>
		/// <param name="str1">The left string to compare</param>
		/// <param name="str2">The right string to compare</param>
		/// <returns>The negative difference of the first character not matched (str1 - str2), 
		/// 0 if the strings match completely</returns>
		public static int CompareStringsNoCase(string str1, string str2)
		{		
			return CompareStrings(str1.ToUpper(), str2.ToUpper());
		}




		/// <summary>
		/// Method to encapsulate a string within a CrestronString with an ASCII encoding
		/// </summary>
		/// <param name="str">The string to be encapsulated within a CrestronString object</param>
		/// <returns>The string encapsulated as a CrestronString</returns>
		/// <remarks>This method is intended to be useful for encapsulating String constants with Simpl+.  
		/// Since Simpl does not allow for implicit string conversions, there is only one allowed string 
		/// constructor which takes a System.String object.  The supported methods give the user more control.</remarks>
		public static CrestronString ToASCII(string str)
		{
			// The capacity passed is the string's own length, so the result is exactly full.
			return new CrestronString(str, CrestronStringEncoding.eEncodingASCII, str.Length, null);
		}
		/// <summary>
		/// Converts a CrestronString from some other encoding to ASCII (typically for NVRAM use) 
		/// </summary>
		/// <param name="str">The CrestronString to convert</param>
		/// <returns>The same string with an ASCII encoding</returns>
		public static CrestronString ToASCII(CrestronString str)
		{
			return str.ToASCII();
		}
		/// <summary>
		/// Method to encapsulate a string within a CrestronString with an UTF16 encoding
		/// </summary>
		/// <param name="str">The string to be encapsulated within a CrestronString object</param>
		/// <returns>The string encapsulated as a CrestronString</returns>
		/// <remarks>This method is intended to be useful for encapsulating String constants with Simpl+.  
		/// Since Simpl does not allow for implicit string conversions, there is only one allowed string 
		/// constructor which takes a System.String object.  The supported methods give the user more control.</remarks>
		public static CrestronString ToUTF16(string str)
		{			
			return new CrestronString(str, CrestronStringEncoding.eEncodingUTF16, str.Length, null);
		}

		/// <summary>
		/// Converts a CrestronString from some other encoding to UTF 16
		/// </summary>
		/// <param name="str">The CrestronString to convert</param>
		/// <returns>The same string with a UTF 16 encoding</returns>
		public static CrestronString ToUTF16(CrestronString str)
		{
			return str.ToUTF16();
		}


		/// <summary>
		/// Retrieves the encoding in use by a Crestron String 
		/// 0 = UTF32, 1 = ASCII, 2 = UTF16, 3 = None
		/// </summary>
		/// <param name="str">The string to query</param>
		/// <returns>Returns the encoding</returns>
		public static CrestronStringEncoding GetEncoding(CrestronString str)
		{
			return str.StringEncoding;
		}


		/// <summary>
		/// Sets the encoding to be used by a Crestron String
		/// 0 = UTF32, 1 = ASCII, 2 = UTF16, 3 = None
		/// </summary>
		/// <param name="str">The string to modify</param>
		/// <param name="enc">The desired encoding</param>
		///  Example:
		/// <code>
		///		SetEncoding(FileIO,StringType.DATA);
		/// </code> 
		public static void SetEncoding(CrestronString str, CrestronStringEncoding enc)
		{
			str.StringEncoding = enc;
		}





		// New smartarray functions
		/// <summary>
		/// Determines the array index that has just changed
		/// </summary>
		/// <param name="signal">The SignalEventArgs object that contains state information for the arrival of this signal</param>
		/// <returns>The array index that has just changed</returns>
		/// <example>Example: 
		/// <code>
		///		myarray = GetLastModifiedArrayIndex();
		///	</code>
		/// </example>    
		/// 
		public static ushort GetLastModifiedArrayIndex(SignalEventArgs signal)
		{
			return signal.LastModified;
		}

		/// <summary>
		/// Older internal firmware call to get the last modified array index
		/// </summary>
		/// <param name="wrapper">The SplusObject wrapper for the particular object</param>
		/// <returns>The array index that has just changed</returns>
		public static ushort GetLastModifiedArrayIndex(SplusObject wrapper)
		{
			return (ushort)wrapper.LastModifiedArrayIndex;
		}

		/// <summary>
		/// Determines the number of columns of a two dimensional array.
		/// </summary>
		/// <param name="IntArray">The two-dimensional Signal array</param>
		/// <returns>Always returns set arrays sizes minus 1</returns>
		/// <example>
		/// Example:
		/// <code>
		///		numloops = GetNumArrayCols(Array) 
		/// </code>
		///</example>
		public static uint GetNumArrayCols<T>(T[,] IntArray)
		{
			// Dimension 1 includes the index-0 slot, hence the -1. For a T[4,6], this returns 5.
			return (uint)(IntArray.GetLength(1) - 1);
		}
		
		/// <summary>
		/// Determines the number of rows of a two dimensional array.
		/// </summary>
		/// <param name="Array">The two-dimensional Signal array</param>
		/// <returns>Always returns set arrays sizes minus 1</returns>
		/// <example>
		/// Example:
		/// <code>
		///		numloops = GetNumArrayRows(Array) 
		/// </code>
		///</example>
		public static uint GetNumArrayRows<T>(T[,] Array)
		{
			// Dimension 0 includes the index-0 slot. For a T[4,6], this returns 3.
			return (uint)(Array.GetLength(0) - 1);
		}

		/// <summary>
		/// Determines the number of columns of a one dimensional array.
		/// </summary>
		/// <param name="IntArray">The one-dimensional Signal array</param>
		/// <returns>Always returns set array size minus 1</returns>
		/// <example>
		/// Example:
		/// <code>
		///		numloops = GetNumArrayCols(Array) 
		/// </code>
		///</example>
		public static uint GetNumArrayCols<T>(T[] IntArray)
		{
			// For a T[11], this returns 10, the script-visible size.
			return (uint)(IntArray.GetLength(0) - 1);
		}
		
		public static uint GetNumArrayCols(CrestronString[] IntArray)
		{
			// This returns the capacity of element 0, not the element count. An empty array throws
			// IndexOutOfRangeException.
			return (uint)IntArray[0].GetCapacity();
		}
		
		public static uint GetNumArrayRows(CrestronString[] IntArray)
		{
			return (uint)(IntArray.Length - 1);
		}
		public static uint GetNumArrayCols(CrestronString str)
		{
			return (uint)str.GetCapacity();
		}
		

		/// <summary>
		/// Determines the number of columns of a one dimensional inout array
		/// </summary>
		/// <param name="IntArray">The one-dimensional inout array</param>
		/// <returns>Always returns set array size minus 1</returns>
		/// <example>
		/// Example:
		/// <code>
		///		numloops = GetNumArrayCols(Array) 
		/// </code>
		///</example>		
		public static uint GetNumArrayCols<T>(InOutArray<T> IntArray)
		{
			// InOutArray lengths are returned as they are, with no -1, unlike plain arrays.
			return IntArray.Length;
		}
		
		/// <summary>
		/// Determines the number of rows of a one dimensional inout array
		/// </summary>
		/// <param name="IntArray">The one-dimensional inout array</param>
		/// <returns>Always returns set array size minus 1</returns>
		/// <example>
		/// Example:
		/// <code>
		///		numloops = GetNumArrayRows(Array) 
		/// </code>
		///</example>		
		public static uint GetNumArrayRows<T>(InOutArray<T> IntArray)
		{
			return IntArray.Length;
		}

		/// <summary>
		/// Determines the number of columns of a one dimensional inout array
		/// </summary>
		/// <param name="IntArray">The one-dimensional inout array</param>
		/// <returns>Always returns set array size minus 1</returns>
		/// <example>
		/// Example:
		/// <code>
		///		numloops = GetNumArrayCols(Array) 
		/// </code>
		///</example>		
		public static uint GetNumArrayRows<T>(T[] Array)
		{
			// A plain one-dimensional array has no rows, so this always returns 0.
			return 0;
		}
		
		
		/// <summary>
		/// Resize a one dimensional array
		/// </summary>
		/// <param name="source">The array to resize</param>
		/// <param name="newLen">The new length of the array</param>
		/// <param name="structure">The structure this array belongs to or null</param>
		/// <returns>Success if resized properly</returns>
		public static int ResizeArray<T>(ref T[] source, int newLen, SplusStructureBase structure)
		{
			int retVal = 0;
			if (source == null || newLen <= 0) return ERROR_ARGUMENT_INVALID;
			
			try
			{
				// Spin a global lock
				ResizeSingleDimArrayCriticalSection.Enter();
				
				
				// Script arrays are indexed from 1 and element 0 is kept as an extra slot, so the
				// .NET length is the script size plus one. A request for 10 elements gives an
				// array of 11.
				newLen += 1;
				
				// Returning here from inside the try still runs the finally block, so the lock is
				// always released.
				if (source.Length == newLen) return retVal;
				
				// retVal starts at 0, so OR-ing the flag in makes the result equal
				// ERROR_SOME_ELEMENTS_TRUNCATED whenever the array shrinks.
				if (newLen < source.GetLength(0)) retVal |= ERROR_SOME_ELEMENTS_TRUNCATED;
				
				var oldLen = source.GetLength(0);
				Array.Resize(ref source, newLen);
				
				if (newLen > oldLen)
				{
					// Element 0 is the template for the element type when the array grows. If it
					// is null, the exception is swallowed by the empty catch, and retVal is
					// returned with the new slots left at their default.
					Type type = source[0].GetType();
					
					// Check to see if a structure, and that the structure is not an array of structures
					if (type.BaseType.Name == "SplusStructureBase" )
					{
						// New structure elements are built through a constructor taking
						// (SplusObject, bool). A type without one keeps default slots past oldLen.
						Type[] constructorTypes = new Type[2];
	
						constructorTypes[0] = typeof(SplusObject);
						constructorTypes[1] = typeof(bool);
						
						// This is the template instance, used here only to read its Owner for the
						// new elements.
						SplusStructureBase newItem = (SplusStructureBase)Convert.ChangeType(source[0], type, new CultureInfo("en-US", true));
						
						object[] constructorArgs = new object[2];
						constructorArgs[0] = newItem.Owner;
						constructorArgs[1] = false;

						var info = type.GetConstructor(constructorTypes);
						if (info != null)
						{
							// Only slots from oldLen upward are filled, so elements that already
							// existed keep their instances.
							for (int ii = oldLen; ii < newLen; ii++)
							{
								// Each new slot gets its own instance. Sharing one object across
								// slots would make every element alias the same data.
								newItem = (SplusStructureBase)info.Invoke(constructorArgs);
								T item = (T)Convert.ChangeType(newItem, type, new CultureInfo("en-US", true));
								source[ii] = item;
								newItem.PopulateCustomAttributeList(false); // Read only
							}
						}
					}
				}

				// The containing structure rebuilds its attribute list after the resize, with the
				// same false argument used for each new element.
				if (structure != null) structure.PopulateCustomAttributeList(false); // Read only

			}
			catch {}
			finally
			{
				ResizeSingleDimArrayCriticalSection.Leave();
			}
			
			return retVal;
		}
		
		/// <summary>
		/// Resize a two dimensional array
		/// </summary>
		/// <param name="source">The two dimensional array to resize</param>
		/// <param name="dim1len">The new length of dimension 1</param>
		/// <param name="dim2len">The new length of dimension 2</param>
		/// <param name="structure">If the array member of a structure, this is a reference 
		/// to the structure instance, if the array is not part of a structure, this parameter is null</param>
		/// <returns>0 if resized properly</returns>
		public static int ResizeArray<T>(ref T[,] source, int dim1len, int dim2len, SplusStructureBase structure)
		{
			int retVal = 0;
			if (source == null || dim1len <= 0 || dim2len <= 0) return ERROR_ARGUMENT_INVALID;
			
			try
			{
				// Spin a global lock
				ResizeDoubleDimArrayCriticalSection.Enter();
				
				// As with one-dimensional arrays, each dimension carries an extra index-0 slot. A
				// request for 3 x 4 gives a 4 x 5 array.
				dim1len+=1;
				dim2len+=1;

				if (source.GetLength(0) == dim1len && 
					source.GetLength(1) == dim2len)  
				{
					return 0;
				}

				// The flag is set if either dimension shrinks, even when the other one grows.
				if (dim1len < source.GetLength(0) || dim2len < source.GetLength(1)) 
					retVal |= ERROR_SOME_ELEMENTS_TRUNCATED;
				
				// Only the overlapping block of rows and columns is carried over. Anything outside
				// it is dropped or left at default(T).
				int d1min = Math.Min(source.GetLength(0), dim1len);
				int d2min = Math.Min(source.GetLength(1), dim2len);
				
				T[,] Result = new T[dim1len, dim2len];
				
				for (int ii = 0; ii < d1min; ii++)
				{
					// Array.Copy treats a rectangular array as one flat row-major run, so each row
					// is copied separately at its own row offset. For example, going from 3x4 to
					// 5x2, row ii starts at ii*4 in the source and at ii*2 in the result, and 2
					// items are copied.
					Array.Copy(source, (ii * source.GetLength(1)), Result, (ii * Result.GetLength(1)), d2min);
				}
				
				// The caller's variable is replaced with a new array. Other references to the old
				// array still see the old size.
				source = Result;
				if (structure != null) structure.PopulateCustomAttributeList(false);
			}
			catch {}
			finally
			{
				ResizeDoubleDimArrayCriticalSection.Leave();
			}
			
			return retVal;		
		}
				
		/// <summary>
		/// Resize CrestronString Array
		/// </summary>
		/// <param name="StringArray">The array to resize</param>
		/// <param name="NewSize">The new length of the array</param>
		/// <param name="NumChars">The intended length of each element of the array</param>
		/// <param name="structure">The encapsulating structure or null</param>
		/// <returns>Success if resized properly</returns>
		public static int ResizeArray(ref CrestronString[] StringArray, int NewSize, int NumChars, SplusStructureBase structure)
		{
			int oldLen = 0;
			int retVal = 0;
			
			// NumChars must be at least 1. Zero or negative sizes return the invalid-argument code
			// without touching the array.
			if (StringArray == null || NewSize <= 0 || NumChars <= 0) return ERROR_ARGUMENT_INVALID;

			// The old length is captured before the resize so the loop below can tell new slots
			// apart from existing ones.
			oldLen = StringArray.GetLength(0);

			
			try
			{
				// Spin a global lock
				ResizeSingleDimArrayCriticalSection.Enter();
				// This call enters ResizeSingleDimArrayCriticalSection again while this method
				// already holds it.
				retVal = ResizeArray(ref StringArray, NewSize, structure);
			
				// A truncation flag is not treated as failure. Any other nonzero code stops the
				// method before the strings are sized.
				if (retVal != 0 && retVal != ERROR_SOME_ELEMENTS_TRUNCATED) return retVal;
			
				// GetNumArrayRows returns Length - 1, so the <= loop below visits every index,
				// including slot 0.
				uint numRows = GetNumArrayRows(StringArray);
				for (int ii = 0; ii <= numRows; ii++)
				{    
					if (ii >= oldLen)
					{
						// New slots take their owner from element 0, so element 0 must be
						// non-null.
						StringArray[ii] = new CrestronString(NumChars, StringArray[0].Owner);
					}
					else
					{
						// Existing strings are resized in place. A truncation flag from the array
						// or any string is kept; a failing string's code is returned as it is.
						int result = ResizeString(ref StringArray[ii], NumChars, structure);
						retVal = (result == 0 || result == ERROR_SOME_ELEMENTS_TRUNCATED) ? retVal | result : result;
						if (retVal != 0 && retVal != ERROR_SOME_ELEMENTS_TRUNCATED) break;
					}            
				}
			}
			catch {}
			finally
			{
				ResizeSingleDimArrayCriticalSection.Leave();
			}
			
			return retVal;
		}



		/// <summary>
		/// Resizes a CrestronString and inserts the fill character if string is grown 
		/// </summary>
		/// <param name="StringVar">The CrestronString to be resized</param>
		/// <param name="NewSize">The new length of the string</param>
		/// <param name="structure">The encapsulating structure or null</param>
		/// <returns>Success if the string is properly resized</returns>
		/// <example>ResizeString(Replies, 20)</example>
		/// <example>ResizeString(Replies.eReply[ReplyIndex], 112)</example>
		/// <example>ResizeString(Replies.eReply[ReplyIndex].UserName, 112)</example>
		/// <example>ResizeString(Template.Cname, 112)</example>
		public static int ResizeString(ref CrestronString StringVar, int NewSize, SplusStructureBase structure)
		{
			int retVal = 0;
							
			// NewSize 0 is accepted here, unlike the array overloads, which reject zero.
			if (StringVar == null || NewSize < 0) return ERROR_ARGUMENT_INVALID;
			
			try
			{
				// Spin a global lock
				ResizeStringSyncCriticalSection.Enter();
				
			
				// Check for the maximum string length available
				// 65535 is the maximum number of characters
				// a CrestronString can be
				if (NewSize > 65535) return ERROR_STRING_TOO_BIG;
				// If they NewSize is the same as what it already is
				// no need to continue
				if (NewSize == StringVar.MaxCapacity) return retVal;
				
				// retVal is still 0 at this point. The private overload ORs the truncation flag
				// into it.
				retVal = ResizeString(ref StringVar, NewSize, structure, ref retVal);
			}
			catch {}
			finally
			{
				ResizeStringSyncCriticalSection.Leave();
			}
			
			return retVal;
		}

		/// <summary>
		/// This helper takes no lock of its own and relies on the caller holding
		/// ResizeStringSyncCriticalSection.
		/// </summary>
		private static int ResizeString(ref CrestronString StringVar, int NewSize, SplusStructureBase structure, ref int retVal)
		{
			// Because we don't have enough information
			// to specify WHERE in the string the capacity change is
			// going to be reducing the string from, we currently must set
			// retVal to ERROR_SOME_ELEMENTS_TRUNCATED EVERY time the size of the new string
			// is smaller than the old string.
			if (NewSize < StringVar.MaxCapacity)
				retVal |= ERROR_SOME_ELEMENTS_TRUNCATED;
			
			// To Eliminate 65535 overflow issues
			// set equal to size not using SetLength, 
			// because that will try and expand our data
			StringVar.MaxCapacity = NewSize;
						
			// The containing structure refreshes its attribute list only after the capacity has
			// changed.
			if (structure != null) structure.PopulateCustomAttributeList(false);
			
			return retVal;
		}		
		/// <summary>
		/// Sets all elements of the array to member named Value
		/// </summary>
		/// <param name="ArrayName">The one dimensional array to operate on</param>
		/// <param name="Value">The value to set the array too</param>
		/// <example>SetArray(Leaves.sSerialDataID, sDataHold);</example>
		///  
		public static void SetArray<T>(ref T[] ArrayName, T Value)
		{
			// This covers index 0 as well as the script-visible elements.
			for(int x=0; x<ArrayName.GetLength(0); x++) 
			{
				ArrayName[x] = Value;
			}
		}
		
		/// <summary>
		/// Sets all elements of the array to member named Value
		/// </summary>
		/// <param name="ArrayName">The two dimensional array to operate on</param>
		/// <param name="Value">The value to set the array too</param>
		/// <example>SetArray(Leaves.sSerialDataID, sDataHold);</example>
		///  
		public static void SetArray<T>(ref T[,] ArrayName, T Value)
		{
			for(int x=0; x<ArrayName.GetLength(0); x++)
			{
				for (int y=0; y<ArrayName.GetLength(1); y++)
				{
					ArrayName[x,y] = Value;
				}
			}
		}
		

		/// <summary>
		/// Sets all strings in the string array to Value
		/// </summary>
		/// <param name="ArrayName">The array of strings to modify</param>
		/// <param name="Value">The value to modify the strings to</param>
		/// <example> In a user-defined structure
		/// <code>
		///    MyArray = new CrestronString[100](50);
		///	   SetArray(MyArray, "");
		/// </code>
		/// </example>
		/// 
		public static void SetArray(CrestronString[] ArrayName, string Value)
		{		
			for(int x=0; x<ArrayName.GetLength(0); x++) 
			{
				CrestronString element = ArrayName[x];
				// Each string's existing object is cleared and refilled in place, so references
				// held elsewhere see the new text.
				element.Value.Length = 0;
				element.Value.Append(Value);
			}
		}

		/// <summary>
		/// This function is provided by Crestron to set all elements in an InoutArray
		/// to the value of the string 
		/// </summary>
		/// <param name="Array">The InoutArray containing Stringinput's</param>
		/// <param name="Value">The value to change all the InOut-Array's elements to</param>
		/// <example>
		/// <code>
		///		// SetArray( Touchpanels.Interface, "" ) clears the output for all 10 Touchpanel Gui channels.
		///	</code>
		///</example>
		public static void SetArray(InOutArray<StringInput> Array, string Value)
		{
			// InOutArray is indexed from 1 to Length inclusive.
			for(int ii=1; ii<=Array.Length; ii++)
			{
				Array[ii].UpdateValue(Value);
			}	
		}

		/// <summary>
		/// This function is provided by Crestron to set all elements in an InoutArray
		/// to the value of the string 
		/// </summary>
		/// <param name="Array">The InoutArray containing BufferInput's</param>
		/// <param name="Value">The value to change all the InOut-Array's elements to</param>
		/// <example>
		/// <code>
		///		// SetArray( Touchpanels.Interface, "" ) clears the output for all 10 Touchpanel Gui channels.
		///	</code>
		///</example>
		public static void SetArray(InOutArray<BufferInput> Array, string Value)
		{
			for(int ii=1; ii<=Array.Length; ii++)
			{
				Array[ii].UpdateValue(Value);
			}	
		}

		/// <summary>
		/// This function is provided by Crestron to set all elements in an InoutArray
		/// to the value of the DigitalOutput 
		/// </summary>
		/// <param name="Array">The InoutArray containing DigitalOutput's</param>
		/// <param name="Value">The value to change all the InOut-Array's elements to</param>
		/// <example>
		/// <code>
		///		// SetArray( Touchpanels.OK.Sig, 0 ) clears the output for all 10 Touchpanel Gui channels.
		///	</code>
		///</example>
		public static void SetArray(InOutArray<DigitalOutput> Array, int Value)
		{
			for(int ii=1; ii<=Array.Length; ii++)
			{
				Array[ii].Value = Value;
			}	
		}
		/// <summary>
		/// This function is provided by Crestron to set all elements in an InoutArray
		/// to the value of the AnalogOutput 
		/// </summary>
		/// <param name="Array">The InoutArray containing AnalogOutput's</param>
		/// <param name="Value">The value to change all the InOut-Array's elements to</param>
		/// <example>
		/// <code>
		///		// SetArray( Touchpanels.OK.Sig, 0 ) clears the output for all 10 Touchpanel Gui channels.
		///	</code>
		///</example>
		public static void SetArray(InOutArray<AnalogOutput> Array, ushort Value)
		{
			for(int ii=1; ii<=Array.Length; ii++)
			{
				Array[ii].Value = Value;
			}	
		}
		/// <summary>
		/// This function is provided by Crestron to set all elements in an InoutArray
		/// to the value of the StringOutput 
		/// </summary>
		/// <param name="Array">The InoutArray containing StringOutput's</param>
		/// <param name="Value">The value to change all the InOut-Array's elements to</param>
		/// <example>
		/// <code>
		///		// SetArray( Touchpanels.OK.Sig, 0 ) clears the output for all 10 Touchpanel Gui channels.
		///	</code>
		///</example>
		public static void SetArray(InOutArray<StringOutput> Array, string Value)
		{
			for(int ii=1; ii<=Array.Length; ii++)
			{
				Array[ii].UpdateValue(Value);
			}	
		}


		/// <summary>
		///  Gets the high byte of the UShort arguement
		/// </summary>
		/// <param name="Source">The UShort value to get the high byte from</param>
		/// <returns>The high byte of the Source: (Source AND 0xFF00) >> 8</returns>
		public static ushort High(ushort Source)
		{			
			// Example: High(0x1234) returns 0x12.
			return (ushort) ((Source & 0xFF00) >> 8);
		}

		/// <summary>
		/// Gets the upper WORD of an unsigned long value 
		/// </summary>
		/// <param name="Source">The unsigned long to get the upper word from</param>
		/// <returns>HighWord(Source) = (Source >> 16) & 0xFFFF;</returns>
		/// <example>
		/// <code>
		///		// MyWord = HighWord(0xFFFF0000)	// MyWord = 0xFFFF
		///		MyWord = 0xFFFF0000 is passed in, 0xFFFF is returned. 
		///	</code>
		///</example>
		public static ushort HighWord(uint Source)
		{
			Source = Source >> 16;
			return (ushort) (Source & 0xFFFF);
		}

		/// <summary>
		/// Gets the low byte of an unsigned short value
		/// </summary>
		/// <param name="Source">The unsigned short value to get the low byte from </param>
		/// <returns>Source AND 0xFF</returns>
		public static ushort Low(ushort Source)
		{            
			return (ushort) (Source & 0xFF);
		}

		/// <summary>
		/// Gets the low word of the unsigned long argument
		/// </summary>
		/// <param name="Source">The unsigned long to get the lowword from</param>
		/// <returns>LowWord(Source) = (Source AND 0xFFFF);</returns>
		/// <example>
		/// <code>
		///		// MyWord = LowWord(0xFFFF0000)	// MyWord = 0x0000
		/// 	MyWord = 0xFFFF0001 is passed in, 0x0001 is returned.
		///	</code>
		///</example>
		public static ushort LowWord(uint Source)
		{            
			return (ushort) (Source & 0xFFFF);
		}


		/// <summary>
		/// Returns the lower case representation of the Unicode character that is passed in as an argument.
		/// </summary>
		/// <param name="Character">The Unicode character to convert to lower case</param>
		/// <returns>LowerChar(Character ) = char.ToLower(Character);</returns>
		/// <example>
		/// <code>
		///		// MyWord = LowerChar('A');	// MyWord = 'a'
		///	</code>
		///</example>
		public static ushort LowerChar (uint Character)
			// note that it is a UNICODE character that is passed in.  So, low
			// bandwidth chars (ascii) are equivalent, but high bandwidth chars
			// A - E are not equivalent and are handled appropriately.
			// For example, 'A' == 65, however 'À' == 192 (hex).
		{ 
			// This sets the type of the lower char to unicode
			return (ushort) char.ToLower((char) Character);
		}

		/// <summary>
		/// Returns the upper case representation of the Unicode character that is passed in as an argument.
		/// </summary>
		/// <param name="Character">The Unicode character to convert to upper case</param>
		/// <returns>UpperChar(Character ) = char.ToUpper(Character);</returns>
		/// <example>
		/// <code>
		///		// MyWord = UpperChar('a');		// MyWord = 'A'
		/// </code>
		/// </example>
		public static ushort UpperChar( uint Character )
			// note that it is a UNICODE character that is passed in.  So, low
			// bandwidth chars (ascii) are equivalent, but high bandwidth chars
			// (a - e) are not equivalent and are handled appropriately
			// For example, 'a' == 97, however 'à' == 224.
		{ 
			// This sets the type of the upper char to unicode
			return (ushort) char.ToUpper( (char) Character );
		}




		/// <summary>
		/// Absolute value functions
		/// Takes the absolute value of the arguement provided and returns it.
		/// We use .NET's Math class and its Abs methods for doing the heavy
		/// lifting.  We also have to ensure that the correct value is returned
		/// by passing a value into an array and using the lowWord and high word methods to 
		/// adjust the absolute value to what our firmware expects.
		/// </summary>
		/// <param name="Source"> Any integer  </param>
		/// <returns>The absolute value of the Source argument</returns>
		public static ushort Abs(ushort Source) 
		{
			// The value is reinterpreted as signed first, so 0xFFFF becomes -1 and returns 1.
			// 0x8000 is short.MinValue, and Math.Abs throws OverflowException for it.
			return (ushort)Math.Abs( (short) Source );
		}

		/// <summary>
		/// Returns the absolute value of it's signed integer arguement
		/// </summary>
		/// <param name="Source">Any interger in our number space   </param>
		/// <returns>The absolute value of the Source argument</returns>
		/// <example>
		/// <code>
		///		// MySigned = Abs(-1 );	// MySigned = 1;
		///	</code>
		///</example>
		public static short Abs(short Source) 
		{               
			// Math.Abs throws OverflowException for short.MinValue (-32768).
			return Math.Abs(Source);
		}

		/// <summary>
		///  Returns the absolute value of it's unsigned long integer arguement
		///  The value passed in and the value returned are always zero or positive.
		///  For more info, look into CrestronMath, where several absolute functions are
		///  declared.
		/// </summary>
		/// <param name="Source">Any interger in our number space   </param>
		/// <returns>The absolute value of the Source argument</returns>
		/// <example>
		/// <code>
		///		MyDS = new unsigned2DS();	// MyDS.Unsigned = 0		
		///		MyDS.Unsigned = 0xFFFFFFFF; 	// call it -1, but we know hold in unsigned long
		///		MyDS.Unsigned = Abs( MyDS.Unsigned );		// MyDS.Unsigned = 1	
		///		MyOutput[1] = MyDS.UnsignedValue[1];	// MyOutput[1] = 1// MyOutput[2] = 0
		/// </code>
		/// </example>
		public static uint Abs(uint Source) 
		{ 
			// The value is reinterpreted as signed first, so 0xFFFFFFFF becomes -1 and returns 1.
			return (uint)Math.Abs( (int)Source );
		}

		/// <summary>
		/// Returns the absolute value of it's signed long integer arguement
		/// </summary>
		/// <param name="Source">Any interger in our number space  </param>
		/// <returns> The Math.Abs( Source ) value.</returns>
		/// <example>
		/// <code>
		///		MyDS = new signed2DS();	// MyDS.Signed = 0;
		/// 	MyDS.Signed = -1; 			// MyDS.SignedValue[1] = 0xFFFF, MyDS.SignedValue[2] 0xFFFF   	
		///		MyDS.Signed = Abs( MyDS.Signed );	// MyDS.Signed = 1
		///		MyOutput[1] = MyDS.SignedValue[1];	// MyOutput[1] = 1, MyOutput[2] = 0
		///	</code>
		///</example>
		public static int Abs(int Source) 
		{ 
			// Math.Abs throws OverflowException for int.MinValue.
			return Math.Abs( Source );
		}
		

		/// <summary>
		/// Returns the maximum of two unsigned long integers
		/// </summary>
		/// <param name="Val1">The first unsigned long integer to consider</param>
		/// <param name="Val2">The second unsigned long integer to consider</param>
		/// <returns>The maximum of the two unsigned long integers </returns>
		public static uint Max(uint Val1, uint Val2) 
		{ 
			return Math.Max(Val1, Val2);
		}

		/// <summary>
		/// Returns the maximum of an unsigned long integer and a signed long integer
		/// </summary>
		/// <param name="Val1">The unsigned long integer to consider</param>
		/// <param name="Val2">The signed long integer to consider</param>
		/// <returns>The maximum of the two integers</returns> 
		public static uint Max(uint Val1, int Val2) 
		{ 			
			// The operands are widened to long, so a negative Val2 never beats Val1. Max(5, -1)
			// returns 5.
			return (uint) Math.Max( Val1, Val2);
		}

		/// <summary>
		/// Returns the maximum of a signed long integer and an unsigned long integer
		/// </summary>
		/// <param name="Val1">The signed long integer to consider</param>
		/// <param name="Val2">The unsigned long integer to consider</param>
		/// <returns>The maximum of the two integers</returns>
		public static uint Max(int Val1, uint Val2) 
		{ 
			// A negative Val1 loses to any uint, so the cast back to uint never sees a negative
			// number.
			return (uint) Math.Max( (long) Val1, (long) Val2 );
		}

		/// <summary>
		/// Returns the maximum of two signed long integers
		/// </summary>
		/// <param name="Val1">The first signed long integer to consider</param>
		/// <param name="Val2">The second signed long integer to consider</param>
		/// <returns>The maximum of the two signed long integers</returns>
		public static int Max(int Val1, int Val2) 
		{ 
			return Math.Max( Val1, Val2 );
		}


		/// <summary>
		/// Returns the minimum of two unsigned long integers 
		/// </summary>
		/// <param name="Val1">The first unsigned long integer to consider</param>
		/// <param name="Val2">The second unsigned long integer to consider</param>
		/// <returns>The minumum of two unsigned long integers</returns>
		public static uint Min(uint Val1, uint Val2) 
		{ 
			return Math.Min(Val1, Val2);
		}

		/// <summary>
		/// Returns the minimum of two signed long integers 
		/// </summary>
		/// <param name="Val1">The first signed long integer to consider</param>
		/// <param name="Val2">The second signed long integer to consider</param>
		/// <returns>The minimum of two signed long integers</returns>
		public static int Min(int Val1, int Val2) 
		{ 
			return Math.Min(Val1, Val2);
		}

		/// <summary>
		/// Returns the minimum of an unsigned long integer and a signed long integer 
		/// </summary>
		/// <param name="Val1">The first unsigned long integer to consider</param>
		/// <param name="Val2">The first signed long integer to consider</param>
		/// <returns>The minumum of an unsigned long integer and a signed long integer</returns>
		public static uint Min(uint Val1, int Val2) 
		{ 
			// A negative Val2 wins the comparison, and the cast wraps it. Min(5, -1) returns
			// 0xFFFFFFFF.
			return (uint) Math.Min( (long) Val1, (long) Val2);
		}

		/// <summary>
		/// Returns the minimum of a signed long integer and an unsigned long integer 
		/// </summary>
		/// <param name="Val1">The first signed long integer to consider</param>
		/// <param name="Val2"> The second unsigned long integer to consider</param>
		/// <returns> The minimum of a signed long integer and an unsigned long integer</returns>
		public static uint Min(int Val1, uint Val2) 
		{ 
			// A negative Val1 wins the comparison, and the cast wraps it. Min(-2, 7) returns
			// 0xFFFFFFFE.
			return (uint) Math.Min( (long) Val1, (long) Val2 );
		}



		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		/// <example>
		/// <code>
		///		myVal1 = 0xFFFFFFFF;
		///		myVal2 = 0x0002;
		///		myVal3 = 0x0004;
		///		myResult = MulDiv(myVal1, myVal2, myVal3);
		///		// myResult  = 0x7FFFFFFF;
		///	</code>
		///</example>
		public static uint MulDiv(uint Val1, uint Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			// The product is formed in 64 bits, so it cannot overflow before the division. The
			// cast keeps the low 32 bits. Example: 0xFFFFFFFF * 2 = 8589934590, divided by 4 gives
			// 2147483647 = 0x7FFFFFFF. A zero Val3 throws DivideByZeroException.
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static uint MulDiv(uint Val1, uint Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			// A negative Val3 gives a negative quotient, which the cast wraps. For example, 10 * 1
			// / -1 = -10 becomes 0xFFFFFFF6.
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static uint MulDiv(uint Val1, int Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			// Multiplying a uint by an int promotes both to long, so the product is exact in 64
			// bits even without explicit casts.
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static uint MulDiv(uint Val1, int Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			// A zero Val3 throws DivideByZeroException, and a negative quotient wraps on the uint
			// cast.
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static uint MulDiv(int Val1, uint Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			// Val1 * Val2 is computed in long because int times uint promotes to long.
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static uint MulDiv(int Val1, uint Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static uint MulDiv(int Val1, int Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			// Both products and the division are signed 64-bit. Only the final cast reinterprets
			// the result as unsigned.
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the multiplication followed by the division of the
		/// arguments where \pmod 2^{32} re-casting.
		/// 
		/// Division is always carried out first in our expression parsing engine.
		/// </summary>
		/// <param name="Val1">The first argument to use in the multiply</param>
		/// <param name="Val2">The second argument to use in the multiply</param>
		/// <param name="Val3">The divisor to use in the division</param>
		/// <returns>((Val1 * Val2 ) / Val3)</returns>
		public static int MulDiv(int Val1, int Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a long, Val3 is cast to a signed long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			// A 64-bit quotient outside the int range keeps only its low 32 bits on the cast.
			intermediateResult = intermediateResult / Val3;
			return (int) intermediateResult;
		}
		
		
		/// <summary>
		/// Returns the value of the signed max of two unsigned longs
		/// </summary>
		/// <param name="Val1">The first unsigned long to consider</param>
		/// <param name="Val2">The second unsigned long to consider</param>
		/// <returns>The maximum of two unsigned longs seen as a signed max</returns>
		public static uint SMax(uint Val1, uint Val2) 
		{ 
			// Both values are compared as signed, so SMax(0xFFFFFFFF, 1) returns 1, because
			// 0xFFFFFFFF is seen as -1.
			return (uint) Math.Max( (int) Val1, (int) Val2 );
		}

		/// <summary>
		/// Returns the value of the signed max of an unsigned long and signed long 
		/// </summary>
		/// <param name="Val1">The unsigned long to consider</param>
		/// <param name="Val2">The signed long  to consider</param>
		/// <returns>The maximum of an unisgned long and a signed long seen as a signed max</returns>
		public static uint SMax(uint Val1, int Val2) 
		{ 
			// Val1 is reinterpreted as signed. SMax(0x80000000, 0) returns 0.
			return (uint) Math.Max( (int) Val1, Val2 );
		}

		/// <summary>
		/// Returns the value of the signed max of a signed long and an unsigned long 
		/// </summary>
		/// <param name="Val1">The signed long to consider</param>
		/// <param name="Val2">The unsigned long  to consider</param>
		/// <returns>The maximum of a signed long and an unsigned long seen as a signed max</returns>
		public static uint SMax(int Val1, uint Val2) 
		{ 
			return (uint) Math.Max( Val1, (int) Val2 );
		}

		/// <summary>
		/// Returns the value of the signed max of two signed longs 
		/// </summary>
		/// <param name="Val1">The first signed long to consider</param>
		/// <param name="Val2">The second signed long to consider</param>
		/// <returns>The maximum of two signed longs seen as a signed max</returns>
		public static uint SMax(int Val1, int Val2) 
		{ 
			// A negative maximum comes back as its two's complement bit pattern. SMax(-3, -5)
			// returns 0xFFFFFFFD.
			return (uint) Math.Max( Val1, Val2 );
		}

		/// <summary>
		/// Returns the value of the signed min of two unsigned longs 
		/// </summary>
		/// <param name="Val1">The first unsigned long to consider</param>
		/// <param name="Val2">The second unsigned long to consider</param>
		/// <returns>The minimum of two unsigned longs seen as a signed min</returns>
		public static uint SMin(uint Val1, uint Val2) 
		{ 
			// Both values are compared as signed. SMin(0xFFFFFFFF, 1) returns 0xFFFFFFFF, which is
			// -1 as a signed value.
			return (uint) Math.Min( (int) Val1, (int) Val2 );
		}

		/// <summary>
		/// Returns the value of the signed min of an unsigned long and a signed long 
		/// </summary>
		/// <param name="Val1">The unsigned long to consider</param>
		/// <param name="Val2">The signed long to consider</param>
		/// <returns>The minimum of an unsigned long and a signed long seen as a signed min</returns>
		public static uint SMin(uint Val1, int Val2) 
		{ 
			return (uint) Math.Min( (int) Val1, Val2 );
		}

		/// <summary>
		/// Returns the value of the signed min of a signed long and an unsigned long 
		/// </summary>
		/// <param name="Val1">The signed long to consider</param>
		/// <param name="Val2">The unsigned long to consider</param>
		/// <returns>The minimum of a signed long and an unsigned long seen as a signed min</returns>
		public static uint SMin(int Val1, uint Val2) 
		{ 
			return (uint) Math.Min( Val1, (int) Val2 );
		}
		
		/// <summary>
		/// Returns the value of the signed min of two signed longs 
		/// </summary>
		/// <param name="Val1">The first signed long to consider</param>
		/// <param name="Val2">The second signed long to consider</param>
		/// <returns>The minimum of two signed longs seen as a signed min</returns>
		public static uint SMin(int Val1, int Val2) 
		{ 
			// A negative minimum comes back as its bit pattern. SMin(-3, 2) returns 0xFFFFFFFD.
			return (uint) Math.Min( Val1, Val2 );
		}

		/// <summary>
		/// Returns a random unsigned short between LowerBound and UpperBound
		/// </summary>
		/// <param name="LowerBound">The lower bound of the random draw</param>
		/// <param name="UpperBound">The upper bound of the random draw</param>
		/// <returns>A random unsigned short between LowerBound and UpperBound inclusive</returns>
		public static ushort Random(ushort LowerBound, ushort UpperBound) 
		{ 
			if (rnd == null)
				rnd = new System.Random();
			// Random.Next excludes its upper bound, hence the +1, which makes UpperBound
			// reachable. If LowerBound is greater than UpperBound + 1, Next throws
			// ArgumentOutOfRangeException. If LowerBound is exactly UpperBound + 1, it returns
			// LowerBound.
			return (ushort) rnd.Next(LowerBound, UpperBound+1);
		}

		/// <summary>
		/// Description:  Generates a random number.   Random number generators are typically
		/// procedural in nature and given the same starting seed will produce the same results.
		/// Therefore, in the context of these language elements, use of the random number generator is
		/// typically preceded by a single call to Seed, which sets the starting point.   Seed
		/// accepts an unsigned short number, which can then be varied programatically. 
		/// </summary> 
		/// <example>
		/// <code>
		///		//Create a random number between 1 and 1000, for example a temperature
		///		TEMP1 = 999; //Could be any value 
		///		// The following sets the random starting point with the least five significant digits of
		///		// the temperature.   If the same temp were sent to each firmware function, 
		///		// all temperatures would be from the same sequence.
		///		// With the code below, each given temperature has its own "random" sequence
		///		Seed(TEMP1);
		///		RandNum = Random(1, 32767);
		///	Note:  Seed is for predictable, or repeatable, random sequences.
		///	</code>
		///</example>
		/// <returns>A random unsigned short value between 0 and 65535 (i.e. 0x0000 to 0xFFFF inclusive)</returns>
		public static ushort Rnd() 
		{ 
			if (rnd == null) 
				rnd = new System.Random();
			// 65536 is exclusive, so the result covers 0 to 65535 inclusive.
			return (ushort) rnd.Next(0, 65536);
		}
		
		/// <summary>
		/// Sets the SimplPlus random number generator seed to produce a new repeatable sequence
		/// after a call to Rnd.
		/// </summary>
		/// <param name="seed">The seed for the random number generator</param>
		/// <example>
		/// <code>
		///		Simpl Snippet:
		///		seed(TEMP1);
		///		RandomNumber = Rnd();
		/// </code>
		/// </example>
		public static void Seed(ushort seed)
		{
			// localSeed stores the last seed, and Seed builds a new generator from it.
			localSeed = seed;
			// A fresh generator with the same seed gives the same sequence, which is how scripts
			// get repeatable draws. Every caller shares this generator.
			rnd = new Random(localSeed);
		}
		
		/// <summary>
		/// Returns the bit shifted result of the left bit rotation of the Number argument by the
		/// ShiftAmount mod 16.
		/// </summary>
		/// <param name="Number">The unsigned short to rotate left by ShiftAmount mod 16</param>
		/// <param name="ShiftAmount">The amount to rotate left Number mod 16</param>
		/// <returns>Number rotate left by ShiftAmount mod 16</returns>
		public static ushort RotateLeft(ushort Number, ushort ShiftAmount)
		{
			// Only the shift amount modulo 16 matters. A shift of 17 acts like a shift of 1.
			byte modShift = (byte)(ShiftAmount % 16);
			ushort rotateFrom = Number;
			ushort rotateBits = Number;
			rotateFrom <<= modShift;
			// The ushort is promoted to int before shifting. With modShift 0 this shifts right by
			// 16, which gives 0, so the result is Number unchanged. Example: RotateLeft(0x8001, 1)
			// = 0x0003.
			rotateBits >>= (16 - modShift);
			return (ushort)(rotateBits | rotateFrom);
			
		}
		
        /// <summary>
        /// Returns Number rotated left by ShiftAmount mod 32.
        /// </summary>
        /// <param name="Number">The unsigned long to rotate left</param>
        /// <param name="ShiftAmount">The amount to rotate left Number mod 32</param>
        /// <returns>Number rotate left by ShiftAmount mod 32</returns>
        public static uint RotateLeftLong(uint Number, uint ShiftAmount)
        {
            // The arguments are uint, so this binds to the 32-bit RotateLeft, not the ushort
            // version.
            return RotateLeft(Number,ShiftAmount);
        }
        
		/// <summary>
		/// Returns the bit shifted result of the left bit rotation of the Number argument by the
		/// ShiftAmount mod 32.
		/// </summary>
		/// <param name="Number">The unsigned long to rotate left by ShiftAmount mod 32</param>
		/// <param name="ShiftAmount">The amount to rotate left Number mod 32</param>
		/// <returns>Number rotate left by ShiftAmount mod 32</returns>
		public static uint RotateLeft(uint Number, uint ShiftAmount)
		{
			uint modShift = ShiftAmount % 32;
			uint rotateFrom = Number;
			uint rotateBits = Number;
			rotateFrom <<= (int)modShift;
			// C# masks a 32-bit shift count to 5 bits, so with modShift 0 this shifts by 0, and
			// the OR still returns Number. Example: RotateLeft(0x80000001, 4) = 0x00000018.
			rotateBits >>= (32 - (int)modShift);
			return rotateBits | rotateFrom;
		}	
				
		/// <summary>
		/// Returns the bit shifted result of the right bit rotation of the Number argument by the
		/// ShiftAmount mod 16.
		/// </summary>
		/// <param name="Number">The unsigned short to rotate right by ShiftAmount mod 16</param>
		/// <param name="ShiftAmount">The amount to rotate right Number mod 16</param>
		/// <returns>Number rotate right by ShiftAmount mod 16</returns>
		public static ushort RotateRight(ushort Number, ushort ShiftAmount)
		{
			byte modShift = (byte)(ShiftAmount % 16);
			ushort rotateFrom = Number;
			ushort rotateBits = Number;
			// The shift left by (16 - modShift) happens on the int-promoted value, and the cast on
			// return drops the bits above bit 15. Example: RotateRight(0x0003, 1) = 0x8001.
			rotateFrom <<= (16 - modShift);
			rotateBits >>= modShift;
			return (ushort)(rotateFrom | rotateBits);
		}
        /// <summary>
        /// Returns Number rotated right by ShiftAmount mod 32.
        /// </summary>
        /// <param name="Number">The unsigned long to rotate right</param>
        /// <param name="ShiftAmount">The amount to rotate right Number mod 32</param>
        /// <returns>Number rotate right by ShiftAmount mod 32</returns>
        public static uint RotateRightLong(uint Number, uint ShiftAmount)
        {
           // The arguments are uint, so this binds to the 32-bit RotateRight.
           return RotateRight(Number,ShiftAmount);
        }
		/// <summary>
		/// Returns the bit shifted result of the right bit rotation of the Number argument by the
		/// ShiftAmount mod 32.
		/// </summary>
		/// <param name="Number">The unsigned long to rotate right by ShiftAmount mod 32</param>
		/// <param name="ShiftAmount">The amount to rotate right Number mod 32</param>
		/// <returns>Number rotate right by ShiftAmount mod 32</returns>
		public static uint RotateRight(uint Number, uint ShiftAmount)
		{
			uint modShift = ShiftAmount % 32;
			uint rotateBits = Number;
			uint rotateFrom = Number;
			rotateBits >>= (int)modShift;
			// When modShift is 0, the shift count of 32 is masked to 0, so both halves equal
			// Number and the result is unchanged. Example: RotateRight(0x00000018, 4) =
			// 0x80000001.
			rotateFrom <<= (32 - (int)modShift);
			return rotateBits | rotateFrom;
		}
	
		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para> Mult first, then division </para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(uint Val1, uint Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			// This body is the same as MulDiv for these types. Signed meaning comes only from how
			// the caller reads the returned bits.
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para> Mult first, then division </para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns> The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(uint Val1, uint Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para> Mult first, then division </para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(uint Val1, int Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			// uint times int is widened to long, so the product is exact.
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para>Mult first, then division</para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(uint Val1, int Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para> Mult first, then division </para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(int Val1, uint Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para> Mult first, then division </para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(int Val1, uint Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = Val1 * Val2;
			intermediateResult = intermediateResult / Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para> Mult first, then division </para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static uint SMulDiv(int Val1, int Val2, uint Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			intermediateResult = intermediateResult / (long) Val3;
			return (uint) intermediateResult;
		}

		/// <summary>
		/// Returns the value of the signed multiplication then division.
		/// <para>Mult first, then division</para>
		/// </summary>
		/// <param name="Val1">The first argument to multiply</param>
		/// <param name="Val2">The second argument to multiply</param>
		/// <param name="Val3">The divisor</param>
		/// <returns>The value of Val1 and Val2 multiplied and divided by Val3 seen as a signed value.</returns>
		public static int SMulDiv(int Val1, int Val2, int Val3) 
		{	
			// The cast for Val3 is important.  If we do not cast Val3
			// to a Long, Val3 is cast to a signed Long before the
			// division, thus arithmetic errors on large numbers
			// will arise.
			long intermediateResult = (long) Val1 * (long) Val2;
			// A zero Val3 throws DivideByZeroException. Results outside the int range keep their
			// low 32 bits.
			intermediateResult = intermediateResult / Val3;
			return (int) intermediateResult;
		}

		// String <-> Arithmetic Conversion Functions
		
		/// <summary>
		/// Returns the unsigned short equivalent of the numeric value of a string
		/// </summary>
		/// <param name="Source">The string to convert to an integer</param>
		/// <returns>The value of the string as an unsigned short</returns>
		public static ushort Atoi(CrestronString Source)
		{
			ushort Result = 0;
			ushort digit = 0;
			int pos = 0;
			bool bSetFound = false;
			
				try
				{	
					// Get a count of the number of characters in the string
					int length = Source.Length();
					char[] cString = Source.ToString().ToCharArray();
					// Leading non-digits are skipped, and parsing stops at the first non-digit
					// after a digit. For example, "ab12c3" gives 12. An empty string gives 0.
					for ( ; pos < length; pos++)
					{
						// if it's a numeric character
						if (cString[pos] >= 0x30 && cString[pos] <= 0x39)
						{
							// turn on the flag
							bSetFound = true;
							// convert character to digit
							digit = (ushort)(cString[pos] - '0');
							// update the result
							Result = (ushort)((Result * 10) + digit);
						}
						else
						{
							// If we've already found a number and this
							// character is not one, bail
							if (bSetFound) break;
						}
					}
				}
				catch
				{
					// Any exception during the scan turns the whole result into 0, not a partial
					// value.
					Result = 0;
				}
				
			return Result;
		}
		
		/// <summary>
		/// Returns the unsigned long equivalent of the numeric value of a string
		/// </summary>
		/// <param name="Source">The string to convert to an integer</param>
		/// <returns>The value of the string as an unsigned long</returns>
		public static uint Atol(CrestronString Source)
		{
			uint Result = 0;
			uint digit = 0;
			int pos = 0;
			bool bSetFound =  false;
			
				try
				{											
					// Get a count of the number of characters in the string
					int length = Source.Length();
					char[] cString = Source.ToString().ToCharArray();
					for ( ; pos < length; pos++)
					{
						// if it's a numeric character
						if (cString[pos] >= 0x30 && cString[pos] <= 0x39)
						{
							// turn on the flag
							bSetFound = true;
							// convert character to digit
							digit = (uint)(cString[pos] - '0');
							// update the result
							Result = (Result * 10) + digit;
						}
						else
						{
							// If we've already found a number and this
							// character is not one, bail
							if (bSetFound) break;
						}
					}
				}
				catch
				{
					Result = 0;
				}

			return  Result;
		}

		/// <summary>
		/// Returns the signed integer equivalent of the numeric value of a CrestronString
		/// </summary>
		/// <param name="Source">The string to convert to a signed short</param>
		/// <returns>The value of the string as a signed short</returns>
		public static short Atosi(CrestronString Source)
		{
			int Neg = 1;
			short Result = 0;
			short digit = 0;
			int pos = 0;
			bool bSetFound =  false;
			
				try
				{				
					// Get a count of the number of characters in the string
					int length = Source.Length();
					char[] cString = Source.ToString().ToCharArray();
					
					for ( ; pos < length; pos++)
					{
						// if it's a numeric character
						if (cString[pos] >= 0x30 && cString[pos] <= 0x39)
						{
							// turn on the flag
							bSetFound = true;
							// convert character to digit
							digit = (short)(cString[pos] - '0');
							// update the result
							Result = (short)((Result * 10) + digit);
						}
						else
						{
							// If we've already found a number and this
							// character is not one, bail
							if(bSetFound) 
							{
								break;
							}
							// Otherwise we check to determine
							// if the negation flag needs to be
							// set.
							else if ('-' == cString[pos])
							{
								// Ensure that there's at least one 
								// more character in the string, and that 
								// the subsequent character is a digit
								// Only then set the negation flag to -1
								if (((pos + 1) < length) && 
									((cString[(pos+1)] >= 0x30) && ( cString[(pos+1)] <= 0x39))) 
								{
									Neg = -1;
								}
							} 
						}
					}
				}
				catch
				{
					Result = 0;
				}

			// The sign is applied after parsing. The magnitude has already wrapped modulo 65536
			// into a short, so "-40000" gives -(-25536) = 25536.
			return (short)(Result*Neg);
		}		
		
		/// <summary>
		/// Returns the signed long equivalent of the string's numeric value
		/// </summary>
		/// <param name="Source">The string to convert to a signed long</param>
		/// <returns>The value of the string as a signed long</returns>
		public static int Atosl(CrestronString Source)
		{
			int Neg = 1;
			int Result = 0;
			int digit = 0;
			int pos = 0;
			bool bSetFound = false;
		
				try
				{				
					// Get a count of the number of characters in the string
					int length = Source.Length();
					char[] cString =  Source.ToString().ToCharArray();
					
					for ( ; pos < length; pos++)
					{
						// if it's a numeric character
						if (cString[pos] >= 0x30 && cString[pos] <= 0x39)
						{
							// turn on the flag
							bSetFound = true;
							// convert character to digit
							digit = cString[pos] - '0';
							// update the result
							Result = (Result * 10) + digit;
						}
						else
						{
							// If we've already found a number and this
							// character is not one, bail
							if (bSetFound)
							{
								break;
							}
							// Otherwise we check to determine
							// if the negation flag needs to be
							// set.
							else 
							{
								// This uses the same sign rule as Atosi: the '-' must come before
								// any digit and be directly followed by one.
								if ('-' == cString[pos])
								{
									// Ensure that there's at least one 
									// more character in the string, and that 
									// the subsequent character is a digit
									// Only then set the negation flag to -1
									if (((pos + 1) < length) && 
										((cString[(pos+1)] >= 0x30) && 
										(cString[(pos+1)] <= 0x39))) 
									{
										Neg = -1;
									}
								} 
							}
						}
					}
				}
				catch
				{
					Result = 0;
				}

			// The magnitude wraps in 32 bits before the sign is applied.
			return Result*Neg;
		}

		/// <summary>
		/// Creates a CrestronString from a single supplied unicode character
		/// </summary>
		/// <param name="Code">The code of the unicode character that should be 
		/// used to seed the CrestronString</param>
		/// <returns>A CrestronString built from the  unicode character</returns>
		public static CrestronString Chr(int Code)
		{  
			// and with 255 to ensure that the char fits within a single byte for a native string.
			return new CrestronString((char )(Code & 0xff), null);
		}

		/// <summary>
		/// Converts a hex string into an unsigned short
		/// </summary>
		/// <param name="Source">The string that contains the hex value to convert to an unsigned short</param>
		/// <returns>The unsigned short equivelent of the supplied string</returns>
		/// <para>If the supplied string's length is greater than 4 characters, 
		/// only the last 4 characters are considered</para>
		public static ushort HextoI(CrestronString Source)
		{
			ushort Result = 0;
			uint FinalResult = 0;
			
					try
					{
						// If there are more than 4 characters in the source
						// only use the last four characters
						if (Source.Length() > 4)
						{
							// Only the last four characters are parsed. "12345" is read as "2345"
							// = 0x2345.
							Source = Right(Source, 4);
						}
						// Convert the string into a UInt32 first
						FinalResult = uint.Parse(Source.ToString(), NumberStyles.HexNumber);
						// Check for problems
						if (FinalResult > 0xFFFF)
						{
							FinalResult = 0;
						}
						// put it into a UShort
						Result = (ushort)FinalResult;
					}
					catch(FormatException)
					{
						Result = 0;
					}
					catch(OverflowException)
					{
						Result = 0;
					}
					
			return Result;
		}

		
		/// <summary>
		/// Converts a hex string into an unsigned long
		/// </summary>
		/// <param name="Source">The string that contains the hex value to convert to an unsigned long</param>
		/// <returns>The unsigned long equivelent of the supplied string</returns>
		/// <remarks>If the supplied string's length is greater than 8 characters, 
		/// only the last 8 characters are considered</remarks>
		public static uint HextoL(CrestronString Source)
		{
			uint Result = 0;
			
					try
					{
						// If there are more than 8 characters in the source
						// only use the last eight characters
						if (Source.Length() > 8)
						{
							// Only the last eight characters are parsed. "123456789" is read as
							// "23456789".
							Source = Right(Source, 8);
						}
						// Convert it from hex
						Result = uint.Parse(Source.ToString(), NumberStyles.HexNumber);
					}
					catch(FormatException)
					{
						Result = 0;
					}
					catch(OverflowException)
					{
						Result = 0;
					}
			
			
			return Result;
		}

		
		/// <summary>
		/// Converts a hex string into a signed short
		/// </summary>
		/// <param name="Source">The string that contains the hex value to convert to a signed short</param>
		/// <returns>The signed short equivelent of the supplied string</returns>
		/// <remarks>If the supplied string's length is greater than 4 characters, 
		/// only the last 4 characters are considered</remarks>
		public static short HextoSI(CrestronString Source)
		{
			short Result = 0;
						
					try
					{
						// If there are more than 4 characters in the source
						// only use the last four characters
						if (Source.Length() > 4)
						{
							Source = Right(Source, 4);
						}
						// Convert it from hex
						Result = short.Parse(Source.ToString(), NumberStyles.HexNumber);
					}
					catch(FormatException)
					{
						Result = 0;
					}
					catch(OverflowException)
					{
						try
						{
							int temp;
							temp = int.Parse(Source.ToString(), NumberStyles.HexNumber);
							
							// check to see if the value is unrepresentable
							if (temp > 32767 || temp < -32768)
							{
								temp = 0;
							}
							// check to see if the value can be negative
							if (temp > 32767)
							{
								temp -= 65535;
							}
							
							Result = (short) temp;
						}
						catch(OverflowException)
						{
							Result = 0;
						}
					}
					
			return Result;
		}

		
		/// <summary>
		/// Converts a hex string into a signed long
		/// </summary>
		/// <param name="Source">The string that contains the hex value to convert to a signed long</param>
		/// <returns>The signed long equivelent of the supplied string</returns>
		/// <remarks>If the supplied string's length is greater than 8 characters, 
		/// only the last 8 characters are considered</remarks>
		public static int HextoSL(CrestronString Source)
		{
			int Result = 0;
					
					try
					{
						// If there are more than 8 characters in the source
						// only use the last eight characters
						if (Source.Length() > 8)
						{
							Source = Right(Source, 8);
						}
						// Convert it from hex
						Result = int.Parse(Source.ToString(), NumberStyles.HexNumber);
					}
					catch(FormatException)
					{
						Result = 0;
					}
					catch(OverflowException)
					{
						try
						{
							long temp;
							temp = long.Parse(Source.ToString(), NumberStyles.HexNumber);
							
							// check to see if the value is unrepresentable
							if (temp > 2147483647 || temp < -2147483648)
							{
								temp = 0;
							}
							// check to see if the value can be negative
							if (temp > 2147483647)
							{
								temp -= 4294967295;
							}
							
							Result = (int) temp;	
						}
						catch(OverflowException)
						{
							Result = 0;
						}
					}
			
			return Result;
		}

		/// <summary>
		/// Converts an unsigned short to its string equivalent
		/// <para>Converts the supplied unsigned short to a UTF-16 encoded CrestronString</para>
		/// </summary>
		/// <param name="Source">The unsigned short to convert to a CrestronString</param>
		/// <returns>The CrestronString that represents the unsigned short character-for-character</returns>
		public static CrestronString ItoA(int Source)
		{
			// and with 0xffff to ensure that the Source fits within 16 bits.			
			return Convert.ToString((ushort) (Source&0xffff));
		}

		
		/// <summary>
		/// Converts an unsigned short to its Hex string equivalent
		/// <para>Converts the supplied unsigned short to a UTF-16 encoded CrestronString</para>
		/// </summary>
		/// <param name="Source">The unsigned short to convert to a CrestronString</param>
		/// <returns>The CrestronString that represents the unsigned short character-for-character 
		/// after the unsigned short has been converted to a hex value.</returns>
		public static CrestronString ItoHex(int Source)
		{
			// and with 0xffff to ensure that the Source fits within 16 bits.			
			return ((ushort) (Source&0xffff)).ToString("X");
		}

		
		/// <summary>
		/// Converts an unsigned long to its string equivalent
		/// </summary>
		/// <param name="Source">The unsigned long to convert to a CrestronString</param>
		/// <returns>The CrestronString that represents the unsigned long character-for-character</returns>
		public static CrestronString LtoA(int Source)
		{
			// The int is formatted as unsigned decimal, so -1 gives "4294967295".
			return Convert.ToString((uint)Source);
		}

		
		/// <summary>
		/// Converts an unsigned long to its Hex string equivalent
		/// </summary>
		/// <param name="Source">The unsigned long to convert to a CrestronString</param>
		/// <returns>The CrestronString that represents the unsigned long character-for-character 
		/// after the unsigned long has been converted to a hex value.</returns>
		public static CrestronString LtoHex(int Source)
		{
			// The hex output uses the two's complement bits. -1 gives "FFFFFFFF" and 255 gives
			// "FF".
			return Source.ToString("X");
		}

		/// <summary>
		/// Converts the parameter functional argument to unsigned short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The UShort equivalent of the supplied parameter</returns>
		public static ushort ToInteger(ushort param)
		{
			// don't even do a cast here, since this could
			// never cause any mishap.
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns> The UShort equivalent of the supplied parameter</returns>
		public static ushort ToInteger(short param)
		{
			// The bits are reinterpreted, so -1 becomes 65535.
			return (ushort)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The UShort equivalent of the supplied parameter</returns>
		public static ushort ToInteger(uint param)
		{
			// Only the low 16 bits are kept. 0x12345 becomes 0x2345.
			return (ushort)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The UShort equivalent of the supplied parameter</returns>
		public static ushort ToInteger(int param)
		{
			return (ushort)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned short
		/// Although this call seems redundant, it's needed for call interception on the compiler
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param> 
		/// <returns>The UShort equivalent of the supplied parameter</returns>
		public static ushort ToInteger(long param)
		{
			return (ushort)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Short equivalent of the supplied parameter</returns>
		public static short ToSignedInteger(ushort param)
		{
			// Values of 0x8000 and above come out negative. 0xFFFF becomes -1.
			return (short)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Short equivalent of the supplied parameter</returns>
		public static short ToSignedInteger(short param)
		{
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Short equivalent of the supplied parameter</returns>
		public static short ToSignedInteger(uint param)
		{
			// The low 16 bits are read as signed. 0x00018000 becomes -32768.
			return (short)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed short
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Short equivalent of the supplied parameter</returns>
		public static short ToSignedInteger(int param)
		{
			return (short)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed short
		/// Although this call seems redundant, it's needed for call interception on the compiler
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Short equivalent of the supplied parameter</returns>
		public static short ToSignedInteger(long param)
		{
			return (short)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The ULong equivalent of the supplied parameter</returns>
		public static uint ToLongInteger(ushort param)
		{
			// Don't do a cast here, since this could never
			// lead to any mishap
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The ULong equivalent of the supplied parameter</returns>
		public static uint ToLongInteger(short param)
		{
			// The value is sign-extended, so -1 becomes 0xFFFFFFFF.
			return (uint)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The ULong equivalent of the supplied parameter</returns>
		public static uint ToLongInteger(uint param)
		{
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The ULong equivalent of the supplied parameter</returns>
		public static uint ToLongInteger(int param)
		{
			return (uint)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to unsigned long
		/// Although this call seems redundant, it's needed for call interception on the compiler
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The ULong equivalent of the supplied parameter</returns>
		public static uint ToLongInteger(long param)
		{
			// Only the low 32 bits of the long are kept.
			return (uint)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Long equivalent of the supplied parameter</returns>
		public static int ToSignedLongInteger(ushort param)
		{
			// Don't do a cast here, since this could never
			// lead to any mishap
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Long equivalent of the supplied parameter</returns>
		public static int ToSignedLongInteger(short param)
		{
			// Don't do a cast here, since this could never
			// lead to any mishap
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Long equivalent of the supplied parameter</returns>
		public static int ToSignedLongInteger(uint param)
		{
			// Values of 0x80000000 and above come out negative. 0xFFFFFFFF becomes -1.
			return (int)param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Long equivalent of the supplied parameter</returns>
		public static int ToSignedLongInteger(int param)
		{
			// Don't do a cast here, since this could never
			// lead to any mishap
			return param;
		}
		
		/// <summary>
		/// Converts the parameter functional argument to signed long
		/// </summary>
		/// <param name="param">The parameter (either explicit or implicit) that needs to be converted</param>
		/// <returns>The Long equivalent of the supplied parameter</returns>
		public static int ToSignedLongInteger(long param)
		{
			// Only the low 32 bits are kept, read as signed.
			return (int)param;
		}

		
		
		
		
		/// <summary>
		/// Creates a critical section in the program by halting operation for (delay) 10ms units in real time
		/// </summary>
		/// <param name="delay">The time to block the current thread for</param>
		public static void Delay(int delay)
		{
			// support the function itself
			System.Threading.Thread.Sleep(delay * 10);
		}

		/// <summary>
		/// Allows the main processing thread to request priority during its time slice
		/// </summary>
		/// <remarks>This usually only refers to a TERM which has an OS kernel but generic SIMPL+ code has only one thread</remarks>
		public static void ProcessLogic()
		{
	
    		// On Mono or desktop .NET this returns at once, so only the other platforms touch
    		// thread priority through CoreDLL.
    		if (InitialParametersClass.IsRunningOnMonoOrDotNet())
            {
                return;
            }
			// this function is called when a term would like to
			// temporarily raise the priority of its thread whilst
			// it is processing logic.
			
			// bring the processing thread to a slightly higher 
			// priority, but not too high.
			if (CoreDLL.GetCurrentThreadPriority() < 155)
				CoreDLL.SetCurrentThreadPriority(255);
			
			
		}



		/// <summary>
		/// The Simpl+ function to terminate an event handler through an exception.
		/// Note that the only way to break out of an atomic expression is to throw an exception.   
		/// This is done best through a separate function so that it is caught by the compiler.
		/// </summary>
		public static void TerminateEvent()
		{
			// and we break out of an atomic expression
			// by throwing an exception.
			throw new ArgumentException("IntEvtTmt");
		}

		
		/// <summary>
		/// Determines whether passed in parameter is nonzero.
		/// </summary>
		/// <param name="Value">The value to determine if nonzero</param>
		/// <returns>True if not zero; false if zero</returns>
		/// <remarks>
		/// This function is used for call interception in the compiler.  Therefore, the call 
		/// is not typically used at run time (since the conversion to Java, etc. becomes complicated.
		/// This function contains a cast on a ushort.
		/// </remarks>
		public static bool TestForTrue(ushort Value)  
		{
			if (Value == 0)
				return false;
			return true;
		}
		
		/// <summary>
		/// Determines whether passed in parameter is nonzero.
		/// </summary>
		/// <param name="Value">The value to determine if nonzero</param>
		/// <returns>True if not zero; false if zero</returns>
		/// <remarks>
		/// This function is used for call interception in the compiler.  Therefore, the call 
		/// is not typically used at run time (since the conversion to Java, etc. becomes complicated.
		/// This function contains a cast on a short.
		/// </remarks>
		public static bool TestForTrue(short Value)
		{
			if (Value == 0)
				return false;
			return true;
		}
		
		/// <summary>
		/// Determines whether passed in parameter is nonzero.
		/// </summary>
		/// <param name="Value">The value to determine if nonzero</param>
		/// <returns>True if not zero; false if zero</returns>
		/// <remarks>
		/// This function is used for call interception in the compiler.  Therefore, the call 
		/// is not typically used at run time (since the conversion to Java, etc. becomes complicated.
		/// This function contains a cast on a uint.
		/// </remarks>
		public static bool TestForTrue(uint Value)
		{
			if (Value == 0)
				return false;
			return true;
		}
		
		/// <summary>
		/// Determines whether passed in parameter is nonzero.
		/// </summary>
		/// <param name="Value">The value to determine if nonzero</param>
		/// <returns>True if not zero; false if zero</returns>
		/// <remarks>
		/// This function is used for call interception in the compiler.  Therefore, the call 
		/// is not typically used at run time (since the conversion to Java, etc. becomes complicated.
		/// This function contains a cast on a int.
		/// </remarks>
		public static bool TestForTrue(int Value)
		{
			if (Value == 0)
				return false;
			return true;
		}
		
		/// <summary>
		/// Determines whether passed in parameter is nonzero.
		/// </summary>
		/// <param name="Value">The value to determine if nonzero</param>
		/// <returns>True if not zero; false if zero</returns>
		/// <remarks>
		/// This function is used for call interception in the compiler.  Therefore, the call 
		/// is not typically used at run time (since the conversion to Java, etc. becomes complicated.
		/// This function contains a cast on a bool.
		/// </remarks>
		public static bool TestForTrue(bool Value)
		{
			return Value;
		}
		

		/// <summary>
		/// Returns an integer equivalent of the boolean result of a test for true
		/// Note that the conversion is probably system specific
		/// </summary>
		/// <param name="Value">The value to test</param>
		/// <returns>0 if false else 1</returns>
		/// <example>
		/// <code>
		///		myBoolean = true;
		///		IntegerValue = BoolToInt(myBoolean); // IntegerValue = 1
		///</code>
		///</example>
		public static int BoolToInt(bool Value)
		{
			// This test is done to ensure correct behavior
			// between the boolean and signed integer type.  
			// Clearly, if we make a cast, we may
			// not get back what we expect if the boolean
			// is true
			if (Value == false)
				return 0;
			return 1;
		}

		/// <summary>
		/// Performs a logical negation (not) of the unsigned short value passed to it.
		/// </summary>
		/// <param name="Value">The boolean to 'not' over</param>
		/// <example>
		/// <code>
		///		Result = Not(0x01);			// Result = 0x00
		///		Result = Not(0x00);			// Result = 0x01
		///		Result = Not(0x0001);		// Result = 0x0000
		///		Result = Not(0x0000);		// Result = 0x0001
		///		Result = Not(0x00010000);	// Result = 0x00000000
		///		Result = Not(0x00000000);	// Result = 0x00000001
		///	</code>
		///</example>
		public static ushort Not( ushort Value)
		{ 
			// we don't cast to nor check for specific values.
			// the compiler will take care of the proper values.
			if( Value == 0 )
				return 1;
			return 0;
		}
		
		/// <summary>
		/// Result = Logical Negation of the Value 
		/// Returns 0x0001 if passed a non-zero value and 0x000 if passed a zero value
		/// </summary>
		/// <param name="Value">The value to "not"</param>
		/// <example>
		/// <code>
		///		Result = Not(0x01);			// Result = 0x00
		///		Result = Not(0x00);			// Result = 0x01
		///		Result = Not(0x0001);		// Result = 0x0000
		///		Result = Not(0x0000);		// Result = 0x0001
		///		Result = Not(0x00010000);	// Result = 0x00000000
		///		Result = Not(0x00000000);	// Result = 0x00000001
		///	</code>
		///</example>
		public static short Not(short Value)
		{
			if( Value == 0 )
				return 1;
			return 0;
		}

		/// <summary>
		/// Result = Logical Negation of the Value 
		/// Returns 0x0001 if passed a non-zero value and 0x000 if passed a zero value
		/// </summary>
		/// <param name="Value">The value to "not"</param>
		/// <example>
		/// <code>
		///		Result = Not(0x01);			// Result = 0x00
		///		Result = Not(0x00);			// Result = 0x01
		///		Result = Not(0x0001);		// Result = 0x0000
		///		Result = Not(0x0000);		// Result = 0x0001
		///		Result = Not(0x00010000);	// Result = 0x00000000
		///		Result = Not(0x00000000);	// Result = 0x00000001
		///	</code>
		///</example>
		public static uint Not(uint Value)
		{
			if( Value == 0 )
				return 1;
			return 0;
		}
		/// <summary>
		/// Result = Logical Negation of the Value 
		/// Returns 0x0001 if passed a non-zero value and 0x000 if passed a zero value
		/// </summary>
		/// <param name="Value">The value to "not"</param>
		/// <returns>1 if Value is zero, otherwise 0</returns>
		/// <example>
		/// <code>
		///		Result = Not(0x01);			// Result = 0x00
		///		Result = Not(0x00);			// Result = 0x01
		///		Result = Not(0x0001);		// Result = 0x0000
		///		Result = Not(0x0000);		// Result = 0x0001
		///		Result = Not(0x00010000);	// Result = 0x00000000
		///		Result = Not(0x00000000);	// Result = 0x00000001
		///	</code>
		///</example>
		public static int Not(int Value)
		{
			if( Value == 0 )
				return 1;
			return 0;
		}
		
		/// <summary>
		/// Performs a one's complement of the unsigned short that is passed into it
		/// </summary>
		/// <param name="Value">The unsigned short to be 'complemented'</param>
		/// <returns>The ones complement of a value</returns>
		/// <example>
		/// <code>
		///		result = OnesComplement(0x0001);		// result = 0xFFFE
		///		result = OnesComplement(0x770072);		// result = 0xFFFF8DFF;
		///		result = OnesComplement(0x8899);		// result= 0x7766
		/// </code>
		///</example>
		public static ushort OnesComplement( ushort Value)
		{
			// we don't cast to nor check for specific values.
			// the compiler will take care of the proper values.
			return (ushort)~Value;
		}

		/// <summary>
		/// Performs a one's complement of the signed short that is passed into it
		/// </summary>
		/// <param name="Value">The signed short to be 'complemented'</param>
		/// <returns>The ones complement of a value</returns>
		/// <example>
		/// <code>
		///		result = OnesComplement(0x0001);		// result = 0xFFFE
		///		result = OnesComplement(0x770072);		// result = 0xFFFF8DFF;
		///		result = OnesComplement(0x8899);		// result= 0x7766
		/// </code>
		///</example>
		public static short OnesComplement(short Value)
		{
			// we don't cast to nor check for specific values.
			// the compiler will take care of the proper values.
			return (short)~Value;
		}

		/// <summary>
		/// Performs a one'sOnesComplement of the unsigned long that is passed into it
		/// </summary>
		/// <param name="Value">The unsigned long to be 'complemented'</param>
		/// <returns>The ones complement of a value</returns>
		/// <example>
		/// <code>
		///		result = OnesComplement(0x0001);		// result = 0xFFFE
		///		result = OnesComplement(0x770072);		// result = 0xFFFF8DFF;
		///		result = OnesComplement(0x8899);		// result= 0x7766
		/// </code>
		///</example>
		public static uint OnesComplement(uint Value)
		{
			// don't even bother casting, since the
			// outcome is the same, regardless.
			return ~Value;
		}


		/// <summary>
		/// Performs a one's Complement of the signed long that is passed into it
		/// </summary>
		/// <param name="Value">The signed long to be 'complemented'</param>
		/// <returns>The onescomplement of a value</returns>
		/// <example>
		/// <code>
		///		result = OnesComplement(0x0001);		// result = 0xFFFE
		///		result = OnesComplement(0x770072);		// result = 0xFFFF8DFF;
		///		result = OnesComplement(0x8899);		// result= 0x7766
		/// </code>
		///</example>
		public static int OnesComplement(int Value)
		{
			// don't even bother casting, since the
			// outcome is the same, regardless.
			return ~Value;
		}



	    // Date time support

		private static String GetDateFormatString(int format) 
		{ 
			// Any format value other than 1 to 4, including 0, falls back to MM/dd/yyyy.
			String result;
			switch (format) 
			{
				case MMDDYYYY:
					result = String.Format("MM/dd/yyyy");
					break;
				case DDMMYYYY:
					result = String.Format("dd/MM/yyyy");
					break;
				case YYYYMMDD:
					result = String.Format("yyyy/MM/dd");
					break;
				case MMDDYY:
					result = String.Format("MM/dd/yy");
					break;
				default:
					result = String.Format("MM/dd/yyyy");
					break;
			}
			
			return result;
		}
		
		
		
		/// <summary>
		/// Returns the current system date in a string
		/// </summary>
		/// <param name="format">
		/// The desired date format.  Any member of the DateFormat namespace
		/// is valid. 
		/// </param>
		/// <returns>
		/// A string that contains the current system date is the desired format.
		/// For example, on June 26th, 2000 Date() returns 6/26/2000.  
		/// Date(DateFormat.MMDDYY) returns 06/26/00.
		/// </returns>
		/// <remarks>
		/// For backwards compatibility all format strings have a leading zero
		/// in the string returned to emulate the behaviour in the Pen Tab etc.
		/// </remarks>
		public static CrestronString Date(int format) 
		{		
			System.DateTime now = CrestronEnvironment.GetLocalTime();
			// In .NET format strings, "/" is replaced by the current culture's date separator, so
			// the separator in the output follows the culture. The MM and dd fields always carry a
			// leading zero.
			return new CrestronString(now.Date.ToString(GetDateFormatString(format)), null);
		}

		/// <summary>
		/// Returns the current name for the day of the week
		/// </summary>
		/// <returns>A string containing the name of the day of the week</returns>
		/// <example>
		/// <code>
		///		// On a Monday
		///		Day(); // returns the string "Monday"
		///	</code>
		///</example>
		public static CrestronString Day() 
		{		
			System.DateTime now = CrestronEnvironment.GetLocalTime();
			// "dddd" gives the full day name in the current culture.
			return new CrestronString(now.Date.ToString("dddd"), null);
		}
		
		// File Date support routines
		public static System.DateTime ConvertFileInfoToDateTime(FILE_INFO info)
		{
			// There are two internal structures used by the file 
			// system to represent Date and Time used with files.
			// They're unfortunately machine dependent, but luckily they
			// vary in a way that's easy to work around.
			
			// As one might imagine, the code to convert to a C# datetime
			// structure is a little insane but it works
			int hour =   (info.iTime >> 11) & 0x1F;
			int minute = (info.iTime >>  5) & 0x3F;
			// Seconds are stored at two-second resolution, so odd seconds cannot be represented.
			int second = (info.iTime & 0x001F)*2;
			// iDate is packed as years since 1980 in bits 9 to 15, month in bits 5 to 8, and day
			// in bits 0 to 4.
			int year = ((info.iDate >> 9) & 0x7F) + 1980;
			int month = ((info.iDate >> 5) & 0x0F); 
			int day = (info.iDate & 0x1F);
			// Out-of-range fields, such as month 0, day 0, or a seconds field of 30 or more, make
			// the DateTime constructor throw ArgumentOutOfRangeException.
			return new DateTime(year, month, day, hour, minute, second);
		}

		/// <summary>
		/// Format uses the same codes as Date, and unknown values fall back to MM/dd/yyyy.
		/// </summary>
		public static string FileDate(FILE_INFO info, ushort Format)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return fileDate.ToString(GetDateFormatString(Format));			
		}

		public static string FileDate(FILE_INFO info)
		{
			// With no format given, the default is MM/dd/yyyy.
			return FileDate(info, MMDDYYYY);
		}
		
		public static string FileDay(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return fileDate.ToString("dddd");			
		}

		public static short FileGetDateNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return (short)fileDate.Day;
		}

		public static short FileGetDayOfWeekNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			// DayOfWeek numbers Sunday as 0 and Saturday as 6.
			return (short)fileDate.DayOfWeek;
		}

		public static short FileGetHourNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return (short)fileDate.Hour;
		}

		public static int FileGetHSeconds(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			// The decoded DateTime has no milliseconds, so this always returns 0.
			return (short)(fileDate.Millisecond/10);
		}

		public static short FileGetMinutesNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return (short)fileDate.Minute;
		}

		public static short FileGetMonthNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return (short)fileDate.Month;
		}

		public static short FileGetSecondsNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return (short)fileDate.Second;
		}

		public static short FileGetTicks(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			// The decoded DateTime has no milliseconds, so this always returns 0.
			return (short)(fileDate.Millisecond/100);
		}	

		public static short FileGetYearNum(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			return (short)fileDate.Year;
		}

		public static int FileLength(FILE_INFO info) 
		{
			// lSize is cast to int, so its value must fit in the int range to come through
			// unchanged.
			return (int)info.lSize;
		}

		public static string FileMonth(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			// "MMMM" gives the full month name in the current culture.
			return fileDate.ToString("MMMM");			
		}

		public static string FileTime(FILE_INFO info)
		{
			System.DateTime fileDate = ConvertFileInfoToDateTime(info);
			// "HH" uses the 24-hour clock, so 1 pm shows as 13.
			return fileDate.ToString("HH:mm:ss");			
		}
		
	
		
		/// <summary>
		/// Get the day number of the current date
		/// </summary>
		/// <returns>The day number of the current date</returns>
		public static int GetDateNum()
		{
			System.DateTime date = CrestronEnvironment.GetLocalTime();
			return date.Day;
		}
		
		/// <summary>
		/// Get the day of the week number of the current date
		/// 0 = Sunday
		/// </summary>
		/// <returns>The day of the week number of the current date</returns>
		public static int GetDayOfWeekNum()
		{
			// Sunday is 0, the same numbering as FileGetDayOfWeekNum.
			return (int)CrestronEnvironment.GetLocalTime().DayOfWeek;
		}

		/// <summary>
		/// Gets whether Daylight Savings Time is on or not
		/// </summary>
		/// <returns>0 if Daylight Savings Time is off, 1 if on, 2 if Daylight Savings Time isn't supported by the timezone</returns>
		public static int GetDst() 
		{ 
			NativeInterop.TimeZoneInformation timeZoneInformation = new NativeInterop.TimeZoneInformation();
			int result = NativeInterop.CoreDLL.GetTimeZoneInformation(out timeZoneInformation);
			
			// The return codes map as follows: unknown returns 2, daylight returns 1, and
			// standard and any other value, including a failure code, return 0.
			switch (result)
			{
			case NativeInterop.SystemTimeConstants.TIME_ZONE_ID_UNKNOWN:
                result = 2;
                break;


			case NativeInterop.SystemTimeConstants.TIME_ZONE_ID_DAYLIGHT:
                // We are in daylight time
                result = 1;
                break;

			case NativeInterop.SystemTimeConstants.TIME_ZONE_ID_STANDARD:
			default:
                result = 0;
                break;
			}
			return result;
		}

		/// <summary>
		/// Gets the Difference, In Minutes from GMT, used to Get the local time.
		/// </summary>
		/// <returns>the minutes from GMT</returns>
		/// <example> The following example shows all the user TimeZone Functions to their full extent.
		/// <code>
		///		myDT = DateTime.Now;
		///		myDT.AddMinutes(GetGmtOffset());
		///		TimeZoneString = "                    ";
		///		TimeZoneString = TrimString(GetTimeZoneName());
		///		StdorDST = GetDst();
		///		// go through a bunch of ifs based on the StdorDST number.
		///</code>
		///</example>
		public static int GetGmtOffset() 
		{ 
			NativeInterop.TimeZoneInformation timeZoneInformation = new NativeInterop.TimeZoneInformation();
			int timeZoneId = NativeInterop.CoreDLL.GetTimeZoneInformation(out timeZoneInformation);
			// Windows biases satisfy UTC = local + bias, in minutes.
			int result = timeZoneInformation.bias;
			
			// The result is the negated sum of bias and the active extra bias. For example, bias
			// 300 with standard bias 0 gives -300, and with daylight bias -60 the result is -240.
			// Any other return code gives the raw bias without negation.
			switch (timeZoneId)
			{
				case NativeInterop.SystemTimeConstants.TIME_ZONE_ID_UNKNOWN:
				case NativeInterop.SystemTimeConstants.TIME_ZONE_ID_STANDARD:
					result += timeZoneInformation.standardBias;
					result = -result;				
					break;                                 
				
				case NativeInterop.SystemTimeConstants.TIME_ZONE_ID_DAYLIGHT:
					result += timeZoneInformation.daylightBias;
					result = -result;				
					break;
			}
			return result;
		}

		/// <summary>
		/// Gets the hour number of the current time
		/// </summary>
		/// <returns>the integer representation of hours in the current time</returns>
		public static int GetHourNum()
		{
			return CrestronEnvironment.GetLocalTime().Hour;

		}

		/// <summary>
		/// Gets the number of ticks that have elapsed since the system was started
		/// </summary>
		/// <returns>the number of ticks</returns>
		/// <remarks>This value overflows on a system that has been on for more than 248 days</remarks>
		public static int GetHSeconds()
		{
			// Adding 5 before dividing rounds the millisecond count to the nearest hundredth of a
			// second, so 1234 ms gives 123 and 1235 ms gives 124. Environment.TickCount is a
			// signed millisecond count that goes negative after about 24.9 days of uptime, and the
			// result follows it.
			return (Environment.TickCount + 5)/10;
		}

		/// <summary>
		/// Get the minutes number of the current time
		/// </summary>
		/// <returns>the minutes in the current time in int format</returns>
		public static int GetMinutesNum()
		{
			return CrestronEnvironment.GetLocalTime().Minute;
		}

		/// <summary>
		/// Gets the month number of the current day
		/// </summary>
		/// <returns>the month of the current day</returns>
		public static int GetMonthNum()
		{
			return CrestronEnvironment.GetLocalTime().Month;

		}

		/// <summary>
		/// Gets the current seconds in the time
		/// </summary>
		/// <returns>The current seconds in the time</returns>
		public static int GetSecondsNum()
		{
			return CrestronEnvironment.GetLocalTime().Second;
		}

		/// <summary>
		/// Gets the number of hundredths of a second since the OS was started
		/// </summary>
		/// <returns>the number of hundredths of a second</returns>
		public static int GetTicks()
		{
			// This is the same calculation as GetHSeconds, so both always agree.
			return (Environment.TickCount + 5)/10;
		}

		/// <summary>
		/// Gets the year number of the current day
		/// </summary>
		/// <returns>the year number</returns>
		public static int GetYearNum()
		{
			return CrestronEnvironment.GetLocalTime().Year;
		}

		/// <summary>
		/// Gets the name of the month
		/// </summary>
		/// <returns>The current month</returns>
		/// <example>
		/// This Example Shows the use of the Date Time functions.
		/// <code>
		///	if(Upper(Month) == "DECEMBER")
		///	{
		///	   MsgNum = 396;
		///	}
		///	else if(Upper(Day) == "MONDAY")
		///	{
		///	   MsgNum = 397;
		///	}
		///	else if(IS_CLOCK(AmPm) == 0) 
		///	{
		///	   // 1 For AM, 0 For PM
		///	   msgNum = 398;
		///	}
		///	return new CrestronString("address goes here");
		///</code>
		///</example>
		public static CrestronString Month()
		{
			System.DateTime now = CrestronEnvironment.GetLocalTime();
			// "MMMM" gives the full month name in the current culture.
			return new CrestronString(now.Date.ToString("MMMM"), null);
		}

		/// <summary>
		/// Sets the current clock to the input time
		/// </summary>
		/// <param name="hours">the desired hours</param>
		/// <param name="minutes">the desired minutes</param>
		/// <param name="seconds">the desired seconds</param>
		/// <example>
		/// <code>
		///		SetClock(10,20,20); // 10:20:20
		///</code>
		///</example>
		public static void SetClock(int hours, int minutes, int seconds)
		{
			
			// On PC-based systems this only logs an error and returns, leaving the clock
			// unchanged.
			if(InitialParametersClass.IsPlatformPc())
			{
				ErrorLog.Error("SetClock() function is not available on server based control systems.\r\n");
				
				return;
			}
			    

			
				// get the current time
				NativeInterop.SYSTEMTIME time = new NativeInterop.SYSTEMTIME();
				// The current local time is read first so the date fields are kept, and only
				// hours, minutes and seconds are replaced.
				NativeInterop.CoreDLL.GetLocalTime(ref time);
				
				// set the new hours, minutes and seconds
				time.wHour = (ushort) hours;
				time.wMinute = (ushort) minutes;
				time.wSecond = (ushort) seconds;
				try
				{
				          // set the new time
	                  if (NativeInterop.CoreDLL.SetLocalTime(ref time) != 0)
		                {		                  
		                      // After a 100 ms pause, the clock is read back. If it does not equal
		                      // the requested struct, the time is written once more.
		                      Thread.Sleep(100);
				              NativeInterop.SYSTEMTIME timeComp = new NativeInterop.SYSTEMTIME();
				              
				              NativeInterop.CoreDLL.GetLocalTime(ref timeComp);
				              
				              if(!timeComp.Equals(time))
		                          NativeInterop.CoreDLL.SetLocalTime(ref time);
		                }		
		        }
		        catch(Exception)
		        {
		          
		        }
			
			
		}

		/// <summary>
		/// Sets the date in the OS real time clock
		/// </summary>
		/// <param name="month">The new month</param>
		/// <param name="day">The new day</param>
		/// <param name="year">The new year</param>
		/// <example>
		/// <code>
		///		SetDate(7, 15, 1998); // July 15, 1998
		/// 	SetDate(15, 7, 1998); // illegal call
		///</code>
		///</example>
		public static void SetDate(int month, int day, int year)
		{
			// On PC-based systems this only logs an error and returns.
			if(InitialParametersClass.IsPlatformPc())
			{
				ErrorLog.Error("SetDate() function is not available on server based control systems.\r\n");
				
				return;
			}
			
			
				// get the current date
				NativeInterop.SYSTEMTIME date = new NativeInterop.SYSTEMTIME();
				// The current time is read first so hours, minutes and seconds are kept while the
				// date changes.
				NativeInterop.CoreDLL.GetLocalTime(ref date);
				
				// set the new month, day and year
				date.wMonth = (ushort) month;
				date.wDay = (ushort) day;
				date.wYear = (ushort) year;
				try
				{
				// set the new date      
	                if (NativeInterop.CoreDLL.SetLocalTime(ref date) != 0)
		            {       
	                      System.Threading.Thread.Sleep(100);
				              NativeInterop.SYSTEMTIME dateComp = new NativeInterop.SYSTEMTIME();
				              
				              NativeInterop.CoreDLL.GetLocalTime(ref dateComp);
				              
				              if(!dateComp.Equals(date))
		                          NativeInterop.CoreDLL.SetLocalTime(ref date);
		            }
                }
		        catch(Exception)
		        {
		          
		        }                
		        
		}

		/// <summary>
		/// Sets the Gmt Offset.
		/// </summary>
		/// <param name="offset">The value in minutes that define the difference from GMT that
		/// the time zone to set could be used.</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static int SetGmtOffset(int offset)
		{
			    int error = -1; // error result code
			    
			    // On PC-based systems this returns -1 without looking at the registry.
			    if(InitialParametersClass.IsPlatformPc())
			    {
				    ErrorLog.Error("SetGmtOffset() function is not available on server based control systems.\r\n");
				    return error;                
			    }
			   

				// start with the Windows CE time zone key
				RegistryKey timeZoneKey = null;
				
				// start with no alternate time zone key
				RegistryKey subKey = null;
				
				try
				{
					// open the CE time zone key
					timeZoneKey = Registry.LocalMachine.OpenSubKey(@"\Time Zones");

					// see if we found it
					if (timeZoneKey == null)
					{
						// we didn't get it - fail
						return error;
					}

					// go through all the sub keys
					foreach (string subKeyName in timeZoneKey.GetSubKeyNames())
					{
						// open this sub key
						subKey = timeZoneKey.OpenSubKey(subKeyName);

						// see if the open succeeded
						if (subKey != null)
						{
							// retrieve the TZI value
							object regVal = subKey.GetValue("TZI");
					
							// see if it's a binary value
							byte[] regValBinary = regVal as byte[];

							// see if it's not binary
							if (regValBinary == null)
							{
								// not what we're looking for - next sub key
								subKey.Close();
								// subKey is reset to null after each Close so the finally block
								// never closes a key twice.
								subKey = null;

								// loop back
								continue;
							}

							// get its length
							int regValBinaryLength = regValBinary.Length;

							// copy it into unmanaged memory
							IntPtr pnt = Marshal.AllocHGlobal(regValBinaryLength);
							// PtrToStructure reads from unmanaged memory, so the registry bytes
							// are first copied into a temporary buffer, which is freed right after
							// the read.
							Marshal.Copy(regValBinary, 0, pnt, regValBinaryLength);

							// marshal it into a REGTZI structure
							NativeInterop.REGTZI regTzi = (NativeInterop.REGTZI)Marshal.PtrToStructure(pnt, typeof(NativeInterop.REGTZI));

							// throw it away
							Marshal.FreeHGlobal(pnt);

							// see if the bias matches what we want
							if (regTzi.Bias == -offset)
							{
								// found it - fill in a TIME_ZONE_INFORMATION
								NativeInterop.TimeZoneInformation tzi = new NativeInterop.TimeZoneInformation();

								// get its descriptions
								tzi.standardName = subKey.GetValue("Std").ToString();
								// A missing "Dlt" value becomes "unknown". A missing "Std" value
								// throws a NullReferenceException, which is caught, and the method
								// returns -1.
								tzi.daylightName = subKey.GetValue("Dlt", "unknown").ToString();

								// get the biases
								tzi.bias = regTzi.Bias;
								tzi.standardBias = regTzi.StandardBias;
								tzi.daylightBias = regTzi.DaylightBias;

								// get the standard and daylight savings time switchover dates
								tzi.standardDate = regTzi.StandardDate;
								tzi.daylightDate = regTzi.DaylightDate;
								// set the new time zone
								NativeInterop.CoreDLL.SetTimeZoneInformation(ref tzi);

								// success
								error = 0;

								// and bail
								break;
							}

							// next sub key
							subKey.Close();
							subKey = null;
						}
					}
				}
				catch (Exception)
				{
					// return error
				}
				finally
				{
					// close the sub key if it's open
					if (subKey != null)
					{
						subKey.Close();
					}

					// and close the registry key if it's open
					if (timeZoneKey != null)
					{
						timeZoneKey.Close();
					}				
				}
				
                return error;                
			                
		}
		
				
		/// <summary>
		/// Returns the current time based on the local clock
		/// </summary>
		/// <returns>the current time</returns>
		public static CrestronString Time()
		{
			// fill our CrestronString with the local time
			return new CrestronString(CrestronEnvironment.GetLocalTime().ToString("HH:mm:ss"), null);
		}
		
		// Function Added for Simpl+ Version 3.0
		/// <summary>
		/// Indicates if the information struct is a directory
		/// </summary>
		/// <param name="Info">The Information structure passed to an iInfoFwdChf function.</param>
		/// <returns>1 if info describes a directory, 0 if not</returns>
		public static ushort IsDirectory(FILE_INFO Info)
		{
			// make sure that the proper bit is set
			if ((Info.iAttributes & FileAttributes.FILE_ATTRIBUTE_DIRECTORY) == FileAttributes.FILE_ATTRIBUTE_DIRECTORY)
				return 1;

			// and return the matching state
			return 0;
		}

		/// <summary>
		/// Indicates if the information struct is a hidden file or directory
		/// </summary>
		/// <param name="Info">The Information structure passed to an iInfoFwdChf function.</param>
		/// <returns>1 if info describes a hidden file or directory, 0 if not</returns>
		public static ushort IsHidden(FILE_INFO Info)
		{
			// make sure that the proper bit is set
			if ((Info.iAttributes & FileAttributes.FILE_ATTRIBUTE_HIDDEN) == FileAttributes.FILE_ATTRIBUTE_HIDDEN)
				return 1;

			// and return the matching state
			return 0;
		}

		
		/// <summary>
		/// Indicates if the information struct is an readonly file or directory
		/// </summary>
		/// <param name="Info">The Information structure passed to an iInfoFwdChf function.</param>
		/// <returns>1 if info describes a readonly file or directory, 0 if not</returns>
		public static ushort IsReadonly(FILE_INFO Info)
		{
			// make sure that the proper bit is set
			if ((Info.iAttributes & FileAttributes.FILE_ATTRIBUTE_READONLY) == FileAttributes.FILE_ATTRIBUTE_READONLY)
				return 1;

			// and return the matching state
			return 0;
		}

		
		/// <summary>
		/// Indicates if the information struct is an system file or directory
		/// </summary>
		/// <param name="Info">The Information structure passed to an iInfoFwdChf function.</param>
		/// <returns>1 if info describes a system file or directory, 0 if not</returns>
		public static ushort IsSystem(FILE_INFO Info)
		{
			// make sure that the proper bit is set
			if ((Info.iAttributes & FileAttributes.FILE_ATTRIBUTE_SYSTEM) == FileAttributes.FILE_ATTRIBUTE_SYSTEM)
				return 1;

			// and return the matching state
			return 0;
		}
		/// <summary>
		/// Indicates if the information struct is a volume
		/// This attribute type is not supported and is included for consistency.
		/// </summary>
		/// <param name="Info">The Information structure passed to an iInfoFwdChf function.</param>
		/// <returns>Always returns 0</returns>
		public static ushort IsVolume(FILE_INFO Info)
		{
			// indicates Not Volume
			return 0;
		}
		

		
		/// <summary>
		/// Initializes the control system's Ethernet connection
		/// </summary>
		/// <param name="Client">The SplusTcpClient to connect to</param>
		/// <param name="Address">The address of the server to connect to</param>
		/// <param name="Port">The desired port to connect on</param>
		/// <param name="Reconnect">Boolean enable for fix connection failures when remote endpoint becomes unavailable</param>
		/// <returns>The result of the connect request</returns>
		public static short SocketConnectClient(SplusTcpClient Client, 
			CrestronString Address, 
			ushort Port, 
			ushort Reconnect)
		{     
			// Any nonzero Reconnect turns automatic reconnection on.
			return 
				Client.Connect(Address, Port, Reconnect != 0);
 
		}
		
		
		
		
		/// <summary>
		/// Initializes the control system's Ethernet connection
		/// </summary>
		/// <param name="Client">The SplusTcpClient to connect to</param>
		/// <param name="Address">The address of the server to connect to</param>
		/// <param name="Port">The desired port to connect on</param>
		/// <param name="Reconnect">Boolean enable for fix connection failures when remote endpoint becomes unavailable</param>
		/// <returns>The result of the connect request</returns>
		public static short SocketConnectClient(SplusTcpClient Client, 
			string Address, 
			ushort Port, 
			ushort Reconnect)
		
		{   
			
			// The plain string is wrapped in a CrestronString owned by the socket's owner object
			// before delegating.
			return 
				SocketConnectClient(Client, 
				new CrestronString(Address,Client.m_Owner), 
				Port, Reconnect);
 
		}
		
		
		/// <summary>
		/// Terminates the control system's Ethernet connection
		/// </summary>
		/// <returns>The result of the disconnect request</returns>
		public static short SocketDisconnectClient(SplusTcpClient Client)
		{
			return Client.Disconnect();
		}
		
		/// <summary>
		/// Starts listening for connections on the TCP server
		/// </summary>
		/// <returns>The result of the listen request</returns>
		public static short SocketServerStartListen(SplusTcpServer Server, 
			CrestronString Address, 
			ushort Port)
		{
			return
				Server.StartListening(Address, Port);
		}
		
		/// <summary>
		/// Starts listening for connections on the TCP server
		/// </summary>
		/// <returns>The result of the listen request</returns>
		public static short SocketServerStartListen(SplusTcpServer Server, 
			string Address, 
			ushort Port)
		{
			// The plain string is wrapped in a CrestronString owned by the server's owner before
			// delegating.
			return
				SocketServerStartListen(Server, 
				new CrestronString(Address,Server.m_Owner), 
				Port);
		}

		
		public static short SocketServerStopListen(SplusTcpServer Server)
		{
			return 
				Server.StopListening();
		}
		
		
		/// <summary>
		/// Disables the UDP socket
		/// </summary>
		/// <returns>The result of the disable request</returns>
		public static short SocketUDP_Disable(SplusUdpSocket UdpSocket)
		{
			return 
				UdpSocket.Disable();
				
			
		}
		
		/// <summary>
		/// Enables the UDP socket
		/// </summary>
		/// <returns>The result of the enable request</returns>
		public static short SocketUDP_Enable(SplusUdpSocket UdpSocket, 
			CrestronString Address, 
			ushort Port)
		{
			return 
				UdpSocket.Enable(Address, Port);
		}
		
		/// <summary>
		/// Enables the UDP socket
		/// </summary>
		/// <returns>The result of the enable request</returns>
		public static short SocketUDP_Enable(SplusUdpSocket UdpSocket, 
			string Address, 
			ushort Port)
		{
			return 
				SocketUDP_Enable(UdpSocket, 
				new CrestronString(Address,UdpSocket.m_Owner), 
				Port);
		}
		
		/// <summary>
		/// Sends ASCII data to a server at the specified port
		/// </summary>
		/// <param name="Server">The TCP server to send the string to</param>
		/// <param name="TxString">The string to send</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static short SocketSend(SplusTcpServer Server, CrestronString TxString)
		{
			return Server.Send(TxString);
		}
		
		
		/// <summary>
		/// Sends ASCII data to a server at the specified port
		/// </summary>
		/// <param name="Server">The TCP server to send the string to</param>
		/// <param name="TxString">The string to send</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static short SocketSend(SplusTcpServer Server, string TxString)
		{
			return 
				SocketSend(
				Server, 
				new CrestronString(TxString,Server.m_Owner));
		}
		
		
		/// <summary>
		/// Sends ASCII data to a server at the specified port
		/// </summary>
		/// <param name="Client">The TCP server to send the string to</param>
		/// <param name="TxString">The string to send</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static short SocketSend(SplusTcpClient Client, 
			CrestronString TxString)
		{
			return 
				Client.Send(TxString);
		}

		
		/// <summary>
		/// Sends ASCII data to a server at the specified port
		/// </summary>
		/// <param name="Client">The TCP server to send the string to</param>
		/// <param name="TxString">The string to send</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static short SocketSend(SplusTcpClient Client, string TxString)
		{
			return 
				SocketSend(Client, 
				new CrestronString(TxString,Client.m_Owner));
		}
		
		/// <summary>
		/// Sends ASCII data to a server at the specified port
		/// </summary>
		/// <param name="UdpSocket">The TCP server to send the string to</param>
		/// <param name="TxString">The string to send</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static short SocketSend(SplusUdpSocket UdpSocket, 
			CrestronString TxString)
		{
			return 
				UdpSocket.Send(TxString);
		}

		/// <summary>
		/// Sends ASCII data to a server at the specified port
		/// </summary>
		/// <param name="UdpSocket">The TCP server to send the string to</param>
		/// <param name="TxString">The string to send</param>
		/// <returns>0 on success, -1 on failure</returns>
		public static short SocketSend(SplusUdpSocket UdpSocket, string TxString)
		{
			return 
				SocketSend(UdpSocket, 
				new CrestronString(TxString,UdpSocket.m_Owner));
		}


		/// <summary>
		/// Determines the socket status of the SplusTcpClient
		/// </summary>
		/// <param name="Client">The SplusTcpClient that we are getting the status of</param>
		/// <returns>The socket status</returns>
		public static short SocketGetStatus(SplusTcpClient Client)
		{
			// do they want status?
			return Client.SocketStatus;
		}

		
		/// <summary>
		/// Determines the socket status of the SplusTcpServer
		/// </summary>
		/// <param name="Server">The SplusTcpServer that we are getting the status of</param>
		/// <returns>The socket status</returns>
		public static short SocketGetStatus(SplusTcpServer Server)
		{
			// do they want status?
			return Server.SocketStatus;
		}

		
		/// <summary>
		/// Determines the port number of the SplusTcpClient
		/// </summary>
		/// <param name="Client">The SplusTcpClient that we are getting the port number of</param>
		/// <returns>the port number</returns>
		public static int SocketGetPortNumber(SplusTcpClient Client)
		{
			return Client.NetworkDriver.PortNumber;
		}

		
		/// <summary>
		/// Determines the port number of the SplusTcpServer
		/// </summary>
		/// <param name="Server">The SplusTcpServer that we are getting the port number of</param>
		/// <returns>the port number</returns>
		public static int SocketGetPortNumber(SplusTcpServer Server)
		{
			return Server.NetworkDriver.PortNumber;
		}
		
		/// <summary>
		/// Determines the port number of the SplusUdpSocket
		/// </summary>
		/// <param name="UdpSocket">The SplusUdpSocket that we are getting the port number of</param>
		/// <returns>the port number</returns>
		public static int SocketGetPortNumber(SplusUdpSocket UdpSocket)
		{
			// The UDP socket's NetworkDriver is cast to TalsavoUDPServer, so a driver of any
			// other type throws InvalidCastException.
			return ((TalsavoUDPServer)UdpSocket.NetworkDriver).PortNumber;
		}

		/// <summary>
		/// Determines the IP address of the client
		/// </summary>
		/// <param name="Server">The SplusTcpServer that connected to a client that we want the IP address of</param>
		/// <param name="Address">The CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetRemoteIPAddress(SplusTcpServer Server, 
			ref CrestronString Address)
		{
			return Server.GetRemoteAddress(ref Address);
		}
		


		/// <summary>
		/// Determines the IP address of the client
		/// </summary>
		/// <param name="Server">The SplusTcpServer that connected to a client that we want the IP address of</param>
		/// <param name="Address">The CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetRemoteIPAddress(SplusTcpServer Server, 
			ref string Address)
		{
			// The temporary buffer is created with MAXSOCKADDR (256) as its size, and the result
			// is copied out as a plain string.
			CrestronString temp_Address = 
				new CrestronString(MAXSOCKADDR,Server.m_Owner);
			short result =
				SocketGetRemoteIPAddress(Server, ref temp_Address);
			
			// The CrestronString result is converted back to a plain string for the ref argument.
			Address = temp_Address.ToString();
			return result;
		}
		
		
		/// <summary>
		/// Determines the IP address of the served IP address
		/// </summary>
		/// <param name="Client">The SplusTcpClient that we want the served IP address of</param>
		/// <param name="Address">the CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetRemoteIPAddress(SplusTcpClient Client, 
			ref CrestronString Address)
		{
			return Client.GetRemoteAddress(ref Address);
		}
		

		/// <summary>
		/// Determines the IP address of the served IP address
		/// </summary>
		/// <param name="Client">The SplusTcpClient that we want the served IP address of</param>
		/// <param name="Address">the CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetRemoteIPAddress(SplusTcpClient Client, 
			ref string Address)
		{
			CrestronString temp_Address = 
				new CrestronString(MAXSOCKADDR,Client.m_Owner);
			short result =
				SocketGetRemoteIPAddress(Client, ref temp_Address);
			
			// The CrestronString result is converted back to a plain string for the ref argument.
			Address = temp_Address.ToString();
			return result;
		}
		
		
		/// <summary>
		/// Determines the IP address of the served IP address
		/// </summary>
		/// <param name="Server">The SplusTcpServer server that we want the served IP address of</param>
		/// <param name="Address">the CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetAddressAsRequested(SplusTcpServer Server, 
			ref CrestronString Address)
		{
			// For a server, "address as requested" returns the remote client's address.
			return SocketGetRemoteIPAddress(Server, ref Address);
		}
		

		/// <summary>
		/// Determines the if IP address of the served IP address
		/// </summary>
		/// <param name="Server">The SplusTcpServer server that we want the served IP address of</param>
		/// <param name="Address">the CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetAddressAsRequested(SplusTcpServer Server, 
			ref string Address)
		{
			CrestronString temp_Address = 
				new CrestronString(MAXSOCKADDR,Server.m_Owner);
			// The server string overload also goes through SocketGetRemoteIPAddress.
			short result =
				SocketGetRemoteIPAddress(Server, ref temp_Address);
			
			Address = temp_Address.ToString();
			return result;
		}
		
		
		/// <summary>
		/// Determines the IP address of the served IP address
		/// </summary>
		/// <param name="Client">The SplusTcpClient that we want the served IP address of</param>
		/// <param name="Address">the CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetAddressAsRequested(SplusTcpClient Client, 
			ref CrestronString Address)
		{
			return
				Client.GetAddressAsRequested(ref Address);
		}
	
	
		/// <summary>
		/// Determines the IP address of the served IP address
		/// </summary>
		/// <param name="Client">The SplusTcpClient that we want the served IP address of</param>
		/// <param name="Address">the CrestronString used to store the IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetAddressAsRequested(SplusTcpClient Client, 
			ref string Address)
		{
			CrestronString temp_Address = 
				new CrestronString(MAXSOCKADDR,Client.m_Owner);
			// The client overload uses GetAddressAsRequested, not the remote address.
			short result =
				SocketGetAddressAsRequested(Client, ref temp_Address);
			
			Address = temp_Address.ToString();
			return result;
		}
		
		
		/// <summary>
		/// Determines the Sender IP address of the data received on the UDP socket.
		/// </summary>
		/// <param name="UdpSocket">The SplusUdpClient that we want the served from port number of</param>
		/// <param name="Address">UDP Sender's IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetSenderIPAddress(SplusUdpSocket UdpSocket, 
			ref CrestronString Address)
		{
			return
				UdpSocket.GetSenderIPAddress(ref Address);
		}
		
		/// <summary>
		/// Determines the Sender IP address of the data received on the UDP socket.
		/// </summary>
		/// <param name="UdpSocket">The SplusUdpClient that we want the served from port number of</param>
		/// <param name="Address">UDP Sender's IP address</param>
		/// <returns>The result of the request</returns>
		public static short SocketGetSenderIPAddress(SplusUdpSocket UdpSocket, 
			ref string Address)
		{
			CrestronString temp_Address = 
				new CrestronString(MAXSOCKADDR,UdpSocket.m_Owner);
			short result =
				SocketGetSenderIPAddress(UdpSocket, ref temp_Address);
			
			// The CrestronString result is converted back to a plain string for the ref argument.
			Address = temp_Address.ToString();
			return result;
		}
		
		
		/// <summary>
		/// Determines the IP address type is broadcast
		/// </summary>
		/// <param name="UdpSocket">the SplusUdpSocket that we want to determine the broadcast state of</param>
		/// <returns>1 for is broadcast, 0 for unicast</returns>
		public static short SocketIsBroadcast(SplusUdpSocket UdpSocket)
		{
			return
				UdpSocket.IsBroadcast();
		}
	
	
		/// <summary>
		/// Determines the IP address type is multicast
		/// </summary>
		/// <param name="UdpSocket">the SplusUdpSocket that we want to determine the multicast state of</param>
		/// <returns>1 for is multicast, 0 for unicast</returns>
		public static short SocketIsMulticast(SplusUdpSocket UdpSocket)
		{		
			return 
				UdpSocket.IsMulticast();
		}


		/// <summary>
		/// Constructs an exception message out of an Exception object
		/// </summary>
		/// <param name="except">The exception to retrieve the error message from</param>
		/// <returns>A string representing the exception error message of the Exception</returns>
		public static string GetExceptionMessage(SimplPlusException except)
		{
			// This returns the ErrorMessage property of the SimplPlusException unchanged.
			return except.ErrorMessage;
		}
		/// <summary>
		/// Constructs a error code out of an Exception object
		/// </summary>
		/// <param name="except">The exception to retrieve the error code from</param>
		/// <returns>An error code that represents the exception</returns>
		public static int GetExceptionCode(SimplPlusException except)
		{
			// This returns the ErrorCode property of the SimplPlusException unchanged.
			return except.ErrorCode;
		}
	}
}
