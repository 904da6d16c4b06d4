/*
 * Names three status bar behaviors: Ignore, RespectButtons and Respect.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
}
