/// <summary>
/// Turn-based match codes: match state, a participant's result, a participant's join state, and the
/// local user's view of the match.
/// </summary>
public enum GPGTurnBasedMatchStatus
{
    AutoMatching = 0,
    Active = 1,
    Complete = 2,
    Canceled = 3,
    Expired = 4,
    Deleted = 5,
}

public enum GPGTurnBasedParticipantResultStatus
{
    Win = 0,
    Loss = 1,
    Tie = 2,
    None = 3,
    Disconnect = 4,
    Disagreed = 5,
}

public enum GPGTurnBasedParticipantStatus
{
    Unknown = -1,
    NotInvited = 0,
    Invited = 1,
    Joined = 2,
    Declined = 3,
    Left = 4,
    Finished = 5,
    Unresponsive = 6,
}

public enum GPGTurnBasedUserMatchStatus
{
    Invited = 0,
    AwaitingTurn = 1,
    YourTurn = 2,
    MatchCompleted = 3,
}
