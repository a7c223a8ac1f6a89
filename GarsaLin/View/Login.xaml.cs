/*
 * Code-behind for a login page: it builds the XAML, shows a development-mode notice when the
 * configured host contains "dev", and binds a LoginViewModel. A tap handler opens the
 * password-recovery page for the same environment in the system browser.
 */
using System;
using GarsaLin.Persistence;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarsaLin.ViewModel;
using GarsaLin.Resources;
using Xamarin.Essentials;

namespace GarsaLin.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login()
        {
            // Must run before verificadorModoDev is touched, since named elements are assigned
            // here.
            InitializeComponent();

            if (StringResource.Host.Contains("dev"))
            {
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }

            BindingContext = new LoginViewModel();//通过 DataBinding 绑定 ViewModel
        }

        private async void EsqueciMinhaSenhaTapped(object sender, EventArgs e)
        {
            // Uses the same substring test as the constructor, so the recovery page matches the
            // environment shown on screen.
            if (StringResource.Host.Contains("dev"))
                await Browser.OpenAsync("https://dev.school-portal.example/portal/#!/recuperarSenha", BrowserLaunchMode.SystemPreferred);
            else
                await Browser.OpenAsync("https://www.school-portal.example/portal/#!/recuperarSenha", BrowserLaunchMode.SystemPreferred);
        }
    }
}
