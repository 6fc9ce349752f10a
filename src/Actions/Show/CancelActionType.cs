using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes all possible CancelAction types.
    /// </summary>
    public enum CancelActionType
    {
        /// <summary>
        /// Clicking 'cancel' has no effect.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelContinue), Parameter = "continue")]
        Continue = 0,
        /// <summary>
        /// Clicking 'cancel' will stop the task.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelStop), Parameter = "stop")]
        Stop = 1,
        /// <summary>
        /// Clicking 'cancel' will fail the task.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelFail), Parameter = "fail")]
        Fail = 2
    }
}
