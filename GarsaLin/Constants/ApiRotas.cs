namespace GarsaLin.Constants
{
	/// Rotas do servidor da escola, relativas a StringResource.Host
	public static class ApiRotas
	{
		public const string Login = "login";
		public const string ValidarSession = "validarSession";
	}
}
