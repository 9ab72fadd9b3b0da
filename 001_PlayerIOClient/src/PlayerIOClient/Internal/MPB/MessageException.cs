using System;

namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Errors of the message runtime.
	/// </summary>
	public class MessageException : Exception
	{
		public MessageException(string message) : base(message) { }

		/// <summary>
		/// Thrown by Deserialize when a known field arrives with another wire type than its own.
		/// </summary>
		public class InvalidWireTypeException : MessageException
		{
			public InvalidWireTypeException(int fieldNumber, string fieldName)
				: base("Invalid wire type for field " + fieldName + " (" + fieldNumber + ")") { }
		}
	}
}
