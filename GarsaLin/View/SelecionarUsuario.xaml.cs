/*
 * The start page lists saved logins from the local database. Tapping one logs in again with its
 * stored password, and the other button opens the login page modally.
 */
using System;
using GarsaLin.Models;
using GarsaLin.Persistence;
using GarsaLin.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarsaLin.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelecionarUsuario : ContentPage
	{
		public SelecionarUsuario()
		{
			InitializeComponent();
			// The list is read only once, so logins saved later appear only on a new instance of
			// this page.
			BindableLayout.SetItemsSource(ListaUsuarios, UsuarioLoginRepository.Listar());
		}

		private async void UsuarioClicked(object sender, EventArgs e)
		{
			var salvo = (UsuarioLoginModel)((Button)sender).BindingContext;
			await new LoginViewModel().Logar(salvo.Usuario, salvo.Senha);
		}

		private async void NovoUsuarioClicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new Login());
		}
	}
}
