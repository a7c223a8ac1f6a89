/*
 * The page shown after login; it displays the stored user name, read once when the page is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarsaLin.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MasterPageView : ContentPage
	{
		public MasterPageView()
		{
			InitializeComponent();
			LabelUsuario.Text = "Usuário: " + SettingsKeys.Usuario;
		}
	}
}
