/*
 * Backs the login form. Logar posts the credentials through the shared HTTP helper and sets
 * IsLogando, with its inverse IsHiddenInputs, while the request runs. On rejection it shows an
 * alert; on success it stores the credentials in settings and in the local database, then replaces
 * the main page with the master page.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using GarsaLin.Helpers;
using GarsaLin.Models;
using GarsaLin.Persistence;
using GarsaLin.View;
using Xamarin.Forms;

namespace GarsaLin.ViewModel
{
	public class LoginViewModel : INotifyPropertyChanged
	{
		private readonly HttpClientHelper _httpClientHelper = DependencyService.Get<HttpClientHelper>();
		private string _usuario, _senha;
		private bool _isLogando;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A new Command is built on every read, and it logs in with whatever Usuario and Senha
		/// hold when it runs.
		/// </summary>
		public ICommand CmdLogar => new Command(async () => await Logar(Usuario, Senha));
		public ICommand CmdFechar => new Command(async () => await Application.Current.MainPage.Navigation.PopModalAsync());

		public string Usuario { get => _usuario; set { _usuario = value; Changed(); } }
		public string Senha { get => _senha; set { _senha = value; Changed(); } }
		/// <summary>
		/// IsHiddenInputs is computed from IsLogando, so its change is raised here too.
		/// </summary>
		public bool IsLogando { get => _isLogando; set { _isLogando = value; Changed(); Changed(nameof(IsHiddenInputs)); } }
		public bool IsHiddenInputs => !IsLogando;

		public async Task Logar(string usuario, string senha)
		{
			IsLogando = true;
			bool logado = await _httpClientHelper.Logar(usuario, senha);
			// Reset before the result is checked, so the flag is cleared on both the success and
			// the rejection path.
			IsLogando = false;
			if (!logado)
			{
				await Application.Current.MainPage.DisplayAlert("Login", "Usuário ou senha inválidos", "OK");
				return;
			}
			SettingsKeys.Usuario = usuario;
			SettingsKeys.Senha = senha;
			UsuarioLoginRepository.Salvar(new UsuarioLoginModel { Usuario = usuario, Senha = senha });
			Application.Current.MainPage = new MasterPageView();
		}

		private void Changed([CallerMemberName] string propriedade = null) =>
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
	}
}
