/*
 * Holds the settings of a custom-form dialog step and moves them to and from an AmlParam through
 * the Load and Save overrides of GenericBinder, with every setter raising a change notification
 * through RaisePropertyChanged. Mode picks where the form comes from: an embedded layout string or
 * an external file. Load derives Mode from whether FILENAME is present, and Save writes only the
 * key that matches Mode. Placement is either a named position or, when Customized, a pair of X and
 * Y strings, and the XPOS key on load is what selects Customized.
 */
using AutoMate.Utilities.UI.ViewModels;

namespace AutoMate.Plugins.Dialogs.Actions.Show
{
	public class CustomFormSettings : GenericBinder
	{
		// Fields
		private LayoutType mMode;
		private string mLayout;
		private string mFileName;
		private string mTitle;
		private bool mBringToFront;
		private bool mRequiredproInfo;
		/// <summary>
		/// ResultStructure is always saved under RESULTSTRUCTURE, while ResultStructureAll is saved
		/// under RESULTMETADATA only when it is neither null nor empty.
		/// </summary>
		private string mResultStructure;
        private string mResultStructureAll;
		private DialogPlacement mPlacement;
		private string mXPos, mYPos;

		/// <summary>
		/// Initializes the AutoMate.Plugins.Dialogs.Actions.Show.CustomFormSettings class.
		/// </summary>
		public CustomFormSettings()
		{
		}

		// Properties
		public LayoutType Mode
		{
			get { return mMode; }
			set { mMode = value; this.RaisePropertyChanged("Mode"); }
		}
		public string Layout
		{
			get { return mLayout; }
			set { mLayout = value; this.RaisePropertyChanged("Layout"); }
		}
		public string FileName
		{
			get { return mFileName; }
			set { mFileName = value; this.RaisePropertyChanged("FileName"); }
		}
		public string Title
		{
			get { return mTitle; }
			set { mTitle = value; this.RaisePropertyChanged("Title"); }
		}
		public bool BringToFront
		{
			get { return mBringToFront; }
			set { mBringToFront = value; this.RaisePropertyChanged("BringToFront"); }
		}
		public bool RequiredproInfo
		{
			get { return mRequiredproInfo; }
			set { mRequiredproInfo = value; this.RaisePropertyChanged("RequiredproInfo"); }
		}
		public string ResultStructure
		{
			get { return mResultStructure; }
			set { mResultStructure = value; this.RaisePropertyChanged("ResultStructure"); }
		}
        public string ResultStructureAll
		{
			get { return mResultStructureAll; }
            set { mResultStructureAll = value; this.RaisePropertyChanged("ResultStructureAll"); }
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

		// Methods
		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			// A parameter set with neither FILENAME nor LAYOUT still loads as Embedded, with
			// Layout taking whatever GetString returns for the missing LAYOUT key.
			if (p.Has("FILENAME"))
			{
				FileName = p.GetString("FILENAME"); Mode = LayoutType.External;
			}
			else
			{
				Layout = p.GetString("LAYOUT"); Mode = LayoutType.Embedded;
			}
            // "MyDialog" is the default title, and Save leaves out a title equal to it, so a round
            // trip keeps the default.
            Title = p.GetString("WINDOWTITLE", ShowAction.DefaultFormTitle);
			BringToFront = p.GetBoolean("WINDOWINFRONT", true);
			ResultStructure = p.GetString("RESULTSTRUCTURE");
            ResultStructureAll = p.GetString("RESULTMETADATA");

            // XPOS takes priority over POSITION, and Save writes exactly one of the two forms, so
            // a saved placement loads back the same way.
            if (!p.Has("XPOS"))
                Placement = p.GetEnum<DialogPlacement>("POSITION");
            else
            {
                Placement = DialogPlacement.Customized;
                CustomPositionX = p.GetString("XPOS");
                CustomPositionY = p.GetString("YPOS");
            }
        }
		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			// Only the key for the current Mode is written, so the other source is dropped:
			// switching Mode to External and saving discards Layout from the saved step.
			if (Mode == LayoutType.Embedded)
				p.Set("LAYOUT", Layout);
			else
				p.Set("FILENAME", FileName);
			p.Set("RESULTSTRUCTURE", ResultStructure);
			// The comparison ignores case, so a title that differs from the default only in letter
			// case is not written, and Load then brings back the default with its own casing.
			if (!Title.Equals(ShowAction.DefaultFormTitle, System.StringComparison.InvariantCultureIgnoreCase))
				p.Set("WINDOWTITLE", Title);
			p.Set("WINDOWINFRONT", BringToFront, true);
            // Reads the field directly and skips both null and empty, so on load such a value
            // becomes whatever GetString returns for the absent RESULTMETADATA key.
            if (!string.IsNullOrEmpty(mResultStructureAll))
            {
                p.Set("RESULTMETADATA", ResultStructureAll);
            }
            if (Placement != DialogPlacement.Customized)
				p.Set("POSITION", Placement);
			else
			{
				p.Set("XPOS", CustomPositionX);
				p.Set("YPOS", CustomPositionY);
			}
		}
	}
}
