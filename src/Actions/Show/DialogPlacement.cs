using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes all possible dialog placements for a show action.
    /// </summary>
    public enum DialogPlacement
    {
        /// <summary>
        /// Centers the dialog in the screen.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelCentered), Parameter = "center")]
        Centered,

        /// <summary>
        /// Displays the dialog in the upper-left corner of the screen.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelUpperLeft), Parameter = "upper_left")]
        UpperLeft,

        /// <summary>
        /// Displays the dialog in the upper-right corner of the screen.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelUpperRight), Parameter = "upper_right")]
        UpperRight,

        /// <summary>
        /// Displays the dialog in the lower-right corner of the screen.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelLowerRight), Parameter = "lower_right")]
        LowerRight,

        /// <summary>
        /// Displays the dialog in the lower-left corner of the screen.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelLowerLeft), Parameter = "lower_left")]
        LowerLeft,

        /// <summary>
        /// Displays the dialog at a customized position on the monitor.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelCustomized))]
        Customized
    }
}
