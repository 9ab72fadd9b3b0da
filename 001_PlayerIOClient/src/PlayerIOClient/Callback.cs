namespace PlayerIOClient
{
	/// <summary>
	/// Called when an operation without a result succeeds.
	/// </summary>
	public delegate void Callback();

	/// <summary>
	/// Called with the result of an operation.
	/// </summary>
	public delegate void Callback<T>(T value);
}
