/*
 * Builds the step description for a text-input dialog from InputBoxSettings. The message and
 * result variable come first, then a phrase for each setting that differs from the usual case,
 * such as a default value, masking or an icon. The step maps the older AMINPUTBOX tag and stores
 * MESSAGE as CDATA.
 */
using System;
using System.Text;
using AutoMate.Utilities.UI;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Activities.Show
{
	[ActivityMetadata(ResourceClass = typeof(R),
					  LabelResource = "ActivityLabelShowInputBox",
					  TitleResource = "ActivityTitleShowInputBox",
					  KeywordsResource = "KeywordsDialogsInputBox",
					  HelpId = 1001903,
					  Traits = ActivityTrait.IsAdvanced)]
  
    [LegacyActivity(ActionTag="AMINPUTBOX")]
  
    [Activity(Id="input", BelongsTo=typeof(ShowAction), DefaultAttribute="MESSAGE", BinderType=typeof(InputBoxSettings), UseCDATA=true)]
	public class InputBoxActivity: ActivityInfo
	{
		public override String GetStepDescription(AmlParam p)
		{
			InputBoxSettings s = new InputBoxSettings();
			s.Load(p);
				
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(R.ActivitySDShowInputBox_f,s.Message,s.ResultVariable);
			// A whitespace-only default value counts as absent, unlike the folder checks in the
			// file dialogs, which skip only null or empty.
			if (!String.IsNullOrWhiteSpace(s.DefaultValue))
				sb.AppendFormat(R.ActivitySDShowDefaultValue_f,s.DefaultValue);
			
			// Cancel is passed as the button name, and its action label is lower-cased; stop is
			// the unmentioned case.
			if (s.OnCancel.ActionType != ClickActionType.Stop)
				sb.AppendFormat(R.ActivitySDShowWhenClicked_f,InputBoxButton.Cancel,s.OnCancel.ActionType.GetLabel().ToLowerInvariant());
			
			if (!s.BringToFront)
				sb.Append(R.ActivitySDShowDontBringToFront);
			
			if (s.MaskInput)
				sb.Append(R.ActivitySDShowMaskInput);
			
			// OK is the default button that goes unmentioned; any other button is named by its
			// label.
			if (s.DefaultButton != InputBoxButton.Ok)
				sb.AppendFormat(R.ActivitySDShowDefaultButton_f,s.DefaultButton.GetLabel());
			
			if (s.IsAutoSelectEnabled)
				sb.AppendFormat(R.ActivitySDShowAutoClick_f,s.AutoSelectAfter,s.AutoSelectAfterUnit.GetLabel());
			
			if (s.Placement != DialogPlacement.Centered)
				sb.AppendFormat(R.ActivitySDShowPosition_f,s.Placement.GetLabel());
			
			if (s.Icon != DialogIcon.None)
				sb.AppendFormat(R.ActivitySDShowIcon_f,s.Icon.GetLabel());
			
			return sb.ToString();
		}
	}
}
