// Stand-in for Play Games' saved-game metadata: describes one saved game file of the local stand-in.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
        string Filename { get; }
        TimeSpan TotalTimePlayed { get; }
    }
}
