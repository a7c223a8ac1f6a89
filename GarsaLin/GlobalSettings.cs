/*
 * Holds fixed values for the server address, app and database names, plus the constants cliente
 * and versao, and a store link picked by runtime platform.
 */
using System;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;

namespace GarsaLin
{
    /// <summary>
    /// Global application settings and constants.
    /// </summary>
    public static class GlobalSettings
    {
        public const string WebServerUrl = "https://www.app-cloud.example/school/";
        public const string cliente = "2";
        public const int versao = 3;
        public const string AppName = "Telnolin";
        public const string DbName = "telnolin";

        /// <summary>
        /// Set once at type initialization; every platform other than Android gets the App Store
        /// link.
        /// </summary>
        public static Uri StoreLink = Device.RuntimePlatform == "Android" ? new Uri(@"https://play.google.com/store/apps/details?id=com.example.schoolapp") : new Uri(@"https://apps.apple.com/br/app/school-app/id0000000000");

    }

}
