/*
 * Saves one courier zone per call into the SQLite table ZonasDalrabex, through its own connection
 * from bllBaseDados.Abrir.
 */
using Classes;

namespace BLL
{
    public static class bllZonasDalrabex
    {
        /// <summary>
        /// Stores the zone of a postal code and country, replacing the one stored before.
        /// </summary>
        public static void Inserir(ZonasDalrabex zona)
        {
            // Each call opens its own connection, which also reruns the schema script, and
            // disposes of it after this one statement.
            using (var conexao = bllBaseDados.Abrir())
            using (var comando = conexao.CreateCommand())
            {
                // INSERT OR REPLACE deletes any stored row that conflicts on a unique or primary
                // key before inserting, so a second zone for the same key replaces the first
                // rather than failing; the schema decides which columns form that key.
                comando.CommandText = "INSERT OR REPLACE INTO ZonasDalrabex (CodigoPostal, Pais, CodigoDelegacao, " +
                    "CodigoPostalDelegacao, CodigoZona, NomeDelegacao, CidadeDelegacao, ZonaReparto) VALUES " +
                    "($codigoPostal, $pais, $codigoDelegacao, $codigoPostalDelegacao, $codigoZona, $nomeDelegacao, $cidadeDelegacao, $zonaReparto)";
                // Every property is sent as-is under the parameter named after its column, in the
                // same order as the column list above.
                comando.Parameters.AddWithValue("$codigoPostal", zona.CodigoPostal);
                comando.Parameters.AddWithValue("$pais", zona.Pais);
                comando.Parameters.AddWithValue("$codigoDelegacao", zona.CodigoDelegacao);
                comando.Parameters.AddWithValue("$codigoPostalDelegacao", zona.CodigoPostalDelegacao);
                comando.Parameters.AddWithValue("$codigoZona", zona.CodigoZona);
                comando.Parameters.AddWithValue("$nomeDelegacao", zona.NomeDelegacao);
                comando.Parameters.AddWithValue("$cidadeDelegacao", zona.CidadeDelegacao);
                comando.Parameters.AddWithValue("$zonaReparto", zona.ZonaReparto);
                comando.ExecuteNonQuery();
            }
        }
    }
}
