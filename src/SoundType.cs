/// <summary>
/// Tells music apart from sound effects; Music is 0 and Effects is 1.
/// </summary>
public enum SoundType
{
    Music,
    Effects
}
