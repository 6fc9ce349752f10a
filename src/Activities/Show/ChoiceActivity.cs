/*
 * Produces the readable step description for a choice-list dialog. The step's parameters are
 * loaded into a ChoiceBoxSettings binder, and one of three format strings is chosen by where the
 * items come from. A phrase is then appended for each setting that departs from its usual value.
 * The activity sits under the show action with id "select" and also maps the older AMSELECTITEM
 * tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Plugins.Dialogs.Actions.Show;

namespace AutoMate.Plugins.Dialogs.Activities.Show
{
	[ActivityMetadata(ResourceClass = typeof(R),
					  LabelResource = "ActivityLabelShowChoice",
					  TitleResource = "ActivityTitleShowChoice",
					  KeywordsResource = "KeywordsDialogsChoice",
					  HelpId = 1001907,
					  Traits = ActivityTrait.IsAdvanced)]
  
    [LegacyActivity(ActionTag="AMSELECTITEM")]
  
    [Activity(Id="select", BelongsTo=typeof(ShowAction), BinderType=typeof(ChoiceBoxSettings))]
	public class ChoiceActivity: ActivityInfo
	{
		public override String GetStepDescription(AmlParam p)
		{
			ChoiceBoxSettings s = new ChoiceBoxSettings();
			s.Load(p);
			StringBuilder sb = new StringBuilder();
			
			if (s.ItemSource == ItemSource.Dataset)
			{
				String returning = s.ReturnType.GetLabel();
				// Only a column return names its column, and the whole phrase is lower-cased, so a
				// label such as "Column" with column "Name" becomes "column name".
				if (s.ReturnType == ChoiceReturnType.Column)
					returning = returning + " " + s.ValueColumn;
				
				sb.AppendFormat(R.ActivitySDShowChoiceSourceDataset_f,s.Title,s.ListType.GetLabel().ToLowerInvariant(),s.DatasetName,s.CaptionColumn,returning.ToLowerInvariant());
			}
			else if (s.ItemSource == ItemSource.Array)
			{
				sb.AppendFormat(R.ActivitySDShowChoiceSourceArray_f,s.Title,s.ListType.GetLabel().ToLowerInvariant(),s.ArrayName);
			}
			else
			{
				List<String> values = new List<String>();
				List<String> captions = new List<String>();
				// Values and captions are collected side by side and each joined with ", ", so
				// items a/A and b/B read "a, b" and "A, B".
				foreach(ChoiceListItem item in s.ListItems)
				{
					values.Add(item.Value);
					captions.Add(item.Caption);
				}

				sb.AppendFormat(R.ActivitySDShowChoiceSourceList_f,s.Title,s.ListType.GetLabel().ToLowerInvariant(),String.Join(", ",values.ToArray()),String.Join(", ",captions.ToArray()));
			}

			if (!s.BringToFront)
				sb.Append(R.ActivitySDShowDontBringToFront);
			
			// Cancel is described only when its action is not fail, which is the case left
			// unmentioned here.
			if (s.OnCancel.ActionType != ClickActionType.Fail)
				sb.AppendFormat(R.ActivitySDShowWhenClicked_f,InputBoxButton.Cancel,s.OnCancel.ActionType.GetLabel().ToLowerInvariant());
			
			if (s.IsAutoSelectEnabled)
				sb.AppendFormat(R.ActivitySDShowAutoClick_f,s.AutoSelectAfter,s.AutoSelectAfterUnit.GetLabel());
			
			if (s.ForceSelection)
				sb.Append(R.ActivitySDShowForceSelection);
			
			if (s.AllowMultiselect)
				sb.Append(R.ActivitySDShowAllowMultiselect);
			
			return sb.ToString();
		}
	}
}
