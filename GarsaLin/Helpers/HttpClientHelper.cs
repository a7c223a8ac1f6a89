/*
 * Posts form-encoded fields to routes appended to StringResource.Host, and keeps the body of a
 * successful login as Session, which the session check sends back. It is registered with
 * DependencyService, so callers that get it through DependencyService.Get share one instance and
 * its Session.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GarsaLin.Constants;
using GarsaLin.Resources;
using Xamarin.Forms;

[assembly: Dependency(typeof(GarsaLin.Helpers.HttpClientHelper))]
namespace GarsaLin.Helpers
{
	public class HttpClientHelper
	{
		private readonly HttpClient _client = new HttpClient();

		public string Session { get; set; } = "";

		public async Task<bool> Logar(string usuario, string senha)
		{
			var resposta = await Post(ApiRotas.Login, new Dictionary<string, string> { ["usuario"] = usuario, ["senha"] = senha });
			// A rejected login leaves Session as it was.
			if (resposta.IsSuccessStatusCode)
				Session = await resposta.Content.ReadAsStringAsync();
			return resposta.IsSuccessStatusCode;
		}

		public async Task<int> ValidarSession()
		{
			var resposta = await Post(ApiRotas.ValidarSession, new Dictionary<string, string> { ["session"] = Session });
			return int.Parse(await resposta.Content.ReadAsStringAsync());
		}

		private Task<HttpResponseMessage> Post(string rota, Dictionary<string, string> campos) =>
			_client.PostAsync(StringResource.Host + rota, new FormUrlEncodedContent(campos));
	}
}
