namespace GarsaLin.Resources
{
	public static class StringResource
	{
		/// Endereço do servidor; termina com barra
		public static string Host { get; set; } = GlobalSettings.WebServerUrl;
	}
}
