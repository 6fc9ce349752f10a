using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes all possible click action types.
    /// </summary>
    public enum ClickActionType
    {
        /// <summary>
        /// Clicking the button has no effect.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelContinue), Parameter = "continue")]
        Continue = 0,
        /// <summary>
        /// Clicking the button will stop the task.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelStop), Parameter = "stop")]
        Stop = 1,
        /// <summary>
        /// Clicking the button will fail the task.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelFail), Parameter = "fail")]
        Fail = 2,
        /// <summary>
        /// Clicking the button will start a new AutoMate task.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelStartTask), Parameter = "start_task")]
        StartTask = 3,
        /// <summary>
        /// Clicking the button will set a variable to an expression and continue running.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelSetVariable), Parameter = "set_variable")]
        SetVariable = 4
    }
}
