/// <summary>
/// Holds the chosen level across scene loads; the main menu, scene 0, sets currentLevel.
/// </summary>
public class GameManager {
	public static readonly GameManager Instance = new GameManager ();

	public int currentLevel = 1;
}
