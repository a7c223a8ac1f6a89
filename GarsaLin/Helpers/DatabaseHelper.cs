/*
 * Opens one SQLite connection to a .db3 file in the personal folder on first call, then returns
 * that same connection.
 */
using System;
using System.IO;
using SQLite;

namespace GarsaLin.Helpers
{
	public static class DatabaseHelper
	{
		private static SQLiteConnection _connection;

		public static SQLiteConnection GetConnection()
		{
			return _connection ?? (_connection = new SQLiteConnection(Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.Personal), GlobalSettings.DbName + ".db3")));
		}
	}
}
