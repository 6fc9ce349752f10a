/*
 * Declares the dialogs plugin and reads its group name from resources.
 */
using AutoMate.Resources.Plugins.Dialogs;
using R = AutoMate.Resources.Plugins.Dialogs.R;

namespace AutoMate.Plugins.Dialogs
{
	public class DialogsPlugin : PluginInfo
	{
		public override string Group
		{
			get { return R.PluginGroup; }
		}
	}
}
