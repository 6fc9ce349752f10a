/*
 * Checks that a step's description adds a sentence only for values that differ from the usual
 * ones, one kind of dialog per assertion.
 */
using AutoMate.Plugins.Dialogs.Activities.Show;
using Xunit;

namespace AutoMate.Plugins.Dialogs.Tests
{
	public class DescriptionTests
	{
		[Fact]
		public void UsualValuesAddNoSentence()
		{
			// Every parameter here has its usual value, including DEFAULTBUTTON 1 and MODAL true,
			// so only the opening sentence remains.
			Assert.Equal("Shows the message \"Hi\".", Steps.Describe<MessageBoxActivity>(Steps.Of("MESSAGE", "Hi", "WINDOWINFRONT", "true",
				"BUTTONS", "ok", "DEFAULTBUTTON", "1", "ONFIRSTBUTTONCLICK", "continue", "POSITION", "center", "ICON", "none", "MODAL", "true")));
			// A DEFAULTVALUE of a single space adds no default-answer sentence, and neither do
			// ONCANCEL=stop or an unmasked input.
			Assert.Equal("Asks \"Age?\" and stores the answer in age.", Steps.Describe<InputBoxActivity>(Steps.Of("MESSAGE", "Age?",
				"RESULTVARIABLE", "age", "DEFAULTVALUE", " ", "ONCANCEL", "stop", "MASKINPUT", "false", "DEFAULTBUTTON", "1", "POSITION", "center")));
			Assert.Equal("Shows the plain list \"Pick\" filled from the array a.", Steps.Describe<ChoiceActivity>(Steps.Of("WINDOWTITLE", "Pick",
				"ARRAY", "a", "LISTTYPE", "list", "FORCESELECT", "false", "MULTIPLE", "false", "ONCANCEL", "fail")));
			Assert.Equal("Asks for a folder and stores it in d.", Steps.Describe<FolderActivity>(Steps.Of("RESULTVARIABLE", "d", "DEFAULTFOLDER", "", "ONCANCEL", "stop")));
		}

		[Fact]
		public void EachOtherValueAddsItsSentence()
		{
			// Each changed value adds its own sentence, in a fixed order: front, buttons, then
			// waiting.
			Assert.Equal("Shows the message \"Hi\". It is not brought to the front. It shows no buttons. The task goes on without waiting for it to close.",
				Steps.Describe<MessageBoxActivity>(Steps.Of("MESSAGE", "Hi", "WINDOWINFRONT", "false", "MODAL", "false", "BUTTONS", "none")));
			// DEFAULTBUTTON is one-based, so 2 with OK and Cancel names Cancel. MEASURE gives the
			// unit of COUNTDOWNDELAY, here 5 Minutes.
			Assert.Equal("Shows the message \"Hi\". Buttons: OK and Cancel. Default button: Cancel. It closes by itself after 5 Minutes. The clicked button is stored in r.",
				Steps.Describe<MessageBoxActivity>(Steps.Of("MESSAGE", "Hi", "BUTTONS", "ok_cancel", "DEFAULTBUTTON", "2",
					"COUNTDOWNDELAY", "5", "MEASURE", "minutes", "RESULTVARIABLE", "r")));
		}
	}
}
