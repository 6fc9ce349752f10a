using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes all possible icons for information box actions.
    /// </summary>
    public enum DialogIcon
    {
        /// <summary>
        /// Displays no icon.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelNone), Parameter = "none")]
        None,

        /// <summary>
        /// Displays the information icon.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelInformation), Parameter = "information")]
        Information,

        /// <summary>
        /// Displays the exclamation icon.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelExclamation), Parameter = "exclamation")]
        Exclamation,

        /// <summary>
        /// Displays the question icon.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelQuestion), Parameter = "question")]
        Question,

        /// <summary>
        /// Displays the stop icon.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelStopIcon), Parameter = "stop")]
        Stop
    }
}
