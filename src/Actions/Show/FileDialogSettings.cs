/*
 * Holds the settings of a file-picker step: title, result variable, filter, starting folder and
 * cancel behaviour. Load and Save map them to AmlParam keys. The filter and OnCancel are written
 * only when they differ from their defaults, and Load falls back to those same defaults when the
 * keys are absent.
 */
namespace AutoMate.Plugins.Dialogs.Actions.Show
{
	public class FileDialogSettings : GenericBinder
	{
		// Fields
		private string mTitle;
		private string mResultVar;
		private string mFilter;
		private string mFolder;
		private CancelActionType mOnCancel;

		/// <summary>
		/// Initializes the AutoMate.Plugins.Dialogs.Actions.Show.FileDialogSettings class.
		/// </summary>
		public FileDialogSettings()
		{
			// Stop is the value that Save omits and that Load keeps when ONCANCEL is absent, so
			// this default keeps a round trip stable.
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
		public string Filter
		{
			get { return mFilter; }
			set { mFilter = value; this.RaisePropertyChanged("Filter"); }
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
			// The explicit null default means a missing title or folder stays null rather than
			// taking any other fallback.
			this.Title = p.GetString("WINDOWTITLE", null);
			this.ResultVariable = p.GetString("RESULTVARIABLE");
			// The default filter is the one that Save compares against, so a step with the default
			// filter does not write it out.
			this.Filter = p.GetString("FILTER", ShowAction.DefaultFilter);
			this.Folder = p.GetString("DEFAULTFOLDER", null);
            if (p.Has("ONCANCEL")) this.OnCancel = p.GetEnum<CancelActionType>("ONCANCEL");
		}
		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			p.Set("WINDOWTITLE", this.Title);
			p.Set("RESULTVARIABLE", this.ResultVariable);
			if(!this.Filter.Equals(ShowAction.DefaultFilter)) p.Set("FILTER", this.Filter);
			p.Set("DEFAULTFOLDER", this.Folder);
			// A step cancelled with Stop therefore saves no ONCANCEL key at all.
			if (this.OnCancel != CancelActionType.Stop) p.Set("ONCANCEL", this.OnCancel, true);
		}
	}

}
