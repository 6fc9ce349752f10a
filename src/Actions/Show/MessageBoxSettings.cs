using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
    /// <summary>
    /// The settings for the message box dialog.
    /// </summary>
    public class MessageBoxSettings : GenericBinder
    {
        #region Identifiers

        private string mMessage;
        private string mTitle;
        private bool mBringToFront;
        private DialogButtonSet mButtons;
        private MessageBoxButton mDefaultButton;
        private DialogPlacement mPlacement;
        private string mXPos;
        private string mYPos;
        private bool mResultVarEnabled;
        private string mResultVar;
        private bool mPauseUntilDismissed;
        private DialogIcon mIcon;
        private bool mAutoSelectEnabled;
        private string mAutoSelectAfter;
        private TimeUnit mAutoSelectAfterUnit;

        #endregion Identifiers

        public MessageBoxSettings()
        {
            // ClickActions must exist before PauseUntilDismissed is set below, because that setter
            // assigns Buttons, and assigning Buttons rebuilds ClickActions.
            ClickActions        = new ObservableCollection<ClickAction>();
            DefaultButton       = MessageBoxButton.None;
            // Assigning this also sets Buttons to Ok, which rebuilds ClickActions with a single Ok
            // entry and sets DefaultButton to Ok.
            PauseUntilDismissed = true;
            BringToFront        = true;
            IsAutoSelectEnabled = false;
            IsResultVariableEnabled = false;
            AutoSelectAfterUnit = TimeUnit.Seconds;
        }

        #region Properties

        /// <summary>
        /// The message to display in the dialog.
        /// </summary>
        public string Message
        {
            get { return mMessage; }
            set
            {
                mMessage = value;
                RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// The message to display in the title bar.
        /// </summary>
        public string Title
        {
            get { return mTitle; }
            set
            {
                mTitle = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// Whether the dialog uses "always in front" mode.
        /// </summary>
        public bool BringToFront
        {
            get { return mBringToFront; }
            set
            {
                mBringToFront = value;
                RaisePropertyChanged("BringToFront");
            }
        }

        /// <summary>
        /// The buttons to display in the dialog.
        /// </summary>
        public DialogButtonSet Buttons
        {
            get { return mButtons; }
            set
            {
                //if the dialog pauses the task, deny 'none' as an input; otherwise only allow 'none' or 'ok'
                if (PauseUntilDismissed)
                {
                    if (value == DialogButtonSet.None) value = DialogButtonSet.Ok;
                }
                else
                {
                    if ((value != DialogButtonSet.None) && (value != DialogButtonSet.Ok))
                        value = DialogButtonSet.Ok;
                }

                mButtons = value;
                RaisePropertyChanged("Buttons");
                ResetClickActions();
            }
        }
        /// <summary>
        /// Replaces the click actions with one entry per button of the current set, in display
        /// order. Every branch adds at least one entry, so index 0 always exists afterwards.
        /// </summary>
        private void ResetClickActions()
        {
            List<ClickAction> oldActions = new List<ClickAction>();
            oldActions.AddRange(ClickActions);
            ClickActions.Clear();

            switch (Buttons)
            {
                case DialogButtonSet.OkCancel:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Ok,     ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Cancel, ActionType = ClickActionType.Continue });
                    break;
                case DialogButtonSet.AbortRetryIgnore:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Abort,  ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Retry,  ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Ignore, ActionType = ClickActionType.Continue });
                    break;
                case DialogButtonSet.RetryCancel:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Retry,  ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Cancel, ActionType = ClickActionType.Continue });
                    break;
                case DialogButtonSet.YesNo:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Yes,    ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.No,     ActionType = ClickActionType.Continue });
                    break;
                case DialogButtonSet.YesNoCancel:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Yes,    ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.No,     ActionType = ClickActionType.Continue });
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Cancel, ActionType = ClickActionType.Continue });
                    break;
                case DialogButtonSet.None:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.None,   ActionType = ClickActionType.Continue });
                    break;
                case DialogButtonSet.Ok:
                default:
                    ClickActions.Add(new ClickAction() { Button = MessageBoxButton.Ok,     ActionType = ClickActionType.Continue });
                    break;
            }

            // The first button of the new set becomes the default, whatever the default was
            // before.
            DefaultButton = ClickActions[0].Button;

            //Restore as much state from the old click actions as possible
            int copyCount = Math.Min(ClickActions.Count, oldActions.Count);
            for (int i = 0; i < copyCount; i++)
                if ((ClickActions[i].ActionType = oldActions[i].ActionType) == ClickActionType.StartTask)
                    ClickActions[i].TaskFile = oldActions[i].TaskFile;
                else if (ClickActions[i].ActionType == ClickActionType.SetVariable)
                {
                    ClickActions[i].VariableName = oldActions[i].VariableName;
                    ClickActions[i].VariableValue = oldActions[i].VariableValue;
                }
        }

        /// <summary>
        /// The default button for the dialog.
        /// </summary>
        public MessageBoxButton DefaultButton
        {
            get { return mDefaultButton; }
            set
            {
                mDefaultButton = value;
                RaisePropertyChanged("DefaultButton");
            }
        }

        /// <summary>
        /// The actions to take for each button press when multiple buttons are present.
        /// </summary>
        public ObservableCollection<ClickAction> ClickActions { get; private set; }

        /// <summary>
        /// The position of the dialog when displayed.
        /// </summary>
        public DialogPlacement Placement
        {
            get { return mPlacement; }
            set
            {
                mPlacement = value;
                RaisePropertyChanged("Placement");
            }
        }

        /// <summary>
        /// The horizontal position of the window, relative to the top-left corner of the window.
        /// </summary>
        public string CustomPositionX
        {
            get { return mXPos; }
            set
            {
                mXPos = value;
                RaisePropertyChanged("CustomPositionX");
            }
        }

        /// <summary>
        /// The vertical position of the window, relative to the top-left corner of the window.
        /// </summary>
        public string CustomPositionY
        {
            get { return mYPos; }
            set
            {
                mYPos = value;
                RaisePropertyChanged("CustomPositionY");
            }
        }

        /// <summary>
        /// Whether or not the result variable is enabled.  Only applies when modal is true.
        /// </summary>
        public bool IsResultVariableEnabled
        {
            get { return mResultVarEnabled; }
            set
            {
                mResultVarEnabled = value;
                RaisePropertyChanged("IsResultVariableEnabled");
            }
        }

        /// <summary>
        /// The name of the variable containing the button selected.  Only applies when modal is true.
        /// </summary>
        public string ResultVariable
        {
            get { return mResultVar; }
            set
            {
                mResultVar = value;
                RaisePropertyChanged("ResultVariable");
            }
        }

        /// <summary>
        /// Whether execution of the task should pause to wait for the dialog to close.
        /// </summary>
        public bool PauseUntilDismissed
        {
            // Setting this always resets Buttons to Ok, which discards every configured click
            // action. Anything that sets both must set this first.
            get { return mPauseUntilDismissed; }
            set
            {
                mPauseUntilDismissed = value;
                RaisePropertyChanged("PauseUntilDismissed");

                //Use the property set to enforce restrictions
                Buttons = DialogButtonSet.Ok;
            }
        }

        /// <summary>
        /// The icon to display next to the message box.
        /// </summary>
        public DialogIcon Icon
        {
            get { return mIcon; }
            set
            {
                mIcon = value;
                RaisePropertyChanged("Icon");
            }
        }

        /// <summary>
        /// Determines whether or not the dialog should auto-close after a delay.
        /// </summary>
        public bool IsAutoSelectEnabled
        {
            get { return mAutoSelectEnabled; }
            set
            {
                mAutoSelectEnabled = value;
                RaisePropertyChanged("IsAutoSelectEnabled");
            }
        }

        /// <summary>
        /// (Lime Parameter: COUNTDOWNDELAY only) The delay, measured in AutoSelectAfterUnit, before automatically choosing the default button.
        /// If Buttons is none, the dialog will be automatically dismissed after this delay.
        /// </summary>
        public string AutoSelectAfter
        {
            get { return mAutoSelectAfter; }
            set
            {
                mAutoSelectAfter = value;
                RaisePropertyChanged("AutoSelectAfter");
            }
        }

        /// <summary>
        /// The parsed value of AutoSelectAfter
        /// </summary>
        public int RAutoSelectAfter
        {
            // The delay is kept as text and parsed only when read.
            get { return GetInt("COUNTDOWNDELAY", AutoSelectAfter); }
        }

        /// <summary>
        /// The unit of time to use when interpreting AutoSelectAfter
        /// </summary>
        public TimeUnit AutoSelectAfterUnit
        {
            get { return mAutoSelectAfterUnit; }
            set
            {
                mAutoSelectAfterUnit = value;
                RaisePropertyChanged("AutoSelectAfterUnit");
            }
        }

        #endregion Properties

        #region Setting Interface

        /// <summary>
        /// Loads information from the LimeAML Parameter track into the settings object.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Message = p.GetString("MESSAGE");
            Title   = p.GetString("WINDOWTITLE");
            BringToFront = p.GetBoolean("WINDOWINFRONT", true);

            // MODAL must be loaded before BUTTONS, because setting it resets Buttons to Ok.
            PauseUntilDismissed = p.GetBoolean("MODAL", true);
            // Loading Buttons rebuilds ClickActions, so the per-button parameters below must be
            // read after this line.
            Buttons = p.GetEnum<DialogButtonSet>("BUTTONS", false);
            if (PauseUntilDismissed)
            {
                // The result variable is enabled exactly when the parameter is present, so
                // enabling it follows from presence, not from a stored flag.
                if ((IsResultVariableEnabled = p.Has("RESULTVARIABLE")))
                    ResultVariable = p.GetString("RESULTVARIABLE");
                if((IsAutoSelectEnabled = p.Has("COUNTDOWNDELAY")))
                {
                    AutoSelectAfter = p.GetString("COUNTDOWNDELAY");
                    // A missing MEASURE means seconds. This matches Save, which omits MEASURE for
                    // seconds.
                    if (!p.Has("MEASURE")) AutoSelectAfterUnit = TimeUnit.Seconds;
                    else AutoSelectAfterUnit = p.GetEnum<TimeUnit>("MEASURE", TimeUnit.Seconds, false);
                }

                // DEFAULTBUTTON is 1-based and clamped to the buttons present. With YesNo (2
                // entries), 5 becomes 2 (No) and 0 becomes 1 (Yes). When the parameter is absent,
                // the default is the first button.
                int defaultButton = Math.Max(Math.Min(p.GetInt("DEFAULTBUTTON", 1), ClickActions.Count), 1);
                DefaultButton = ClickActions[defaultButton - 1].Button;

                for (int i = 0; i < ClickActions.Count; i++)
                {
                    // Parameter names are built from the ordinal at the button's position, so the
                    // names depend on the button order set in ResetClickActions.
                    string clickParam = $"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICK";
                    if (p.Has(clickParam))
                    {
                        // A button with no parameter keeps the Continue action that
                        // ResetClickActions gave it.
                        ClickActions[i].ActionType = p.GetEnum<ClickActionType>(clickParam, false);
                        if (ClickActions[i].ActionType == ClickActionType.StartTask)
                            ClickActions[i].TaskFile = p.GetString($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICKTASK");
                        else if (ClickActions[i].ActionType == ClickActionType.SetVariable)
                        {
                            ClickActions[i].VariableName = p.GetString($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICKVARNAME");
                            ClickActions[i].VariableValue = p.GetString($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICKVARVALUE");
                        }
                    }
                }
            }

            // The presence of XPOS, not POSITION, marks a custom placement. Customized has no
            // parameter value of its own, so it is never read from POSITION.
            if (!p.Has("XPOS")) Placement = p.GetEnum<DialogPlacement>("POSITION", false);
            else
            {
                Placement = DialogPlacement.Customized;
                CustomPositionX = p.GetString("XPOS");
                CustomPositionY = p.GetString("YPOS");
            }

            Icon = p.GetEnum<DialogIcon>("ICON", false);
        }

        /// <summary>
        /// Saves settings into the LimeAML Parameter track.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set("MESSAGE", Message);
            p.Set("WINDOWTITLE", Title, false);
            p.Set("WINDOWINFRONT", BringToFront, true);
            p.Set("BUTTONS", Buttons, false);

            // When the step does not pause, the click actions, default button, result variable and
            // countdown are not written, and Load does not read them either.
            p.Set("MODAL", PauseUntilDismissed, true);
            if (PauseUntilDismissed)
            {
                for (int i = 0; i < ClickActions.Count; i++)
                {
                    //Button 1 (Ok) and action continue will always be set by default when loading the parameters
                    if (i > 0 && ClickActions[i].Button == DefaultButton)
                        p.Set("DEFAULTBUTTON", i + 1);
                    // The first button with Continue matches what Load produces when no parameter
                    // is present, so it is left out. Every later button is always written.
                    if (i > 0 || ClickActions[i].ActionType != ClickActionType.Continue)
                    {
                        p.Set($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICK", ClickActions[i].ActionType);

                        if (ClickActions[i].ActionType == ClickActionType.StartTask)
                            p.Set($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICKTASK", ClickActions[i].TaskFile);
                        else if (ClickActions[i].ActionType == ClickActionType.SetVariable)
                        {
                            p.Set($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICKVARNAME", ClickActions[i].VariableName);
                            p.Set($"ON{ShowAction.PmButtonOrdinals[i]}BUTTONCLICKVARVALUE", ClickActions[i].VariableValue);
                        }
                    }
                }

                if (IsResultVariableEnabled) p.Set("RESULTVARIABLE", ResultVariable);
                if(IsAutoSelectEnabled)
                {
                    p.Set("COUNTDOWNDELAY", AutoSelectAfter);
                    // Seconds is the unit Load assumes when MEASURE is absent, so it is not
                    // written.
                    if (AutoSelectAfterUnit != TimeUnit.Seconds)
                        p.Set("MEASURE", AutoSelectAfterUnit, true);
                }
            }
            // Customized has no parameter value, so a custom placement is stored only as XPOS and
            // YPOS.
            if (Placement != DialogPlacement.Customized)
                p.Set("POSITION", Placement, false);
            else
            {
                p.Set("XPOS", CustomPositionX);
                p.Set("YPOS", CustomPositionY);
            }

            p.Set("ICON", Icon, false);
        }

        #endregion Setting Interface
    }
}
