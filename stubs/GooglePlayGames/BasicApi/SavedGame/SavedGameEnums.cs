// Stand-in for Play Games' saved-game status and option enums, answered by the local saved-game stand-in.
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError,
        BadInputError,
        InternalError,
        TimeoutError
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged
    }

    public enum SelectUIStatus
    {
        SavedGameSelected,
        UserClosedUI,
        InternalError,
        TimeoutError,
        AuthenticationError,
        BadInputError
    }
}
