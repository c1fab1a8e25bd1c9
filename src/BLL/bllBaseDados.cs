using Microsoft.Data.Sqlite;
using System.Configuration;
using System.IO;

namespace BLL
{
    /// <summary>
    /// Opens the program's SQLite database, named by the connection string "Transportes", and
    /// creates its tables where they are missing.
    /// </summary>
    public static class bllBaseDados
    {
        public static SqliteConnection Abrir()
        {
            var conexao = new SqliteConnection(ConfigurationManager.ConnectionStrings["Transportes"].ConnectionString);
            conexao.Open();
            using (var esquema = typeof(bllBaseDados).Assembly.GetManifestResourceStream("BLL.schema.sql"))
            using (var leitor = new StreamReader(esquema))
            using (var comando = conexao.CreateCommand())
            {
                comando.CommandText = leitor.ReadToEnd();
                comando.ExecuteNonQuery();
            }
            return conexao;
        }

        /// <summary>
        /// The first column of the first row that the query finds with $valor; null where there is
        /// no row, DBNull where the column is empty.
        /// </summary>
        public static object Escalar(string sql, object valor)
        {
            using (var conexao = Abrir())
            using (var comando = conexao.CreateCommand())
            {
                comando.CommandText = sql;
                comando.Parameters.AddWithValue("$valor", valor);
                return comando.ExecuteScalar();
            }
        }
    }
}
