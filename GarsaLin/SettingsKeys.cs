using Plugin.Settings.Abstractions;
using Plugin.Settings;
using System.Collections.Generic;

namespace GarsaLin
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class SettingsKeys
    {
        /// <summary>
        /// Read on every access rather than cached, so each property always goes to the current
        /// platform's settings store.
        /// </summary>
        private static ISettings AppSettings  => CrossSettings.Current;

        #region Setting Constants
        private const string UsuarioKey = "usuario";
        private const string SenhaKey = "senha";
        /// <summary>
        /// Keys are case-sensitive strings; renaming one orphans any value already saved under the
        /// old name.
        /// </summary>
        private const string NotificationIdKey = "NotificationId";
        private const string UuidAppKey = "UuidApp";
        private static readonly string UsuarioDefault = "";
        private static readonly string SenhaDefault = "";
        private static readonly string NotificationIdDefault = "";
        private static readonly string UuidAppDefault = "";
        #endregion

        public static string Usuario
        {
            // Returns an empty string, not null, when the value has never been saved.
            get => AppSettings.GetValueOrDefault(UsuarioKey, UsuarioDefault);
            // Saves immediately; a value stays stored until it is overwritten.
            set => AppSettings.AddOrUpdateValue(UsuarioKey, value);
        }

        public static string Senha
        {
            get => AppSettings.GetValueOrDefault(SenhaKey, SenhaDefault);
            set => AppSettings.AddOrUpdateValue(SenhaKey, value);
        }

        public static string NotificationId
        {
            get => AppSettings.GetValueOrDefault(NotificationIdKey, NotificationIdDefault);
            set => AppSettings.AddOrUpdateValue(NotificationIdKey, value);
        }

        public static string UuidApp
        {
            get => AppSettings.GetValueOrDefault(UuidAppKey, UuidAppDefault);
            set => AppSettings.AddOrUpdateValue(UuidAppKey, value);
        }
    }

}
