/*
 * Checks how message box settings read, keep and write buttons, click actions, the default button,
 * modal behaviour and placement, and how a step is described.
 */
using System.Linq;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Plugins.Dialogs.Activities.Show;
using Xunit;

namespace AutoMate.Plugins.Dialogs.Tests
{
	public class MessageBoxTests
	{
		private static MessageBoxSettings Load(params string[] pairs)
		{
			return Steps.Load<MessageBoxActivity, MessageBoxSettings>(Steps.Of(pairs));
		}

		[Fact]
		public void AStepWithButtonsAClickActionAndAnIconIsDescribed()
		{
			// ONSECONDBUTTONCLICK belongs to the second button of the set, which for yes_no is No.
			var step = Steps.Of("MESSAGE", "Save?", "BUTTONS", "yes_no", "ONSECONDBUTTONCLICK", "stop", "ICON", "question");

			Assert.Equal("Shows the message \"Save?\". Buttons: Yes and No. When No is clicked, it will stop the task. Icon: Question.",
				Steps.Describe<MessageBoxActivity>(step));
		}

		[Fact]
		public void LoadAndSaveKeepButtonsClickActionsDefaultButtonCountdownAndPlacement()
		{
			// Every parameter family must survive the round trip: the task file, the variable's
			// name and value, MEASURE and POSITION.
			var step = Steps.Of("MESSAGE", "Go on?", "BUTTONS", "yes_no_cancel", "DEFAULTBUTTON", "3",
				"ONFIRSTBUTTONCLICK", "start_task", "ONFIRSTBUTTONCLICKTASK", "next.aml",
				"ONTHIRDBUTTONCLICK", "set_variable", "ONTHIRDBUTTONCLICKVARNAME", "v", "ONTHIRDBUTTONCLICKVARVALUE", "1",
				"RESULTVARIABLE", "clicked", "COUNTDOWNDELAY", "5", "MEASURE", "minutes", "POSITION", "lower_right");

			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<MessageBoxActivity, MessageBoxSettings>(step)));
		}

		[Fact]
		public void TheDefaultButtonIsOneBasedAndClampedToTheButtons()
		{
			// DEFAULTBUTTON is one-based and clamped to the set: 5 with two buttons gives the
			// last, No. Both 0 and a missing value give the first, Yes.
			Assert.Equal(MessageBoxButton.No, Load("BUTTONS", "yes_no", "DEFAULTBUTTON", "5").DefaultButton);
			Assert.Equal(MessageBoxButton.Yes, Load("BUTTONS", "yes_no", "DEFAULTBUTTON", "0").DefaultButton);
			Assert.Equal(MessageBoxButton.Yes, Load("BUTTONS", "yes_no").DefaultButton);
		}

		[Fact]
		public void AStepThatDoesNotPauseAllowsOnlyNoneOrOk()
		{
			// A step that does not pause can show only no buttons or OK, so yes_no becomes Ok.
			// When MODAL is absent, the step pauses, and "none" becomes Ok.
			Assert.Equal(DialogButtonSet.Ok, Load("MODAL", "false", "BUTTONS", "yes_no").Buttons);
			Assert.Equal(DialogButtonSet.None, Load("MODAL", "false", "BUTTONS", "none").Buttons);
			Assert.Equal(DialogButtonSet.Ok, Load("BUTTONS", "none").Buttons);
		}

		[Fact]
		public void SettingButtonsKeepsEachPositionsActionTaskFileAndVariable()
		{
			// Click actions belong to button positions, so growing the set keeps the first two
			// actions with their task file and variable. The new third button starts at Continue,
			// and the default button is Yes.
			var settings = new MessageBoxSettings { Buttons = DialogButtonSet.YesNo };
			settings.ClickActions[0].ActionType = ClickActionType.StartTask;
			settings.ClickActions[0].TaskFile = "next.aml";
			settings.ClickActions[1].ActionType = ClickActionType.SetVariable;
			settings.ClickActions[1].VariableName = "v";
			settings.ClickActions[1].VariableValue = "1";

			settings.Buttons = DialogButtonSet.YesNoCancel;

			Assert.Equal(new[] { MessageBoxButton.Yes, MessageBoxButton.No, MessageBoxButton.Cancel }, settings.ClickActions.Select(c => c.Button));
			Assert.Equal(new[] { ClickActionType.StartTask, ClickActionType.SetVariable, ClickActionType.Continue }, settings.ClickActions.Select(c => c.ActionType));
			Assert.Equal("next.aml", settings.ClickActions[0].TaskFile);
			Assert.Equal(("v", "1"), (settings.ClickActions[1].VariableName, settings.ClickActions[1].VariableValue));
			Assert.Equal(MessageBoxButton.Yes, settings.DefaultButton);
		}

		[Fact]
		public void WithoutModalClickActionsResultAndCountdownAreNeitherReadNorWritten()
		{
			// With MODAL false, the click action, result variable and countdown are ignored when
			// loading. Values set later are also left out when saving, so only MODAL is written.
			var settings = Load("MODAL", "false", "ONFIRSTBUTTONCLICK", "stop", "RESULTVARIABLE", "r", "COUNTDOWNDELAY", "5");

			Assert.Equal(ClickActionType.Continue, settings.ClickActions[0].ActionType);
			Assert.False(settings.IsResultVariableEnabled);
			Assert.False(settings.IsAutoSelectEnabled);

			settings.ClickActions[0].ActionType = ClickActionType.Fail;
			settings.IsResultVariableEnabled = true;
			settings.ResultVariable = "r";
			settings.IsAutoSelectEnabled = true;
			settings.AutoSelectAfter = "5";
			Assert.Equal("MODAL=false", Steps.Saved(settings));
		}

		[Fact]
		public void ACustomPlacementIsStoredAsXposAndYposOnly()
		{
			// A custom placement is saved as XPOS and YPOS with no POSITION. On load, XPOS and
			// YPOS win over a POSITION that is also given.
			var settings = new MessageBoxSettings { Placement = DialogPlacement.Customized, CustomPositionX = "10", CustomPositionY = "20" };

			Assert.Equal("XPOS=10\nYPOS=20", Steps.Saved(settings));
			Assert.Equal(DialogPlacement.Customized, Load("XPOS", "10", "YPOS", "20", "POSITION", "center").Placement);
		}
	}
}
