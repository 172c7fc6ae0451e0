public enum HaloColor
{
    White,
    Blue
}
