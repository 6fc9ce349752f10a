/*
 * Holds the settings of a folder-picker step: title, result variable, starting folder and cancel
 * behaviour, which Load and Save map to AmlParam keys. OnCancel is written only when it is not
 * Stop, and Stop is also what Load keeps when no ONCANCEL key exists.
 */
namespace AutoMate.Plugins.Dialogs.Actions.Show
{
	public class FolderDialogSettings : GenericBinder
	{
		// Fields
		private string mTitle;
		private string mResultVar;
		private string mFolder;
		private CancelActionType mOnCancel;

		/// <summary>
		/// Initializes the AutoMate.Plugins.Dialogs.Actions.Show.FolderDialogSettings class.
		/// </summary>
		public FolderDialogSettings()
		{
			// Stop is the default that Save leaves out, so it must match what a step without
			// ONCANCEL means.
			this.OnCancel = CancelActionType.Stop;
		}

		// Properties
		public string Title
		{
			get { return mTitle; }
			set { mTitle = value; this.RaisePropertyChanged("Title"); }
		}
		public string ResultVariable
		{
			get { return mResultVar; }
			set { mResultVar = value; this.RaisePropertyChanged("ResultVariable"); }
		}
		public string Folder
		{
			get { return mFolder; }
			set { mFolder = value; this.RaisePropertyChanged("Folder"); }
		}
		public CancelActionType OnCancel
		{
			get { return mOnCancel; }
			set { mOnCancel = value; this.RaisePropertyChanged("OnCancel"); }
		}

		// Methods
		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			this.Title = p.GetString("WINDOWTITLE", null);
			this.ResultVariable = p.GetString("RESULTVARIABLE");
			this.Folder = p.GetString("DEFAULTFOLDER", null);
			// Without this key OnCancel keeps its current value, Stop on a fresh instance.
			if (p.Has("ONCANCEL")) this.OnCancel = p.GetEnum<CancelActionType>("ONCANCEL");
		}
		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			p.Set("WINDOWTITLE", this.Title);
			p.Set("RESULTVARIABLE", this.ResultVariable);
			p.Set("DEFAULTFOLDER", this.Folder);
			if (this.OnCancel != CancelActionType.Stop) p.Set("ONCANCEL", this.OnCancel, true);
		}
	}
}
