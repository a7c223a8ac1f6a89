/*
 * A saved login row whose key is the user name, so each user has one row.
 */
using SQLite;

namespace GarsaLin.Models
{
	public class UsuarioLoginModel
	{
		[PrimaryKey]
		public string Usuario { get; set; }
		public string Senha { get; set; }
	}
}
