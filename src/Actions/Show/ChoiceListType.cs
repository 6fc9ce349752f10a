/*
 * Two enumerations whose members carry EnumMarkup attributes naming a label key in R;
 * ChoiceListType members also carry a parameter text, while ChoiceReturnType members carry none.
 */
using System;
using System.Collections.Generic;
using AutoMate.Utilities.UI.Attributes;
using AutoMate.Resources.Plugins.Dialogs;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    public enum ChoiceListType
    {
        [EnumMarkup(typeof(R),nameof(R.EnumLabelDropdown), Parameter = "dropdown")]
        Dropdown,
        [EnumMarkup(typeof(R),nameof(R.EnumLabelCheckbox), Parameter = "checkbox")]
        Checkbox,
        [EnumMarkup(typeof(R),nameof(R.EnumLabelOption), Parameter = "option")]
        Option,
        /// <summary>
        /// The parameter text here is "list", while the label key is EnumLabelPlainList.
        /// </summary>
        [EnumMarkup(typeof(R),nameof(R.EnumLabelPlainList), Parameter = "list")]
        List
    }

    public enum ChoiceReturnType
    {
        [EnumMarkup(typeof(R), nameof(R.EnumLabelIndex))]
        Index,
        [EnumMarkup(typeof(R), nameof(R.EnumLabelColumn))]
        Column
    }

    
}
