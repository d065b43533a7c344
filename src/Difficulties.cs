/// <summary>
/// Difficulty levels, which the main menu's title lists as 0 to 2.
/// </summary>
public enum Difficulties
{
    EASY, NORMAL, HARD
}
