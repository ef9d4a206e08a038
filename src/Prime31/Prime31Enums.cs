/*
 * Integer enums for Facebook session settings and Google Play Games leaderboards, quests, room
 * updates, snapshot conflicts and toast placement.
 */
namespace Prime31
{
    public enum FacebookSessionDefaultAudience
    {
        None = 0,
        OnlyMe = 1,
        Friends = 2,
        Everyone = 3,
    }

    public enum FacebookSessionLoginBehavior
    {
        SSO_ONLY = 0,
        SSO_WITH_FALLBACK = 1,
        SUPPRESS_SSO = 2,
    }

    public enum GPGLeaderboardTimeScope
    {
        /// <summary>
        /// Unknown is -1 and no member uses 0, so a default value matches no name.
        /// </summary>
        Unknown = -1,
        Today = 1,
        ThisWeek = 2,
        AllTime = 3,
    }

    public enum GPGQuestMilestoneState
    {
        NotCompleted = 0,
        CompletedNotClaimed = 1,
        Claimed = 2,
    }

    public enum GPGQuestState
    {
        Upcoming = 0,
        Open = 1,
        Accepted = 2,
        Completed = 3,
        Expired = 4,
        Failed = 5,
    }

    /// <summary>
    /// Members have explicit codes that are not in order, so casts depend on the exact numbers and
    /// not on declaration position.
    /// </summary>
    public enum GPGRoomUpdateStatus
    {
        STATUS_OK = 0,
        STATUS_CLIENT_RECONNECT_REQUIRED = 2,
        STATUS_REAL_TIME_CONNECTION_FAILED = 7000,
        STATUS_MULTIPLAYER_DISABLED = 6003,
        STATUS_INTERNAL_ERROR = 1,
        STATUS_IOS_DOESNT_HAVE_THIS = 666,
    }

    public enum GPGSnapshotConflictPolicy
    {
        /// <summary>
        /// Starts at 2, so the default value 0 matches neither member.
        /// </summary>
        LastKnownGood = 2,
        MostRecentlyModified = 3,
    }

    public enum GPGToastPlacement
    {
        Top = 0,
        Bottom = 1,
        Center = 2,
    }
}
