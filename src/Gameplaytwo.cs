/// <summary>
/// Level class of levels 22-24, 26, 31-45 and 47-49. Their puzzles are not in this code; the
/// HUD, the wrong-answer path and lives are Gameplay's.
/// </summary>
public class Gameplaytwo : Gameplay
{
}
