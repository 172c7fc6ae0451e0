/// <summary>
/// Lists six tutorial states, from Hide, which is 0, to Surprise, which is 5.
/// </summary>
public enum TutorialState
{
    Hide,
    Angry,
    Idle,
    Smiling,
    Speaking,
    Surprise
}
