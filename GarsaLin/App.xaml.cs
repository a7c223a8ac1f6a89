using System;
using GarsaLin.Constants;
using GarsaLin.Helpers;
using GarsaLin.Models;
using GarsaLin.View;
using SQLite;
using Xamarin.Forms;
using XFComponents.Ext;

namespace GarsaLin
{
	public partial class App : Application
	{
		private readonly HttpClientHelper _httpClientHelper;
		private readonly PopupManager _popupManager;

		public App ()
		{
			InitializeComponent ();

			// Runs before the first page is built so the saved-login table exists; CreateTable
			// leaves an existing table in place.
			StartDatabases ();

			MainPage = new SelecionarUsuario();
			
			_httpClientHelper = DependencyService.Get<HttpClientHelper> ();
			_popupManager = DependencyService.Get<PopupManager>();
		}

		private void StartDatabases()
		{
			DatabaseHelper.GetConnection().CreateTable<UsuarioLoginModel>();
		}

		protected override void OnStart ()
		{
			/// Gera IUUD caso não exista no App
			if (SettingsKeys.UuidApp == "")
			{
				SettingsKeys.UuidApp = Guid.NewGuid().ToString();
			}
		}

		protected override async void OnResume ()
		{
			/// Caso o aplicativo esteja na página inicial (MasterPageView) é necessário fazer a verificação da sessão e
			/// caso esteja invalida encaminhar para a página de login
			if(MainPage.GetType() == typeof(MasterPageView))
			{
				await _popupManager.LoadingPopup ("Carregando...");
				await CheckLogin();
				_popupManager.ClosePopup ();
			} 
		}

		private async System.Threading.Tasks.Task CheckLogin()
		{
			int result = await 	_httpClientHelper.ValidarSession();
			// Zero means the session is invalid; the user returns to selection and the stored
			// session is cleared.
			if(result.Equals(0))
			{
				MainPage = new SelecionarUsuario();
				_httpClientHelper.Session = "";
			}
		}
	}
}
