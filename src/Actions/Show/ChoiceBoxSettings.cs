using AutoMate.Resources.Plugins.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
	/// <summary>
	/// Represents the settings for AutoMate's 'Present a Choice' action.
	/// </summary>
	public class ChoiceBoxSettings : GenericBinder
	{
		// Fields
		private string mMessage, mResultVar;
		private ChoiceListType mListType;
		private ItemSource mItemSource;
		private string mArrayName;
		private string mSelectedIndex;
		private string mDatasetName, mCaptionColumn, mValueColumn;
		private DialogPlacement mPlacement;
		private string mXPos;
		private string mYPos;
		private ChoiceReturnType mReturnType;
		private bool mBringToFront;
		private string mTitle;
		private ClickAction mOnCancel;
		private string mCancelReturnValue;
		private bool mForceSelection;
		private bool mAllowMultiselect;
		private bool mAutoSelectEnabled;
		private string mAutoSelectAfter;
		private TimeUnit mAutoSelectAfterUnit;

		/// <summary>
		/// Initializes a new <see cref="ChoiceBoxSettings"/> instance with defaults.
		/// </summary>
		public ChoiceBoxSettings()
		{
			// ListItems is created once and never replaced (private setter). Load clears and
			// refills it so bound views keep the same collection.
			this.ListItems = new ObservableCollection<ChoiceListItem>();
			this.ListType = ChoiceListType.Dropdown;
			this.ItemSource = ItemSource.List;
			this.AutoSelectAfterUnit = TimeUnit.Seconds;
			this.ReturnType = ChoiceReturnType.Index;
			this.ForceSelection = true;
			// SelectedIndex is a one-based string, so "1" means the first entry. Save omits "1"
			// for array and dataset sources.
			this.SelectedIndex = "1";
			// For the choice box the cancel default is Fail, not Stop as in the input box. Save
			// omits Fail.
			this.OnCancel = new ClickAction{ActionType = ClickActionType.Fail, Button = MessageBoxButton.Cancel};
		}


		// Properties
		public static string DefaultTitle { get { return R.DefaultChoiceBoxTitle; } }
		public string Message
		{
			get { return mMessage; }
			set { mMessage = value; this.RaisePropertyChanged("Message"); }
		}
		public string ResultVariable
		{
			get { return mResultVar; }
			set { mResultVar = value; this.RaisePropertyChanged("ResultVariable"); }
		}
		public ChoiceListType ListType
		{
			get { return mListType; }
			// SupportsMultiselect is derived from ListType, so a change notification is raised for
			// it here as well.
			set { mListType = value; this.RaisePropertyChanged("ListType"); this.RaisePropertyChanged("SupportsMultiselect"); }
		}
		public ItemSource ItemSource { get => mItemSource; set { mItemSource = value; this.RaisePropertyChanged("ItemSource"); } }
		public string ArrayName
		{
			get { return mArrayName; }
			set { mArrayName = value; this.RaisePropertyChanged("ArrayName"); }
		}
		public string SelectedIndex
		{
			get { return mSelectedIndex; }
			set { mSelectedIndex = value; this.RaisePropertyChanged("SelectedIndex"); }
		}
		public string DatasetName
		{
			get { return mDatasetName; }
			set { mDatasetName = value; this.RaisePropertyChanged("DatasetName"); }
		}
		public string CaptionColumn
		{
			get { return mCaptionColumn; }
			set { mCaptionColumn = value; this.RaisePropertyChanged("CaptionColumn"); }
		}
		public string ValueColumn
		{
			get { return mValueColumn; }
			set { mValueColumn = value; this.RaisePropertyChanged("ValueColumn"); }
		}
		public DialogPlacement Placement
		{
			get { return mPlacement; }
			set { mPlacement = value; this.RaisePropertyChanged("Placement"); }
		}
		public string CustomPositionX
		{
			get { return mXPos; }
			set { mXPos = value; this.RaisePropertyChanged("CustomPositionX"); }
		}
		public string CustomPositionY
		{
			get { return mYPos; }
			set { mYPos = value; this.RaisePropertyChanged("CustomPositionY"); }
		}
		public ChoiceReturnType ReturnType
		{
			get { return mReturnType; }
			set { mReturnType = value; this.RaisePropertyChanged("ReturnType"); }
		}
		public bool BringToFront
		{
			get { return mBringToFront; }
			set { mBringToFront = value; this.RaisePropertyChanged("BringToFront"); }
		}
		public string Title
		{
			get { return mTitle; }
			set { mTitle = value; this.RaisePropertyChanged("Title"); }
		}
		public ClickAction OnCancel
		{
			get { return mOnCancel; }
			set { mOnCancel = value; this.RaisePropertyChanged("OnCancel"); }
		}
		public string CancelReturnValue
		{
			get { return mCancelReturnValue; }
			set { mCancelReturnValue = value; this.RaisePropertyChanged("CancelReturnValue"); }
		}
		public bool ForceSelection
		{
			get { return mForceSelection; }
			set { mForceSelection = value; this.RaisePropertyChanged("ForceSelection"); }
		}
		public bool AllowMultiselect
		{
			get { return mAllowMultiselect; }
			set { mAllowMultiselect = value; this.RaisePropertyChanged("AllowMultiselect"); }
		}
		public bool IsAutoSelectEnabled
		{
			get { return mAutoSelectEnabled; }
			set { mAutoSelectEnabled = value; this.RaisePropertyChanged("IsAutoSelectEnabled"); }
		}
		public string AutoSelectAfter
		{
			get { return mAutoSelectAfter; }
			set { mAutoSelectAfter = value; this.RaisePropertyChanged("AutoSelectAfter"); }
		}
		/// <summary>
		/// Resolves the countdown text to an integer through the base GetInt, keyed by the
		/// parameter name.
		/// </summary>
		public int RAutoSelectAfter => GetInt("COUNTDOWNDELAY", this.AutoSelectAfter);
		public TimeUnit AutoSelectAfterUnit
		{
			get { return mAutoSelectAfterUnit; }
			set { mAutoSelectAfterUnit = value; this.RaisePropertyChanged("AutoSelectAfterUnit"); }
		}
		/// <summary>
		/// Property whether the current list type is set to either 'List' or 'Checkbox' which are the list types that support multiselect.
		/// </summary>
		public bool SupportsMultiselect
		{
			get
			{
				// Only Checkbox and List controls allow several items to be picked at once.
				return ListType == ChoiceListType.Checkbox || ListType == ChoiceListType.List;
			}
		}
		/// <summary>
		/// Gets the list of items in the list box-type dialog.
		/// Set to empty by default.
		/// </summary>
		public ObservableCollection<ChoiceListItem> ListItems { get; private set; }

		// Methods
		/// <summary>
		/// This function is called when saving the settings into the XML for whatever the action string is.
		/// It is responsible for making sure 'p' will be ready to supply a string to use in the action.
		/// </summary>
		/// <param name="p">The parameter object (the one being saved).  This only ever has the parent action's string.</param>
		/// <param name="context">The context in which this plugin is executing.</param>
		public override void Save(AmlParam p, IContext context)
		{
			// Writes only the keys of the active item source. Load decides the source by which of
			// ARRAY, DATASET or ITEMS is present, in that order.
			base.Save(p, context);
			p.Set("MESSAGETEXT", this.Message);
			p.Set("RESULTVARIABLE", this.ResultVariable);
			p.Set("LISTTYPE", this.ListType);

			if (ItemSource == ItemSource.Array)
			{
				p.Set("ARRAY", this.ArrayName, true);
				// "1" is skipped as the default.
				if (!this.SelectedIndex.Equals("1"))
					p.Set("INDEXSELECTED", this.SelectedIndex);
			}
			else if (ItemSource == ItemSource.Dataset)
			{
				p.Set("DATASET", this.DatasetName, true);
				p.Set("COLUMN", this.CaptionColumn, true);
                // COLUMNVALUE is written only for Column return. Its presence alone makes Load set
                // ReturnType to Column.
                if (this.ReturnType == ChoiceReturnType.Column) p.Set("COLUMNVALUE", this.ValueColumn);
                if (!this.SelectedIndex.Equals("1"))
                    p.Set("INDEXSELECTED", this.SelectedIndex);
			}
			else if (ItemSource == ItemSource.List)
			{
				var values = new List<string>();
				var items = new List<string>();
				var selections = new List<string>();
				// Selection indices are one-based. For example, with the second and third of three
				// items selected, INDEXSELECTED holds "2" and "3".
				int i = 1;
				foreach(var item in ListItems)
				{
					values.Add(item.Value);
					items.Add(item.Caption);
					if (item.IsSelected) selections.Add(i.ToString());
					i++;
				}
				// ITEMS and VALUES are parallel lists. Load pairs them by position and drops any
				// extras beyond the shorter list.
				p.Set("ITEMS", ShowAction.ContractString(items.ToArray()), true);
				p.Set("VALUES", ShowAction.ContractString(values.ToArray()), true);
				p.Set("INDEXSELECTED", ShowAction.ContractString(selections.ToArray()));
			}

			p.Set("WINDOWINFRONT", this.BringToFront, true);
			p.Set("WINDOWTITLE", this.Title);
			var cancelAction = this.OnCancel.ActionType;
			// Fail is the default, so nothing is written for it. The task or variable keys are
			// written only for the matching action type.
			if (cancelAction != ClickActionType.Fail)
			{
				p.Set("ONCANCEL", cancelAction, true);
				if (cancelAction == ClickActionType.StartTask) p.Set("ONCANCELTASK", this.OnCancel.TaskFile, true);
				else if (cancelAction == ClickActionType.SetVariable)
				{
					p.Set("ONCANCELVARNAME", this.OnCancel.VariableName, true);
					p.Set("ONCANCELVARVALUE", this.OnCancel.VariableValue, true);
				}
			}
			// Multiselect keys are written only for list types that support it. Load reads them
			// under the same condition.
			if(SupportsMultiselect)
			{
				p.Set("FORCESELECT", ForceSelection, true);
				p.Set("MULTIPLE", AllowMultiselect);
			}
			// The presence of COUNTDOWNDELAY is what turns auto-select on when loading. MEASURE is
			// omitted for Seconds.
			if (IsAutoSelectEnabled)
			{
				p.Set("COUNTDOWNDELAY", AutoSelectAfter);
				if (this.AutoSelectAfterUnit != TimeUnit.Seconds) p.Set("MEASURE", this.AutoSelectAfterUnit, true);
			}
			if (this.Placement != DialogPlacement.Customized)
				p.Set("POSITION", this.Placement);
			else
			{
				p.Set("XPOS", CustomPositionX);
				p.Set("YPOS", CustomPositionY);
			}
		}
		/// <summary>
		/// This function is called when reading the settings from the XML for whatever the action string is.
		/// It is responsible for pulling data from 'p' back into the current object.
		/// </summary>
		/// <param name="p">The parameter object (the one being loaded).  This only ever has the parent action's string.</param>
		/// <param name="context">The context in which this plugin is executing.</param>
		public override void Load(AmlParam p, IContext context)
		{
			// Properties not found in the parameters keep their current values, apart from the
			// cases that are reset explicitly below.
			base.Load(p, context);
			this.Message = p.GetString("MESSAGETEXT");
			this.ResultVariable = p.GetString("RESULTVARIABLE");
			this.ListType = p.GetEnum<ChoiceListType>("LISTTYPE");
			// Source precedence is ARRAY, then DATASET, then ITEMS. With none of these present,
			// ItemSource and ListItems are left unchanged.
			if (p.Has("ARRAY"))
			{
				ItemSource = ItemSource.Array;
				this.ArrayName = p.GetString("ARRAY");
				this.SelectedIndex = p.GetString("INDEXSELECTED", "1");
			}
			else if (p.Has("DATASET"))
			{
				ItemSource = ItemSource.Dataset;
				this.DatasetName = p.GetString("DATASET");
				this.CaptionColumn = p.GetString("COLUMN");
				if (p.Has("COLUMNVALUE"))
				{
					this.ReturnType = ChoiceReturnType.Column;
					this.ValueColumn = p.GetString("COLUMNVALUE");
				}
				this.SelectedIndex = p.GetString("INDEXSELECTED", "1");
			}
			else if (p.Has("ITEMS"))
			{
				ItemSource = ItemSource.List;
				var values = ShowAction.ExpandString(p.GetString("VALUES"));
				var items = ShowAction.ExpandString(p.GetString("ITEMS"));
				ListItems.Clear();
				// A mismatch in length between captions and values is cut down to the shorter
				// list.
				int itemCount = Math.Min(values.Length, items.Length);
				for (int i = 0; i < itemCount; i++)
				{
					ListItems.Add(new ChoiceListItem
					{
						Caption = string.Equals(items[i], "\"\"") ? "" : items[i],
						Value = string.Equals(values[i], "\"\"") ? "" : values[i]
					});
				}
				var selections = ShowAction.ExpandString(p.GetString("INDEXSELECTED"));
				foreach (var sel in selections)
				{
					int index;
					// Non-numeric or out-of-range indices are ignored. The stored index is
					// one-based, while the list is zero-based.
					if (int.TryParse(sel, out index) && index > 0 && index <= ListItems.Count)
						ListItems[index - 1].IsSelected = true;
				}
			}
			this.BringToFront = p.GetBoolean("WINDOWINFRONT", true);
			this.Title = p.GetString("WINDOWTITLE", ChoiceBoxSettings.DefaultTitle);
			// VALUEONCANCEL is an alternative form that maps to SetVariable on the result
			// variable. It takes precedence over ONCANCEL.
			if (p.Has("VALUEONCANCEL"))
			{
				this.OnCancel.ActionType = ClickActionType.SetVariable;
				this.OnCancel.VariableName = p.GetString("RESULTVARIABLE");
				this.OnCancel.VariableValue = p.GetString("VALUEONCANCEL");
			}
			else if(p.Has("ONCANCEL"))
			{
				this.OnCancel.ActionType = p.GetEnum<ClickActionType>("ONCANCEL");
				if (this.OnCancel.ActionType == ClickActionType.StartTask)
					this.OnCancel.TaskFile = p.GetString("ONCANCELTASK");
				else if (this.OnCancel.ActionType == ClickActionType.SetVariable)
				{
					this.OnCancel.VariableName = p.GetString("ONCANCELVARNAME");
					this.OnCancel.VariableValue = p.GetString("ONCANCELVARVALUE");
				}
			}
			if (ListType == ChoiceListType.Checkbox || ListType == ChoiceListType.List)
			{
				this.ForceSelection = p.GetBoolean("FORCESELECT", true);
				this.AllowMultiselect = p.GetBoolean("MULTIPLE");
			}
			// This is an assignment, not a comparison. Auto-select is enabled exactly when
			// COUNTDOWNDELAY is present.
			if (IsAutoSelectEnabled = p.Has("COUNTDOWNDELAY"))
			{
				this.AutoSelectAfter = p.GetString("COUNTDOWNDELAY");
				if (!p.Has("MEASURE")) this.AutoSelectAfterUnit = TimeUnit.Seconds;
				else this.AutoSelectAfterUnit = p.GetEnum<TimeUnit>("MEASURE", TimeUnit.Seconds);
			}
			if (!p.Has("XPOS"))
				Placement = p.GetEnum<DialogPlacement>("POSITION");
			else
			{
				Placement = DialogPlacement.Customized;
				CustomPositionX = p.GetString("XPOS");
				CustomPositionY = p.GetString("YPOS");
			}
		}
	}

	/// <summary>
	/// Represents a single choice in a <see cref="ChoiceBoxSettings"/>
	/// </summary>
	public class ChoiceListItem : INotifyPropertyChanged
	{
		/// <summary>
		/// Raised when any property is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		private string mValue, mCaption;
		private bool mIsSelected;
		protected void RaisePropertyChanged(string propertyName)
		{
			var h = PropertyChanged;
			if (h != null)
				h(this, new PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Gets or sets the item value (to be returned to AutoMate).
		/// </summary>
		public string Value { get => mValue; set { mValue = value; RaisePropertyChanged("Value"); } }
		/// <summary>
		/// Gets or sets the item caption (to be displayed to the user).
		/// </summary>
		public string Caption { get => mCaption; set { mCaption = value; RaisePropertyChanged("Caption"); } }
		/// <summary>
		/// Gets or sets the value indicating whether this item is initially selected.
		/// </summary>
		public bool IsSelected { get => mIsSelected; set { mIsSelected = value; RaisePropertyChanged("IsSelected"); } }
	}
}
