namespace PlayerIOClient.Internal
{
	public abstract partial class Channel
	{
		/// <summary>
		/// The type of a BigDB value (ValueObject.ValueType).
		/// </summary>
		public enum ValueType
		{
			String = 0,
			Int = 1,
			UInt = 2,
			Long = 3,
			Bool = 4,
			Float = 5,
			Double = 6,
			ByteArray = 7,
			DateTime = 8,
			Array = 9,
			Obj = 10
		}

		/// <summary>
		/// How SaveObjectChanges locks the objects it changes.
		/// </summary>
		public enum BigDBLockType
		{
			NoLocks = 0,
			LockIndividual = 1,
			LockAll = 2
		}
	}
}
