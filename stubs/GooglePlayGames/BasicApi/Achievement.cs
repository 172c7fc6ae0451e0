// Stand-in for Play Games' Achievement: a snapshot of one achievement kept in memory by the local PlayGamesPlatform.
namespace GooglePlayGames.BasicApi
{
    public class Achievement
    {
        public bool IsUnlocked { get; set; }
    }
}
