using System.ComponentModel;
namespace AutoMate.Plugins.Dialogs.Actions.Show
{
	/// <summary>
	/// Describes what happens when a dialog button is clicked or the dialog is cancelled: an action
	/// type plus the task file or variable it uses.
	/// </summary>
	public class ClickAction : INotifyPropertyChanged
	{
		// Fields
		private MessageBoxButton mButton;
		private ClickActionType mActionType;
		private int mCountdownCounter;
		private string mTaskFile;
		private string mVarName;
		private string mVarValue;

		/// <summary>
		/// Initializes the AutoMate.Plugins.Dialogs.Actions.Show.ClickAction class.
		/// </summary>
		public ClickAction()
		{
			this.Button = MessageBoxButton.Ok;
			this.ActionType = ClickActionType.Continue;
			// -1 is the initial value when no countdown has been set.
			this.CountdownCounter = -1;
		}

		//copy constructor
		public ClickAction(ClickAction ca)
		{
			// Copies each value through its property, so a change notification fires for every
			// field. No handlers are copied across.
			Button = ca.Button;
			ActionType = ca.ActionType;
			CountdownCounter = ca.CountdownCounter;
			TaskFile = ca.TaskFile;
			VariableName = ca.VariableName;
			VariableValue = ca.VariableValue;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void RaisePropertyChanged(string propertyName)
		{
			var h = this.PropertyChanged;
			if (h != null)
				h(this, new PropertyChangedEventArgs(propertyName));
		}

		// Properties
		/// <summary>
		/// In the case of MessageBox options, this specifies which button was clicked.
		/// This property does not apply to ChoiceBox/InputBox.
		/// </summary>
		public MessageBoxButton Button
		{
			get { return mButton; }
			set { mButton = value; RaisePropertyChanged("Button"); }
		}
		/// <summary>
		/// Gets a label for the button.
		/// </summary>
		public string ButtonLabel => Button.GetLabel();
		/// <summary>
		/// Gets or sets the option that is taken upon the button being clicked.
		/// </summary>
		public ClickActionType ActionType
		{
			get { return mActionType; }
			set { mActionType = value; RaisePropertyChanged("ActionType"); }
		}
		/// <summary>
		/// Gets or sets the countdown before the dialog is dismissed automatically.
		/// </summary>
		public int CountdownCounter
		{
			get { return mCountdownCounter; }
			set { mCountdownCounter = value; RaisePropertyChanged("CountdownCounter"); }
		}
		/// <summary>
		/// Gets or sets the task file name if executing a task is an option.
		/// </summary>
		public string TaskFile
		{
			get { return mTaskFile; }
			set { mTaskFile = value; RaisePropertyChanged("TaskFile"); }
		}
		/// <summary>
		/// Gets or sets the variable name if setting a variable is an option.
		/// </summary>
		public string VariableName
		{
			get { return mVarName; }
			set { mVarName = value; RaisePropertyChanged("VariableName"); }
		}
		/// <summary>
		/// Gets or sets the variable value that gets set when this option is hit
		/// </summary>
		public string VariableValue
		{
			get { return mVarValue; }
			set { mVarValue = value; RaisePropertyChanged("VariableValue"); }
		}
	}
}
