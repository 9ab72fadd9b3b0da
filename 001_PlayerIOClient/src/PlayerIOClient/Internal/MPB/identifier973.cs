using System;

namespace PlayerIOClient.Internal.MPB
{
	/// <summary>
	/// Errors of the message runtime. (Kept under the name the generated code uses for it.)
	/// </summary>
	public class identifier973 : Exception
	{
		public identifier973(string message) : base(message) { }

		/// <summary>
		/// Thrown by Deserialize when a known field arrives with another wire type than its own.
		/// </summary>
		public class identifier974 : identifier973
		{
			public identifier974(int fieldNumber, string fieldName)
				: base("Invalid wire type for field " + fieldName + " (" + fieldNumber + ")") { }
		}
	}
}
