/*
 * Holds the settings of a text-input dialog step and moves them to and from an AmlParam through
 * Load and Save. Several settings are written only when they differ from the defaults set in the
 * constructor (default button Ok, cancel action Stop, time unit Seconds), and Load restores those
 * defaults when the keys are missing. The optional maximum length and the auto-select countdown
 * are each gated by a flag: the flag decides whether Save writes the value, and Load sets the flag
 * from whether the key is present. The R-prefixed properties hand the key name and raw string to
 * the base GetInt to obtain numbers.
 */
using System.Text;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
	public class InputBoxSettings : GenericBinder
	{
		// Fields
		private string mMessage;
		private string mTitle;
		private string mDefaultValue;
		private bool mBringToFront;
		/// <summary>
		/// IsMaxLengthSet gates whether MaxLength is saved, so text left in MaxLength while the
		/// flag is off is not written.
		/// </summary>
		private bool mIsMaxLengthSet;
		private string mMaxLength;
		private bool mMaskInput;
		private InputBoxButton mDefaultButton;
		private ClickAction mOnCancel;
		private DialogPlacement mPlacement;
		private string mXPos;
		private string mYPos;
		private string mResultVar;
		private DialogIcon mIcon;
		private bool mAutoSelectEnabled;
		private string mAutoSelectAfter;
		private TimeUnit mAutoSelectAfterUnit;

		/// <summary>
		/// Initializes the AutoMate.Plugins.Dialogs.Actions.Show.InputBoxSettings class.
		/// </summary>
		public InputBoxSettings()
		{
			this.DefaultButton = InputBoxButton.Ok;
			this.BringToFront = true;
			this.IsAutoSelectEnabled = false;
			this.AutoSelectAfterUnit = TimeUnit.Seconds;
			// OnCancel is created here once with Button Cancel, and Load later changes only its
			// fields, so the Button value survives loading.
			this.OnCancel = new ClickAction{ActionType = ClickActionType.Stop, Button = MessageBoxButton.Cancel};
		}
		
		// Properties
		public string Message
		{
			get { return mMessage; }
			set { mMessage = value; this.RaisePropertyChanged("Message"); }
		}
		public string Title
		{
			get { return mTitle; }
			set { mTitle = value; this.RaisePropertyChanged("Title"); }
		}
		public string DefaultValue
		{
			get { return mDefaultValue; }
			set { mDefaultValue = value; this.RaisePropertyChanged("DefaultValue"); }
		}
		public bool BringToFront
		{
			get { return mBringToFront; }
			set { mBringToFront = value; this.RaisePropertyChanged("BringToFront"); }
		}
		public bool IsMaxLengthSet
		{
			get { return mIsMaxLengthSet; }
			set { mIsMaxLengthSet = value; this.RaisePropertyChanged("IsMaxLengthSet"); }
		}
		public string MaxLength
		{
			get { return mMaxLength; }
			set { mMaxLength = value; this.RaisePropertyChanged("MaxLength"); }
		}
		public bool MaskInput
		{
			get { return mMaskInput; }
			set { mMaskInput = value; this.RaisePropertyChanged("MaskInput"); }
		}
		public InputBoxButton DefaultButton
		{
			get { return mDefaultButton; }
			set { mDefaultButton = value; this.RaisePropertyChanged("DefaultButton"); }
		}
		public ClickAction OnCancel
		{
			get { return mOnCancel; }
			set { mOnCancel = value; this.RaisePropertyChanged("OnCancel"); }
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
		public string ResultVariable
		{
			get { return mResultVar; }
			set { mResultVar = value; this.RaisePropertyChanged("ResultVariable"); }
		}
		public DialogIcon Icon
		{
			get { return mIcon; }
			set { mIcon = value; this.RaisePropertyChanged("Icon"); }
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
		/// The key name is passed along with the raw string, so the base GetInt can work with the
		/// countdown text by name.
		/// </summary>
		public int RAutoSelectAfter => GetInt("COUNTDOWNDELAY", this.AutoSelectAfter);
		public TimeUnit AutoSelectAfterUnit
		{
			get { return mAutoSelectAfterUnit; }
			set { mAutoSelectAfterUnit = value; this.RaisePropertyChanged("AutoSelectAfterUnit"); }
		}

        public int RMaxLength => GetInt("MAXLENGTH", this.MaxLength);

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			this.Message = p.GetString("MESSAGE");
			this.DefaultValue = p.GetString("DEFAULTVALUE");
			this.ResultVariable = p.GetString("RESULTVARIABLE");
			this.Title = p.GetString("WINDOWTITLE");
			this.BringToFront = p.GetBoolean("WINDOWINFRONT", true);
            this.MaxLength = p.GetString("MAXLENGTH", null);
            // The flag is derived from the loaded text: a missing or empty MAXLENGTH, for example
            // "", gives false, and Save then omits the key.
            this.IsMaxLengthSet = !string.IsNullOrEmpty(this.MaxLength);
            // XPOS takes priority over POSITION, and Save writes exactly one of the two forms.
            if (!p.Has("XPOS"))
				Placement = p.GetEnum<DialogPlacement>("POSITION");
			else
			{
				Placement = DialogPlacement.Customized;
				CustomPositionX = p.GetString("XPOS");
				CustomPositionY = p.GetString("YPOS");
			}
			this.Icon = p.GetEnum<DialogIcon>("ICON");
			// Zero is the fallback for a missing key, and only positive values are mapped through
			// GetFromOrdinal, so 0 or a negative number leaves DefaultButton at Ok.
			int defaultButton = p.GetInt("DEFAULTBUTTON", 0);
			if(defaultButton > 0) this.DefaultButton = EnumExtensions.GetFromOrdinal<InputBoxButton>(defaultButton);
			// The existing ClickAction is updated in place rather than replaced, and only the
			// fields that belong to the loaded action type are read.
			if(p.Has("ONCANCEL"))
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
			// The assignment inside the condition sets IsAutoSelectEnabled to whether
			// COUNTDOWNDELAY exists, and the block runs only in that case; otherwise
			// AutoSelectAfter and its unit keep their earlier values.
			if (this.IsAutoSelectEnabled = p.Has("COUNTDOWNDELAY"))
			{
				this.AutoSelectAfter = p.GetString("COUNTDOWNDELAY");
				// A missing MEASURE means seconds, matching Save, which leaves out MEASURE when
				// the unit is Seconds.
				if (!p.Has("MEASURE")) this.AutoSelectAfterUnit = TimeUnit.Seconds;
				else this.AutoSelectAfterUnit = p.GetEnum<TimeUnit>("MEASURE", TimeUnit.Seconds);
			}

            // A step without MASKINPUT loads with masking off.
            this.MaskInput = p.GetBoolean("MASKINPUT", false);
		}
		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			p.Set("MESSAGE", this.Message);
			p.Set("DEFAULTVALUE", this.DefaultValue);
			p.Set("RESULTVARIABLE", ResultVariable);
			p.Set("WINDOWTITLE", this.Title);
			p.Set("WINDOWINFRONT", this.BringToFront, true);
			if (IsMaxLengthSet)
				p.Set("MAXLENGTH", this.MaxLength);
			if (this.Placement != DialogPlacement.Customized)
				p.Set("POSITION", this.Placement);
			else
			{
				p.Set("XPOS", CustomPositionX);
				p.Set("YPOS", CustomPositionY);
			}
			p.Set("ICON", this.Icon);
			// Ok is the default and is not saved; any other button is written as the enum's
			// integer value.
			if (DefaultButton != InputBoxButton.Ok)
				p.Set("DEFAULTBUTTON", (int)DefaultButton);
			var cancelAction = this.OnCancel.ActionType;
			// Stop is the default and is not saved; ONCANCELTASK, or the variable name and value,
			// are written only for the action type that uses them.
			if (cancelAction != ClickActionType.Stop)
			{
				p.Set("ONCANCEL", cancelAction, true);
				if(cancelAction == ClickActionType.StartTask) p.Set("ONCANCELTASK", this.OnCancel.TaskFile, true);
				else if (cancelAction == ClickActionType.SetVariable)
				{
					p.Set("ONCANCELVARNAME", this.OnCancel.VariableName, true);
					p.Set("ONCANCELVARVALUE", this.OnCancel.VariableValue, true);
				}
			}
			// The countdown and its unit are written only while auto-select is enabled, so Load
			// re-enables it only when COUNTDOWNDELAY is present.
			if (this.IsAutoSelectEnabled)
			{
				p.Set("COUNTDOWNDELAY", this.AutoSelectAfter);
				if (this.AutoSelectAfterUnit != TimeUnit.Seconds) p.Set("MEASURE", this.AutoSelectAfterUnit, true);
			}
			// MASKINPUT is written on every save, whether the value is true or false.
			p.Set("MASKINPUT", MaskInput);
		}
	}
}
