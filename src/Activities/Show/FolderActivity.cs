/*
 * Builds the step description for a folder-picker dialog from FolderDialogSettings. It names the
 * result variable and adds phrases only for a non-empty starting folder and for a cancel choice
 * other than stopping.
 */
using System;
using System.Text;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions.Show;

namespace AutoMate.Plugins.Dialogs.Activities.Show
{
	[ActivityMetadata(ResourceClass = typeof(R),
					  LabelResource = "ActivityLabelCommonDialogFolder",
					  TitleResource = "ActivityTitleCommonDialogFolder",
					  CategoryResource = "CategoryCommonDialogs",
					  KeywordsResource = "KeywordsDialogsFolder",
					  HelpId = 1001901,
					  Traits = ActivityTrait.IsAdvanced)]
  
    [Activity(Id="folder", BelongsTo=typeof(ShowAction), BinderType=typeof(FolderDialogSettings))]
	public class FolderActivity: ActivityInfo
	{
		public override String GetStepDescription(AmlParam p)
		{
			FolderDialogSettings s = new FolderDialogSettings();
			s.Load(p);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(R.ActivitySDCommonDialogFolder_f,s.ResultVariable);
			// A null or empty folder adds nothing, so the starting folder goes unmentioned.
			if (!String.IsNullOrEmpty(s.Folder))
				sb.AppendFormat(R.ActivitySDShowInitialFolder_f,s.Folder);
			// Stop is the unmentioned case; any other cancel choice is shown by its lower-cased
			// label.
			if (s.OnCancel != CancelActionType.Stop)
				sb.AppendFormat(R.ActivitySDShowWhenCanceled_f,s.OnCancel.GetLabel().ToLowerInvariant());

			return sb.ToString();
		}
	}
}
