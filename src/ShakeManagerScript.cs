/// <summary>
/// The donut shop's shake filler: the cake shop's CupCakeManagerScript, filling ShakeDonutGPScript
/// drinks, which are CupCakeGPScript drinks.
/// </summary>
public class ShakeManagerScript : CupCakeManagerScript
{
}
