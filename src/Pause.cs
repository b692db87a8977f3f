/// <summary>
/// Set when the pause popup has been opened in a level.
/// </summary>
public class Pause
{
	public static bool pauseClicked;
}
