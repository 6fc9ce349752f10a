/*
 * Checks that custom-form, open-file, save-file and folder steps describe themselves and survive a
 * load and save unchanged, and which default values are left out of the saved text.
 */
using AutoMate.Plugins.Dialogs.Actions;
using AutoMate.Plugins.Dialogs.Actions.Show;
using AutoMate.Plugins.Dialogs.Activities.Show;
using Xunit;

namespace AutoMate.Plugins.Dialogs.Tests
{
	public class FormAndFileTests
	{
		[Fact]
		public void ACustomFormStepIsDescribedAndSavedAsItWasLoaded()
		{
			// Placement "upper_right" and a false WINDOWINFRONT each add a sentence, and
			// RESULTMETADATA takes part only in the round trip.
			var step = Steps.Of("FILENAME", "/forms/order.xml", "RESULTSTRUCTURE", "xml", "WINDOWTITLE", "Order",
				"WINDOWINFRONT", "false", "RESULTMETADATA", "all", "POSITION", "upper_right");

			Assert.Equal("Shows the custom form \"Order\" and returns its results as xml. Its layout is read from the file /forms/order.xml."
				+ " It is not brought to the front. Position: Upper right.", Steps.Describe<CustomFormActivity>(step));
			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<CustomFormActivity, CustomFormSettings>(step)));
		}

		[Fact]
		public void FileNameMarksTheFileLayoutAndTheDefaultTitleIsNotWritten()
		{
			// FILENAME makes the layout External even when LAYOUT is present as well; without it
			// the layout is Embedded.
			var file = Steps.Load<CustomFormActivity, CustomFormSettings>(Steps.Of("FILENAME", "f.xml", "LAYOUT", "<form/>"));
			var embedded = Steps.Load<CustomFormActivity, CustomFormSettings>(Steps.Of("LAYOUT", "<form/>"));

			Assert.Equal(LayoutType.External, file.Mode);
			Assert.Equal(LayoutType.Embedded, embedded.Mode);
			// With no WINDOWTITLE the title becomes "MyDialog", yet the saved text holds only
			// LAYOUT, so the default title is not written back.
			Assert.Equal("MyDialog", embedded.Title);
			Assert.Equal("LAYOUT=<form/>", Steps.Saved(embedded));
		}

		[Fact]
		public void AnOpenFileStepIsDescribedAndSavedAsItWasLoaded()
		{
			var step = Steps.Of("WINDOWTITLE", "Pick", "RESULTVARIABLE", "file", "FILTER", "Text|*.txt", "DEFAULTFOLDER", "/tmp", "ONCANCEL", "fail");

			Assert.Equal("Asks for a file to open, filtered by \"Text|*.txt\", and stores it in file. It opens in the folder /tmp. When canceled, it will fail the task.",
				Steps.Describe<OpenFileActivity>(step));
			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<OpenFileActivity, FileDialogSettings>(step)));
		}

		[Fact]
		public void ASaveFileStepIsDescribedAndSavedAsItWasLoaded()
		{
			var step = Steps.Of("RESULTVARIABLE", "target", "ONCANCEL", "continue");

			// With no FILTER, the description shows the "All files" filter, and the save step
			// still round-trips with only its two parameters.
			Assert.Equal("Asks for a file to save, filtered by \"All files (*.*)|*.*\", and stores it in target. When canceled, it will continue.",
				Steps.Describe<SaveFileActivity>(step));
			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<SaveFileActivity, FileDialogSettings>(step)));
		}

		[Fact]
		public void AFolderStepIsDescribedAndSavedAsItWasLoaded()
		{
			var step = Steps.Of("WINDOWTITLE", "Where?", "RESULTVARIABLE", "dir", "DEFAULTFOLDER", "/home", "ONCANCEL", "fail");

			Assert.Equal("Asks for a folder and stores it in dir. It opens in the folder /home. When canceled, it will fail the task.",
				Steps.Describe<FolderActivity>(step));
			Assert.Equal(Steps.Text(step), Steps.Saved(Steps.Load<FolderActivity, FolderDialogSettings>(step)));
		}

		[Fact]
		public void TheDefaultFilterAndStopOnCancelAreNotWritten()
		{
			// A filter equal to ShowAction.DefaultFilter and ONCANCEL=stop are both dropped on
			// save, so only RESULTVARIABLE remains.
			var file = Steps.Load<OpenFileActivity, FileDialogSettings>(Steps.Of("RESULTVARIABLE", "f", "FILTER", ShowAction.DefaultFilter, "ONCANCEL", "stop"));
			var folder = Steps.Load<FolderActivity, FolderDialogSettings>(Steps.Of("RESULTVARIABLE", "d", "ONCANCEL", "stop"));

			Assert.Equal("RESULTVARIABLE=f", Steps.Saved(file));
			Assert.Equal("RESULTVARIABLE=d", Steps.Saved(folder));
		}
	}
}
