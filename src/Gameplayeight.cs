/// <summary>
/// Level class of levels 146-165. Their puzzles are not in this code; the HUD, the wrong-answer
/// path and lives are Gameplay's.
/// </summary>
public class Gameplayeight : Gameplay
{
}
