public enum GenerationPoint
{
    First,
    Second
}
