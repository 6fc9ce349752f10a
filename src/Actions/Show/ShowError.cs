namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// Error codes output by the Show (Message Box) action.
    /// </summary>
    public enum ShowError
    {
        /// <summary>
        /// An error occured when attempting to determine which button should be pressed to close the dialog.
        /// </summary>
        ClickFail = 32090,
        /// <summary>
        /// The dialog timed out.
        /// </summary>
        BadTimeout = 32091,
        /// <summary>
        /// The dialog was dismissed by the user.
        /// </summary>
        Cancelled = 32092,
        /// <summary>
        /// The dataset name provided by the task author could not be parsed (empty / reserved).
        /// </summary>
        DatasetParse = 32093,
        /// <summary>
        /// The dataset column name provided by the task author could not be parsed (empty / reserved).
        /// </summary>
        DatasetColumnInvalid = 32094,
        /// <summary>
        /// The array name provided by the task author could not be parsed (empty / reserved).
        /// </summary>
        ArrayParse = 32095,
        /// <summary>
        /// A cancel event was triggered.
        /// </summary>
        CancelClicked = 32096,
        /// <summary>
        /// An unexpected error occured when displaying the dialog.
        /// </summary>
        DisplayError = 32097,
        /// <summary>
        /// A supplied filter was not valid.
        /// </summary>
        FilterNotValid = 32098
    }
}
