/*
 * Builds the step description for an open-file dialog from FileDialogSettings. It names the filter
 * and result variable, then adds phrases only for a non-empty initial folder and for a cancel
 * choice other than stop.
 */
using System;
using System.Text;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions.Show;

namespace AutoMate.Plugins.Dialogs.Activities.Show
{
	[ActivityMetadata(ResourceClass = typeof(R),
					  LabelResource = "ActivityLabelCommonDialogOpenFile",
					  TitleResource = "ActivityTitleCommonDialogOpenFile",
					  CategoryResource = "CategoryCommonDialogs",
					  KeywordsResource = "KeywordsDialogsOpenFile",
					  HelpId = 1001905,
					  Traits = ActivityTrait.IsAdvanced)]
  
    [Activity(Id="open", BelongsTo=typeof(ShowAction), BinderType=typeof(FileDialogSettings))]
	public class OpenFileActivity: ActivityInfo
	{
		public override String GetStepDescription(AmlParam p)
		{
			FileDialogSettings s = new FileDialogSettings();
			s.Load(p);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(R.ActivitySDCommonDialogOpenFile_f,s.Filter,s.ResultVariable);
			// A null or empty folder adds nothing.
			if (!String.IsNullOrEmpty(s.Folder))
				sb.AppendFormat(R.ActivitySDShowInitialFolder_f,s.Folder);
			// Stop is the unmentioned cancel case; other choices appear by their lower-cased
			// label.
			if (s.OnCancel != CancelActionType.Stop)
				sb.AppendFormat(R.ActivitySDShowWhenCanceled_f,s.OnCancel.GetLabel().ToLowerInvariant());

			return sb.ToString();
		}
	}
}
