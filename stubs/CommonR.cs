// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
namespace AutoMate.Resources.Plugins.Common
{
	/// <summary>
	/// The host's shared string table; the plug-in names it only where it gives no label, so it is empty here.
	/// </summary>
	public static class R
	{
	}
}
