using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes the layout of an enhanced dialog.
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// Only the parameter text is given here, with no label resource name.
        /// </summary>
        [EnumMarkup(typeof(R), Parameter = "embedded")]
        Embedded,
        [EnumMarkup(typeof(R), Parameter = "external")]
        External
    }
}
