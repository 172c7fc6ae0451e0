// Stand-in for Play Games' DataSource: where data would be read from; the local stand-in always reads its files.
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
}
