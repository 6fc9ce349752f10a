using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes all available buttons for an interactive message action.
    /// </summary>
    public enum MessageBoxButton
    {
        /// <summary>
        /// The dialog displays the 'Ok' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelOk))]
        Ok,
        /// <summary>
        /// The dialog displays the 'Cancel' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelCancel))]
        Cancel,
        /// <summary>
        /// The dialog displays the 'Abort' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelAbort))]
        Abort,
        /// <summary>
        /// The dialog displays the 'Retry' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelRetry))]
        Retry,
        /// <summary>
        /// The dialog displays the 'Ignore' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelIgnore))]
        Ignore,
        /// <summary>
        /// The dialog displays the 'Yes' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelYes))]
        Yes,
        /// <summary>
        /// The dialog displays the 'No' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelNo))]
        No,
        /// <summary>
        /// The dialog displays no buttons.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelNone))]
        None
    }
}
