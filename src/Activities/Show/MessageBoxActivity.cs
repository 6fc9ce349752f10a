/*
 * Builds the step description for a message-box dialog from MessageBoxSettings. The message comes
 * first, then a phrase for each setting that departs from the usual case. The step maps the older
 * AMMESSAGEBOX tag and stores MESSAGE as CDATA.
 */
using System;
using System.Text;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Utilities.UI;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions.Show;

namespace AutoMate.Plugins.Dialogs.Activities.Show
{
	[ActivityMetadata(ResourceClass = typeof(R),
					  LabelResource = "ActivityLabelShowMessageBox",
					  TitleResource = "ActivityTitleShowMessageBox",
					  KeywordsResource = "KeywordsDialogsMessageBox",
					  HelpId = 1001904,
					  Traits = ActivityTrait.IsAdvanced)]
  
    [LegacyActivity(ActionTag="AMMESSAGEBOX")]
  
    [Activity(Id="message", BelongsTo=typeof(ShowAction), DefaultAttribute="MESSAGE", BinderType=typeof(MessageBoxSettings), UseCDATA=true)]
	public class MessageBoxActivity: ActivityInfo
	{
		public override String GetStepDescription(AmlParam p)
		{
			MessageBoxSettings s = new MessageBoxSettings();
			s.Load(p);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(R.ActivitySDShowMessageBox_f,s.Message);
			if (!s.BringToFront)
				sb.Append(R.ActivitySDShowDontBringToFront);

			// No buttons gets its own fixed phrase; OK alone is the unmentioned case, and any
			// other set is named by its label.
			if (s.Buttons == DialogButtonSet.None)
				sb.Append(R.ActivitySDShowButtonSetNone);
			else if (s.Buttons != DialogButtonSet.Ok)
				sb.AppendFormat(R.ActivitySDShowButtonSet_f,s.Buttons.GetLabel());

			// The first click action's button is taken as the expected default, so the default
			// button is named only when it differs. With no click actions the check stops before
			// indexing, which keeps an empty list from being read past its end.
			if ((s.ClickActions.Count > 0) && (s.DefaultButton != s.ClickActions[0].Button))
				sb.AppendFormat(R.ActivitySDShowDefaultButton_f,s.DefaultButton.GetLabel());
			
			if (s.IsAutoSelectEnabled)
				sb.AppendFormat(R.ActivitySDShowAutoClick_f,s.AutoSelectAfter,s.AutoSelectAfterUnit.GetLabel());
			
			if (s.IsResultVariableEnabled)
				sb.AppendFormat(R.ActivitySDShowPopulateVar_f,s.ResultVariable);
			
			// Each button whose action is not continue adds its own phrase, so two such buttons
			// add two phrases.
			foreach(ClickAction ca in s.ClickActions)
				if (ca.ActionType != ClickActionType.Continue)
					sb.AppendFormat(R.ActivitySDShowWhenClicked_f,ca.Button.GetLabel(),ca.ActionType.GetLabel().ToLowerInvariant());
			
			if (s.Placement != DialogPlacement.Centered)
				sb.AppendFormat(R.ActivitySDShowPosition_f,s.Placement.GetLabel());
			
			if (s.Icon != DialogIcon.None)
				sb.AppendFormat(R.ActivitySDShowIcon_f,s.Icon.GetLabel());
			
			if (!s.PauseUntilDismissed)
				sb.Append(R.ActivitySDShowModeless);

			return sb.ToString();
		}
	}
}
