namespace PlayerIOClient {
	/// <summary>The handler for Achievements.OnComplete: called with the achievement the current user just completed.</summary>
	public delegate void AchievementCompletedEventHandler(object sender, Achievement achievement);
}
