// Stand-in for Xamarin.Essentials' Browser (its netstandard build throws off-device): the device's
// browser is the host, so it prints each address and keeps it in Opened.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public enum BrowserLaunchMode { SystemPreferred, External }

	public static class Browser
	{
		public static List<string> Opened { get; } = new List<string>();

		public static Task OpenAsync(string uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred)
		{
			Console.WriteLine("Navegador: " + uri);
			Opened.Add(uri);
			return Task.CompletedTask;
		}
	}
}
