/// <summary>
/// Four leaderboard ranges: three global time windows plus a friends-only all-time range.
/// </summary>
public enum LeaderboardScope
{
	GlobalAllTime,
	GlobalWeek,
	GlobalDay,
	FriendsAllTime
}
