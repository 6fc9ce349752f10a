/*
 * Builds the step description for a custom-form dialog from a CustomFormSettings binder. It names
 * the title and result structure, then whether the layout is embedded or read from a file, then
 * adds phrases for a window kept behind others and for any placement other than centred. Its
 * default attribute is LAYOUT, carried as CDATA.
 */
using System;
using System.Text;
using AutoMate.Utilities.UI;
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions.Show;

namespace AutoMate.Plugins.Dialogs.Activities.Show
{
	[ActivityMetadata(ResourceClass = typeof(R),
					  LabelResource = "ActivityLabelShowCustomForm",
					  TitleResource = "ActivityTitleShowCustomForm",
					  KeywordsResource = "KeywordsDialogsCustomForm",
					  HelpId = 1001902,
					  Traits = ActivityTrait.IsAdvanced)]
  
    [Activity(Id="custom", BelongsTo=typeof(ShowAction), DefaultAttribute="LAYOUT", BinderType=typeof(CustomFormSettings), UseCDATA=true)]
	public class CustomFormActivity: ActivityInfo
	{
		public override String GetStepDescription(AmlParam p)
		{
			CustomFormSettings s = new CustomFormSettings();
			s.Load(p);

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(R.ActivitySDCustomForm_f,s.Title,s.ResultStructure);
			// Any mode other than embedded is described by its file name.
			if (s.Mode == LayoutType.Embedded)
				sb.Append(R.ActivitySDCustomFormLayout);
			else
				sb.AppendFormat(R.ActivitySDCustomFormFileLayout_f,s.FileName);

			if (!s.BringToFront)
				sb.Append(R.ActivitySDShowDontBringToFront);
			if (s.Placement != DialogPlacement.Centered)
					sb.AppendFormat(R.ActivitySDShowPosition_f,s.Placement.GetLabel());

			return sb.ToString();
		}
	}
}
