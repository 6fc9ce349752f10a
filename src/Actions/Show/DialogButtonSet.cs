/*
 * Lists the button combinations a message box can show, each tied to an R label key and a
 * parameter text; MessageBoxSettings turns the chosen value into one ClickAction per button, in
 * dialog order.
 */
using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    public enum DialogButtonSet
    {
        [EnumMarkup(typeof(R), nameof(R.EnumLabelOk), Parameter = "ok")]
        Ok,
        [EnumMarkup(typeof(R), nameof(R.EnumLabelOkCancel), Parameter = "ok_cancel")]
        OkCancel,
        [EnumMarkup(typeof(R), nameof(R.EnumLabelAbortRetryIgnore), Parameter = "abort_retry_ignore")]
        AbortRetryIgnore,
        [EnumMarkup(typeof(R), nameof(R.EnumLabelRetryCancel), Parameter = "retry_cancel")]
        RetryCancel,
        [EnumMarkup(typeof(R), nameof(R.EnumLabelYesNo), Parameter = "yes_no")]
        YesNo,
        [EnumMarkup(typeof(R), nameof(R.EnumLabelYesNoCancel), Parameter = "yes_no_cancel")]
        YesNoCancel,
        /// <summary>
        /// The Buttons setter keeps None only when the dialog does not pause the task; otherwise it
        /// becomes Ok.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelNone), Parameter = "none")]
        None
    }
}
