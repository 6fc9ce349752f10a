using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AutoMate.Resources.Plugins.Dialogs;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Plugins.Dialogs.Activities.Show;

namespace AutoMate.Plugins.Dialogs.Actions
{
	/// <summary>
	/// Older steps stored the highlighted index as "selected"; it is read into "indexselected".
	/// </summary>
	[ParameterMap(From="selected", To="indexselected")]
	[ActionMetadata(	ResourceClass = typeof(R),
						HelpId = 1001900,
						TitleResource = "ActionTitleShow",
						DescriptionResource = "ActionDescriptionShow1",
						LicenseId = "E762E62D-03F5-49F4-A288-52610A2E99EE",
						Category = ActionCategory.Dialogs,
						KeywordsResource = "KeywordsDialogs"
					)]
	[Action(	Tag  = "amshowdialog",
				DefaultActivity = typeof(MessageBoxActivity)
			)]
	public class ShowAction: ActionInfo
	{
		/// <summary>
		/// Title of the dialog window.
		/// </summary>
		public const String PmTitle = "WINDOWTITLE";
		/// <summary>
		/// Sends window to front.
		/// </summary>
		public const String PmWindowInFront = "WINDOWINFRONT";
		/// <summary>
		/// Key for required-property information; it has no other use in this class.
		/// </summary>
		public const String PmRequiredproInfo = "RequiredPropInfo";
		/// <summary>
		/// Buttons to show on the form.
		/// </summary>
		public const String PmButtons = "BUTTONS";
		/// <summary>
		/// On form load, the default default button on the form.
		/// </summary>
		public const String PmDefaultButton = "DEFAULTBUTTON";
		/// <summary>
		/// When clicked, what to do...
		/// </summary>
		public const String PmOnXButtonClick_f = "ON{0}BUTTONCLICK";
		/// <summary>
		/// When X is clicked, what to do.
		/// </summary>
		public const String PmOnCancel = "ONCANCEL";
		/// <summary>
		/// When cancelled, what to do.
		/// </summary>
		public const String PmOnCancelTask = "ONCANCELTASK";
		/// <summary>
		/// Variable to set if cancelled and OnCancel is continue.
		/// </summary>
		public const String PmOnCancelSetVarName = "ONCANCELVARNAME";
		/// <summary>
		/// Value to set if cancelled and OnCancel is continue.
		/// </summary>
		public const String PmOnCancelSetVarValue = "ONCANCELVARVALUE";
		/// <summary>
		/// When clicked, what to do.
		/// </summary>
		public const String PmOnXButtonClickTask_f = "ON{0}BUTTONCLICKTASK";
		/// <summary>
		/// Variable to set if X clicked and OnX is continue.
		/// </summary>
		public const String PmOnXButtonClickSetVarName_f = "ON{0}BUTTONCLICKVARNAME";
		/// <summary>
		/// Value to set if X clicked and OnX is continue.
		/// </summary>
		public const String PmOnXButtonClickSetVarValue_f = "ON{0}BUTTONCLICKVARVALUE";
		/// <summary>
		/// Position on screen of UI.
		/// </summary>
		public const String PmPosition = "POSITION";
		/// <summary>
		/// X position of the eventual Dialog.
		/// </summary>
		public const String PmPositionX = "XPOS";
		/// <summary>
		/// Y position of the eventual Dialog.
		/// </summary>
		public const String PmPositionY = "YPOS";
		/// <summary>
		/// Dialog modality indicator.
		/// </summary>
		public const String PmModal = "MODAL";
		/// <summary>
		/// When dialog was displayed, icon to use.
		/// </summary>
		public const String PmIcon = "ICON";
		/// <summary>
		/// When dialog was displayed, countdown time.
		/// </summary>
		public const String PmTimeout = "COUNTDOWNDELAY";
		/// <summary>
		/// When dialog was displayed, countdown units.
		/// </summary>
		public const String PmTimeoutUnits = "MEASURE";
		/// <summary>
		/// Property to place the integer selected value, starting at one.
		/// </summary>
		public const String PmResultVariable = "RESULTVARIABLE";
		/// <summary>
		/// When dsiplayed, default value.
		/// </summary>
		public const String PmDefaultValue = "DEFAULTVALUE";
		/// <summary>
		/// If true, make a password input.
		/// </summary>
		public const String PmMaskInput = "MASKINPUT";
		/// <summary>
		/// Message to show the user.
		/// </summary>
		public const String PmMessage = "MESSAGE";
		/// <summary>
		/// Maximum length of the input.
		/// </summary>
		public const String PmMaxLength = "MAXLENGTH";
		/// <summary>
		/// Message to show the user.
		/// </summary>
		public const String PmMessageText = "MESSAGETEXT";
		/// <summary>
		/// Indicates whether to render as a combobox (0-editable, 1-non-editable) or a listbox (2).
		/// </summary>
		public const String PmListType = "LISTTYPE";
		/// <summary>
		/// > based list of items to provide to the user.
		/// </summary>
		public const String PmItems = "ITEMS";
		/// <summary>
		/// Never shown pmItems translated into what to return.
		/// </summary>
		public const String PmValues = "VALUES";
		/// <summary>
		/// Value to use if the cancel button is click without validation and it's not nothing.
		/// </summary>
		public const String PmValueOnCancel = "VALUEONCANCEL";
		/// <summary>
		/// Force user to provide some input, if false selection may be nothing.
		/// </summary>
		public const String PmForceSelect = "FORCESELECT";
		/// <summary>
		/// User can select multiple items if true, otherwise only one line can be selected.
		/// </summary>
		public const String PmMultiSelect = "MULTIPLE";
		/// <summary>
		/// Name of an array to populate the list from.
		/// </summary>
		public const String PmArray = "ARRAY";
		/// <summary>
		/// Name of a dataset to show (equivalent to an array in most cases).
		/// </summary>
		public const String PmDataset = "DATASET";
		/// <summary>
		/// Name of a column to use as the caption for the user.
		/// </summary>
		public const String PmCaptionColumn = "COLUMN";
		/// <summary>
		/// Column in result to us as the returned value.
		/// </summary>
		public const String PmValueColumn = "COLUMNVALUE";
		/// <summary>
		/// Index to highlight when it opens (array index or dataset row index).
		/// </summary>
		public const String PmSelectedIndex = "INDEXSELECTED";
		/// <summary>
		/// Default folder the common dialogs opens in.
		/// </summary>
		public const String PmFolder = "DEFAULTFOLDER";
		/// <summary>
		/// Filter to specify the type of file the dialog allows (*.*|*.new).
		/// </summary>
		public const String PmFilter = "FILTER";
		/// <summary>
		/// Filename to open/choose.
		/// </summary>
		public const String PmFileName = "FILENAME";
		/// <summary>
		/// Layout file to use to render the form.
		/// </summary>
		public const String PmLayout = "LAYOUT";
		/// <summary>
		/// Type of XML structure to return to the task.
		/// </summary>
		public const String PmResultStructure = "RESULTSTRUCTURE";
		/// <summary>
		/// Type of XML structure to return to the task for all components.
		/// </summary>
		public const String PmResultStructureAll = "RESULTMETADATA";
		/// <summary>
		/// Filter used by the file dialogs when none is given.
		/// </summary>
		public const String DefaultFilter = "All files (*.*)|*.*";
		/// <summary>
		/// Title used by a custom form when none is given.
		/// </summary>
		public const String DefaultFormTitle = "MyDialog";
		/// <summary>
		/// Ordinals substituted into the ON{0}BUTTONCLICK keys, so at most three buttons get their
		/// own click settings, e.g. ONSECONDBUTTONCLICKTASK.
		/// </summary>
		public static readonly String[] PmButtonOrdinals = new String[]{"FIRST","SECOND","THIRD"};

		/// <summary>
		/// Splits a comma list into items, where ",," is a literal comma and %...% placeholders are
		/// kept whole even if they hold commas. Null or blank input gives an empty array.
		/// </summary>
		public static String[] ExpandString(String delimited)
		{
			if ((delimited == null) || (delimited.Trim() == ""))
				return new String[]{};
			
			// "%%" is a literal percent sign, so it is swapped for a NUL first to keep it from
			// opening or closing a placeholder; it is restored later.
			String set = delimited.Replace("%%","\0");
			MatchCollection mc = Regex.Matches(set,@"%[^%]*%",RegexOptions.IgnoreCase);

			int lastIndex = 0;
			String before;
			List<String> items = new List<String>();
			foreach(Match m in mc)
			{
				// Text between placeholders: escaped ",," becomes NUL here so the split below does
				// not break on it.
				before = set.Substring(lastIndex,m.Index - lastIndex);
				items.Add(before.Replace("\0","%%").Replace(",,","\0"));

				// Placeholders are stored unsplit; only the "%%" swap is undone.
				items.Add(m.Value.Replace("\0","%%"));
				lastIndex = m.Index + m.Length;
			}

			if (lastIndex < set.Length)
			{
				before = set.Substring(lastIndex);
				items.Add(before.Replace("\0","%%").Replace(",,","\0"));
			}

			List<String> result = new List<String>();
			// Starts with one empty item so text and placeholders can be appended to the last one,
			// e.g. "a,%x,y%b,c" gives "a", "%x,y%b", "c".
			result.Add("");
			foreach(String s in items)
			{
				// A whole placeholder, from a single "%" to its closing "%", joins the current item
				// whole; an unmatched "%" is plain text.
				if (Regex.IsMatch(s,"^%(?!%)(%%|[^%])*%$"))
				{
					result[result.Count - 1] += s;
				}
				else
				{
					// Only the first part continues the current item; each further part starts a
					// new one, and NUL turns back into a real comma.
					String[] parts = s.Split(',');
					result[result.Count - 1] += parts[0].Replace("\0",",");
					for(Int32 i= 1;i<parts.Length;i++)
						result.Add(parts[i].Replace("\0",","));
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Inverse of ExpandString: joins items with "," and doubles commas outside placeholders,
		/// so ExpandString recovers the same items. A null array throws.
		/// </summary>
		public static String ContractString(String[] strings)
		{
			List<String> units = new List<String>();
			foreach(String s in strings)
			{
				// Hides "%%" so a literal percent is not read as a placeholder bound.
				String set = s.Replace("%%","\0");
				MatchCollection mc = Regex.Matches(set,@"%[^%]*%",RegexOptions.IgnoreCase);

				int lastIndex = 0;
				String before;
				List<String> items = new List<String>();
				foreach(Match m in mc)
				{
					before = set.Substring(lastIndex,m.Index - lastIndex);
					// Commas outside placeholders are doubled; commas inside a placeholder are
					// left single, as ExpandString expects.
					items.Add(before.Replace(",",",,"));

					items.Add(m.Value);
					lastIndex = m.Index + m.Length;
				}

				if (lastIndex < set.Length)
				{
					before = set.Substring(lastIndex);
					items.Add(before.Replace(",",",,"));
				}

				// Restores the literal "%%" once the placeholder scan is done.
				units.Add(String.Concat(items.ToArray()).Replace("\0","%%"));
			}
			return String.Join(",",units.ToArray());
		}

		/// <summary>
		/// Lists the errors the step can raise so they can be handled in a task; Cancelled and
		/// CancelClicked share one message.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
			exceptions.Add(new ActivityException(ShowError.ClickFail,R.ErrorShowMessageBoxClickFail));
			exceptions.Add(new ActivityException(ShowError.BadTimeout,R.ErrorShowMessageBoxBadTimeout));
			exceptions.Add(new ActivityException(ShowError.Cancelled,R.ErrorCancelled));
			exceptions.Add(new ActivityException(ShowError.DatasetParse,R.ErrorDatasetParse));
			exceptions.Add(new ActivityException(ShowError.DatasetColumnInvalid,R.ErrorDatasetColumnInvalid));
			exceptions.Add(new ActivityException(ShowError.ArrayParse,R.ErrorArrayParse));
			exceptions.Add(new ActivityException(ShowError.CancelClicked,R.ErrorCancelled));
			exceptions.Add(new ActivityException(ShowError.DisplayError,R.ErrorCommonDialogDisplayFailed));
			exceptions.Add(new ActivityException(ShowError.FilterNotValid,R.ErrorCommonDialogFilterNotValid));
		}

		/// <summary>
		/// Order in which the dialog kinds are offered; the message box comes first and is also the
		/// default activity.
		/// </summary>
		protected override Type[] GetActivityOrder()
		{
			return new Type[]
			{
				typeof(MessageBoxActivity),
				typeof(InputBoxActivity),
				typeof(ChoiceActivity),
				typeof(CustomFormActivity),
				typeof(OpenFileActivity),
				typeof(SaveFileActivity),
				typeof(FolderActivity)
			};
		}
	}
}
