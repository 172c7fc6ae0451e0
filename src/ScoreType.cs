/// <summary>
/// Index into ScoreManager's score arrays: 0 minion, 1 boss, 2 time, 3 total. The *Count names are
/// aliases of the same indices.
/// </summary>
public enum ScoreType
{
    Minion,
    Boss,
    Time,
    Total,
    MinionCount = Minion,
    BossCount = Boss,
    TimeCount = Time
}
