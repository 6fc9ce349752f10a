/*
 * Checks how the choice kind's settings read a step, choose their item source, pair captions with
 * values, handle cancel and list-type options, and describe and save the step. Each test builds a
 * step from name/value pairs through Steps and inspects the loaded ChoiceBoxSettings, the
 * description text or the saved text.
 */
using System.Linq;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Plugins.Dialogs.Activities.Show;
using Xunit;

namespace AutoMate.Plugins.Dialogs.Tests
{
	public class ChoiceTests
	{
		/// <summary>
		/// Builds a step from alternating names and values and loads it into fresh choice settings.
		/// </summary>
		private static ChoiceBoxSettings Load(params string[] pairs)
		{
			return Steps.Load<ChoiceActivity, ChoiceBoxSettings>(Steps.Of(pairs));
		}

		[Fact]
		public void AListStepIsDescribedAndSavedAsItWasLoaded()
		{
			// The ",," in ITEMS is an escaped comma, so the captions are Small, "Large,XL" and
			// %big%, three in all, matching the three VALUES.
			var step = Steps.Of("MESSAGETEXT", "Pick", "RESULTVARIABLE", "size", "LISTTYPE", "checkbox",
				"ITEMS", "Small,Large,,XL,%big%", "VALUES", "s,l,%v%", "INDEXSELECTED", "1,3",
				"WINDOWTITLE", "Size", "ONCANCEL", "continue", "MULTIPLE", "true");

			// The description shows "Large,XL" as one caption, and the placeholders %big% and %v%
			// stay unexpanded.
			Assert.Equal("Shows the check box list \"Size\" with the captions Small, Large,XL, %big% and the values s, l, %v%."
				+ " When Cancel is clicked, it will continue. A choice must be made. More than one item can be chosen.",
				Steps.Describe<ChoiceActivity>(step));
			// Loading the step and saving it again must give the same text as the original step,
			// so every value in this step survives a round trip.
			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<ChoiceActivity, ChoiceBoxSettings>(step)));
		}

		[Fact]
		public void AnArrayStepWithTheFirstEntrySelectedReloadsWithTheFirstEntry()
		{
			// SelectedIndex is text and one-based, so "1" selects the first entry.
			var settings = new ChoiceBoxSettings { ItemSource = ItemSource.Array, ArrayName = "names", SelectedIndex = "1" };
			var saved = new AmlParam();
			settings.Save(saved, null);

			var reloaded = Steps.Load<ChoiceActivity, ChoiceBoxSettings>(saved);

			Assert.Equal(ItemSource.Array, reloaded.ItemSource);
			Assert.Equal("1", reloaded.SelectedIndex);
		}

		[Fact]
		public void TheSourceIsTheArrayThenTheDatasetThenTheItems()
		{
			// ARRAY wins over DATASET, and DATASET wins over ITEMS, whatever else the step holds.
			Assert.Equal(ItemSource.Array, Load("ITEMS", "a", "DATASET", "ds", "ARRAY", "arr").ItemSource);
			Assert.Equal(ItemSource.Dataset, Load("ITEMS", "a", "DATASET", "ds").ItemSource);
			Assert.Equal(ItemSource.List, Load("ITEMS", "a").ItemSource);
		}

		[Fact]
		public void ItemsPairWithValuesUpToTheShorterAndOnlyValidSelectionsCount()
		{
			// Three captions and two values give two items. Selections are one-based: "2" selects
			// b, "0" and "x" select nothing, and "3" would be c, which was dropped.
			var settings = Load("ITEMS", "a,b,c", "VALUES", "1,2", "INDEXSELECTED", "x,0,3,2");

			Assert.Equal(new[] { "a/1/False", "b/2/True" }, settings.ListItems.Select(i => $"{i.Caption}/{i.Value}/{i.IsSelected}"));
		}

		[Fact]
		public void ValueOnCancelSetsTheResultVariableAndWinsOverOnCancel()
		{
			// VALUEONCANCEL turns cancel handling into setting RESULTVARIABLE to that value,
			// overriding ONCANCEL=stop.
			var settings = Load("RESULTVARIABLE", "answer", "VALUEONCANCEL", "none", "ONCANCEL", "stop");

			Assert.Equal(ClickActionType.SetVariable, settings.OnCancel.ActionType);
			Assert.Equal("answer", settings.OnCancel.VariableName);
			Assert.Equal("none", settings.OnCancel.VariableValue);
		}

		[Fact]
		public void ForceSelectAndMultipleCountOnlyForListAndCheckbox()
		{
			// A drop-down keeps ForceSelection true and AllowMultiselect false whatever the step
			// says; a plain list takes both values from the step.
			var dropdown = Load("LISTTYPE", "dropdown", "FORCESELECT", "false", "MULTIPLE", "true");
			var list = Load("LISTTYPE", "list", "FORCESELECT", "false", "MULTIPLE", "true");

			Assert.True(dropdown.ForceSelection);
			Assert.False(dropdown.AllowMultiselect);
			Assert.False(list.ForceSelection);
			Assert.True(list.AllowMultiselect);
			// For the Option list type, neither MULTIPLE nor FORCESELECT is written, even though
			// the list had both set.
			list.ListType = ChoiceListType.Option;
			Assert.DoesNotContain("MULTIPLE", Steps.Saved(list));
			Assert.DoesNotContain("FORCESELECT", Steps.Saved(list));
		}

		[Fact]
		public void ColumnValueReturnsThatColumnAndTheDescriptionNamesIt()
		{
			// With COLUMNVALUE the return type is Column, and the description names that column in
			// lower case. Without it the return type is Index.
			var step = Steps.Of("DATASET", "people", "COLUMN", "Name", "COLUMNVALUE", "Id", "WINDOWTITLE", "Who");

			Assert.Equal(ChoiceReturnType.Column, Steps.Load<ChoiceActivity, ChoiceBoxSettings>(step).ReturnType);
			Assert.StartsWith("Shows the drop-down list \"Who\" filled from the dataset people, captioned by its column Name, and returns the column id.",
				Steps.Describe<ChoiceActivity>(step));
			Assert.Equal(ChoiceReturnType.Index, Load("DATASET", "people", "COLUMN", "Name").ReturnType);
		}
	}
}
