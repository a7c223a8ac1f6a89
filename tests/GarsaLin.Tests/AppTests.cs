/*
 * End-to-end tests drive the app through the text host against an in-process school server,
 * started once on a free local port. HOME points at a fresh temporary folder; on Unix the personal
 * folder, and with it the database and settings file, resolves there. Helpers find on-screen items
 * by their printed text or placeholder, act on them, and poll with Until because logins finish
 * asynchronously. The tests share static state (the database connection, settings, Browser.Opened
 * and Platform.Alerts), so parallel runs are disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarsaLin;
using GarsaLin.Helpers;
using GarsaLin.Models;
using GarsaLin.Persistence;
using GarsaLin.Resources;
using GarsaLin.View;
using Host;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests
{
	private static readonly string Server;

	static AppTests()
	{
		var home = Directory.CreateTempSubdirectory().FullName;
		// This must run before anything reads the personal folder, since DatabaseHelper keeps the
		// first connection it opens.
		Environment.SetEnvironmentVariable("HOME", home);
		File.WriteAllText(home + "/usuarios.txt", "aluno;1234");
		var server = SchoolServer.Create(new[] { "--urls", "http://127.0.0.1:0", "--usuarios", home + "/usuarios.txt" });
		server.StartAsync().Wait();
		// Urls reports the port actually bound; the trailing slash is needed because routes are
		// appended directly to Host.
		Server = server.Urls.First() + "/";
		Platform.Init();
	}

	/// <summary>
	/// Each call builds a new App, which becomes Application.Current.
	/// </summary>
	private static App Open(string host = null)
	{
		StringResource.Host = host ?? Server;
		return Platform.Open();
	}

	/// <summary>
	/// Matches the printed form, so buttons are named with parentheses, as in Tap("(Entrar)");
	/// First throws when no visible item matches.
	/// </summary>
	private static void Tap(string text) => Platform.Act(Platform.Items().First(v => Platform.Text(v) == text), null);

	private static void Type(string placeholder, string text) => Platform.Items().OfType<Entry>().First(e => e.Placeholder == placeholder).Text = text;

	/// <summary>
	/// Polls up to 100 times at 50 ms each, about five seconds, then asserts once more so that a
	/// timeout fails the test.
	/// </summary>
	private static async Task Until(Func<bool> condition)
	{
		for (int i = 0; i < 100 && !condition(); i++)
			await Task.Delay(50);
		Assert.True(condition());
	}

	private static async Task<App> OpenSavedUser()
	{
		// The first Open lets the app create the table. The second Open rebuilds the selection
		// page, whose list is read at construction, so it shows the saved user.
		Open();
		UsuarioLoginRepository.Salvar(new UsuarioLoginModel { Usuario = "aluno", Senha = "1234" });
		var app = Open();
		Tap("(aluno)");
		await Until(() => app.MainPage is MasterPageView);
		return app;
	}

	[Fact]
	public void StartCreatesTableShowsSelectionAndKeepsUuid()
	{
		// Clearing both checks that opening the app recreates the table and that start fills in a
		// new UUID.
		DatabaseHelper.GetConnection().DropTable<UsuarioLoginModel>();
		SettingsKeys.UuidApp = "";
		var app = Open();
		Assert.NotEmpty(DatabaseHelper.GetConnection().GetTableInfo(nameof(UsuarioLoginModel)));
		Assert.IsType<SelecionarUsuario>(app.MainPage);
		app.SendStart();
		var uuid = SettingsKeys.UuidApp;
		Assert.True(Guid.TryParse(uuid, out _));
		// A second start must keep the UUID rather than make a new one.
		app.SendStart();
		Assert.Equal(uuid, SettingsKeys.UuidApp);
	}

	[Theory]
	[InlineData("https://dev.x/", "Você está em modo de desenvolvimento!", "https://dev.")]
	[InlineData("https://www.x/", "", "https://www.")]
	public async Task LoginShowsDevNoticeRecoveryAddressAndLogo(string host, string notice, string recovery)
	{
		Open(host);
		Tap("(Entrar com outro usuário)");
		Assert.Equal(notice, Platform.Top.FindByName<Label>("verificadorModoDev").Text);
		Tap("Esqueceu sua senha?");
		Assert.StartsWith(recovery, Browser.Opened.Last());
		var logo = (StreamImageSource)Platform.Items().OfType<Image>().Single().Source;
		Assert.True((await logo.Stream(CancellationToken.None)).Length > 0);
	}

	[Theory]
	[InlineData("http://x/a.xlsx", "https://view.officeapps.live.com/op/view.aspx?src=http%3A%2F%2Fx%2Fa.xlsx")]
	[InlineData("http://x/a?b&c", "https://docs.google.com/a/vendor.example/viewer?url=http%3A%2F%2Fx%2Fa%3Fb%26c")]
	[InlineData("http://x/a.pdf", null)]
	public void PdfViewerPicksViewer(string url, string source)
	{
		var viewer = new PdfViewer(url);
		Assert.Equal(source, (viewer.FindByName<WebView>("PdfwebView").Source as UrlWebViewSource)?.Url);
		// The browser gets the address itself only when no viewer page is chosen, as in the pdf
		// row.
		Assert.Equal(source == null, Browser.Opened.LastOrDefault() == url);
	}

	[Fact]
	public async Task LoginCancelsRejectsWrongPasswordThenReachesMasterAndSaves()
	{
		var app = Open();
		DatabaseHelper.GetConnection().DeleteAll<UsuarioLoginModel>();
		Tap("(Entrar com outro usuário)");
		Tap("(Cancelar)");
		// Cancel closes the modal login, so the main page is on top again.
		Assert.Same(app.MainPage, Platform.Top);
		Tap("(Entrar com outro usuário)");
		Type("Usuário/RM", "aluno");
		Type("Senha", "errada");
		Tap("(Entrar)");
		await Until(() => Platform.Alerts.Contains("Login: Usuário ou senha inválidos"));
		Assert.IsType<Login>(Platform.Top);
		// Waits for the Entrar button to be visible again before typing the right password.
		await Until(() => Platform.Items().Any(v => Platform.Text(v) == "(Entrar)"));
		Type("Senha", "1234");
		Tap("(Entrar)");
		await Until(() => app.MainPage is MasterPageView);
		Assert.Equal("Usuário: aluno", Platform.Text(Platform.Items().Single()));
		// Single also proves that no other saved logins exist, since the table was emptied at the
		// start.
		Assert.Equal("1234", UsuarioLoginRepository.Listar().Single().Senha);
	}

	[Fact]
	public async Task SavedUserIsListedAndReachesMaster()
	{
		await OpenSavedUser();
		Assert.Equal("aluno", SettingsKeys.Usuario);
	}

	[Fact]
	public async Task ResumeKeepsValidSessionAndLeavesUnknownOne()
	{
		var app = await OpenSavedUser();
		var client = DependencyService.Get<HttpClientHelper>();
		app.SendResume();
		// Right after resume a page sits above the main page; the test then waits for it to close.
		Assert.NotSame(app.MainPage, Platform.Top);
		await Until(() => app.MainPage == Platform.Top);
		Assert.IsType<MasterPageView>(app.MainPage);
		// With an unknown session, resume sends the app back to user selection and clears Session.
		client.Session = "desconhecida";
		app.SendResume();
		await Until(() => app.MainPage is SelecionarUsuario && client.Session == "");
	}
}
