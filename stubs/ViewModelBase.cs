// Stand-in for the host program's plug-in SDK, which is not available here; written from what the plug-in calls.
using System.ComponentModel;

namespace AutoMate.Utilities.UI.ViewModels
{
	/// <summary>
	/// Raises property change notifications for bound views.
	/// </summary>
	public class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
