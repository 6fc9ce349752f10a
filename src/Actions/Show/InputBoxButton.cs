using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes all available buttons for an input box action.
    /// </summary>
    public enum InputBoxButton
    {
        /// <summary>
        /// The dialog displays the 'Ok' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelOk))]
        Ok = 1,
        /// <summary>
        /// The dialog displays the 'Cancel' button.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelCancel))]
        Cancel = 2
    }
}
