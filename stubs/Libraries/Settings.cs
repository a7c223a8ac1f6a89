// Stand-in for Xam.Plugins.Settings (not served): the two members that SettingsKeys calls, kept as
// key=value lines in settings.txt in the personal folder, so values last across runs.
using System;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
	public interface ISettings
	{
		string GetValueOrDefault(string key, string defaultValue);
		bool AddOrUpdateValue(string key, string value);
	}
}

namespace Plugin.Settings
{
	public class CrossSettings : ISettings
	{
		public static ISettings Current { get; } = new CrossSettings();

		private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "settings.txt");

		private static string[] Lines => File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0];

		public string GetValueOrDefault(string key, string defaultValue) =>
			Lines.Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).DefaultIfEmpty(defaultValue).First();

		public bool AddOrUpdateValue(string key, string value)
		{
			File.WriteAllLines(FilePath, Lines.Where(l => !l.StartsWith(key + "=")).Append(key + "=" + value));
			return true;
		}
	}
}
