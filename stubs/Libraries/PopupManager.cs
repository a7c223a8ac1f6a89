// Stand-in for the XFComponents library's PopupManager: a loading popup shown as a modal page.
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: Dependency(typeof(XFComponents.Ext.PopupManager))]
namespace XFComponents.Ext
{
	public class PopupManager
	{
		public Task LoadingPopup(string message)
		{
			return Application.Current.MainPage.Navigation.PushModalAsync(new ContentPage
			{
				Content = new StackLayout { Children = { new Label { Text = message }, new ActivityIndicator { IsRunning = true } } }
			});
		}

		public void ClosePopup() => Application.Current.MainPage.Navigation.PopModalAsync();
	}
}
