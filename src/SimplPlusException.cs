using System;

namespace Crestron.Logos.SplusObjects
{
	/// <summary>
	/// An exception raised in a script, with its message and error code.
	/// </summary>
	public class SimplPlusException : Exception
	{
		/// <summary>
		/// Creates the exception.
		/// </summary>
		/// <param name="message">The error message</param>
		/// <param name="code">The error code</param>
		public SimplPlusException(string message, int code) : base(message)
		{
			ErrorCode = code;
		}

		/// <summary>
		/// The error message.
		/// </summary>
		public string ErrorMessage
		{
			get { return Message; }
		}

		/// <summary>
		/// The error code.
		/// </summary>
		public int ErrorCode { get; private set; }
	}
}
