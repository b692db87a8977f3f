/// <summary>
/// Flags shared across scenes about the exit popup: stopAtLoading while a loading screen is up,
/// stopExitPopUp while the pause popup is open.
/// </summary>
public class Exit
{
	public static bool stopAtLoading;
	public static bool stopExitPopUp;
}
