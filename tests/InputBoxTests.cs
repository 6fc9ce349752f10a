/*
 * Checks the input box settings: a full round trip with its description, the mapping of the
 * default button, when a maximum length counts as set, and how number parameters are parsed.
 */
using System;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Plugins.Dialogs.Activities.Show;
using Xunit;

namespace AutoMate.Plugins.Dialogs.Tests
{
	public class InputBoxTests
	{
		private static InputBoxSettings Load(params string[] pairs)
		{
			return Steps.Load<InputBoxActivity, InputBoxSettings>(Steps.Of(pairs));
		}

		[Fact]
		public void AnInputStepIsDescribedAndSavedAsItWasLoaded()
		{
			// XPOS and YPOS make the position custom, and ONCANCELTASK is the task that start_task
			// runs on cancel.
			var step = Steps.Of("MESSAGE", "Name?", "DEFAULTVALUE", "Ann", "RESULTVARIABLE", "name", "MAXLENGTH", "20",
				"XPOS", "5", "YPOS", "6", "ICON", "information", "DEFAULTBUTTON", "2",
				"ONCANCEL", "start_task", "ONCANCELTASK", "other.aml", "COUNTDOWNDELAY", "30", "MASKINPUT", "true");

			Assert.Equal("Asks \"Name?\" and stores the answer in name. The default answer is \"Ann\". When Cancel is clicked, it will start a task."
				+ " The input is masked. Default button: Cancel. It closes by itself after 30 Seconds. Position: Custom position. Icon: Information.",
				Steps.Describe<InputBoxActivity>(step));
			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<InputBoxActivity, InputBoxSettings>(step)));
		}

		[Fact]
		public void DefaultButtonZeroOrAbsentKeepsOkAndTwoGivesCancel()
		{
			// A DEFAULTBUTTON of 0 or none at all gives Ok; 2 gives Cancel.
			Assert.Equal(InputBoxButton.Ok, Load("DEFAULTBUTTON", "0").DefaultButton);
			Assert.Equal(InputBoxButton.Ok, Load().DefaultButton);
			Assert.Equal(InputBoxButton.Cancel, Load("DEFAULTBUTTON", "2").DefaultButton);
		}

		[Fact]
		public void MaxLengthCountsAsSetOnlyWhenNotEmpty()
		{
			// An empty MAXLENGTH counts as unset, while any non-empty value counts as set.
			Assert.False(Load("MAXLENGTH", "").IsMaxLengthSet);
			Assert.True(Load("MAXLENGTH", "10").IsMaxLengthSet);
		}

		[Fact]
		public void TheNumbersAreReadAndOtherTextIsAnErrorNamingItsParameter()
		{
			// Numbers are parsed when read, not when loaded, so the bad COUNTDOWNDELAY only throws
			// when RAutoSelectAfter is read. The error message names the parameter.
			var settings = Load("MAXLENGTH", "12", "COUNTDOWNDELAY", "soon");

			Assert.Equal(12, settings.RMaxLength);
			Assert.Contains("COUNTDOWNDELAY", Assert.ThrowsAny<Exception>(() => settings.RAutoSelectAfter).Message);
			// Setting valid text afterward makes the same property parse, to 7.
			settings.AutoSelectAfter = "7";
			Assert.Equal(7, settings.RAutoSelectAfter);
		}
	}
}
