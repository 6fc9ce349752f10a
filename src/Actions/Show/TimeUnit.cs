/*
 * Units for the message box auto-select delay; MessageBoxSettings defaults to Seconds and writes
 * MEASURE on save only for other units.
 */
using AutoMate.Resources.Plugins.Common;
using AutoMate.Utilities.UI.Attributes;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// The types of units available for Time
    /// </summary>
    public enum TimeUnit
    {
        [EnumMarkup(typeof(R), Parameter = "milliseconds")]
        Milliseconds,
        [EnumMarkup(typeof(R), Parameter = "seconds")]
        Seconds,
        [EnumMarkup(typeof(R), Parameter = "minutes")]
        Minutes,
        [EnumMarkup(typeof(R), Parameter = "hours")]
        Hours
    }
}
