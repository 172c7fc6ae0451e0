public enum GenerationType
{
    Generable,
    BossGenerable,
    WaitForSeconds
}
