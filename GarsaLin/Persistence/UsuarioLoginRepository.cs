/*
 * Reads and writes saved logins on the shared SQLite connection; saving an existing user name
 * overwrites that row, because the name is the primary key.
 */
using System.Collections.Generic;
using GarsaLin.Helpers;
using GarsaLin.Models;

namespace GarsaLin.Persistence
{
	/// Logins salvos no aparelho
	public static class UsuarioLoginRepository
	{
		public static List<UsuarioLoginModel> Listar()
		{
			return DatabaseHelper.GetConnection().Table<UsuarioLoginModel>().ToList();
		}

		public static void Salvar(UsuarioLoginModel usuario)
		{
			DatabaseHelper.GetConnection().InsertOrReplace(usuario);
		}
	}
}
