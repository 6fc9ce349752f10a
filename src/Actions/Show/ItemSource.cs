using System;
using System.Collections.Generic;
using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// This enumeration describes the type of source for an item list.
    /// </summary>
    public enum ItemSource
    {
        /// <summary>
        /// The source is a simple, delimited list.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelList))]
        List,
        /// <summary>
        /// The source is a dataset.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelDataset))]
        Dataset,
        /// <summary>
        /// The source is an array.
        /// </summary>
        [EnumMarkup(typeof(R), nameof(R.EnumLabelArray))]
        Array
    }
}
