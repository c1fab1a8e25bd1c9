/*
 * Reads the internal postal codes into CodigoPostalInterno objects in stored order, through a
 * fresh connection from bllBaseDados.Abrir, leaving out every row whose route is ES.
 */
using Classes;
using System.Collections.Generic;

namespace BLL
{
    public static class bllCodigos_Postais
    {
        /// <summary>
        /// The internal postal codes, in the order they were stored, less those of route "ES".
        /// </summary>
        public static List<CodigoPostalInterno> ListaInternosSemRotaES()
        {
            var lista = new List<CodigoPostalInterno>();
            using (var conexao = bllBaseDados.Abrir())
            using (var comando = conexao.CreateCommand())
            {
                // The IS NULL test is needed because NULL <> 'ES' is not true in SQL, so rows
                // without a route would otherwise be dropped; ordering by rowid gives insertion
                // order.
                comando.CommandText = "SELECT CodigoPostal, Filial, Exclusao FROM CodigosPostaisInternos " +
                    "WHERE Rota IS NULL OR Rota <> $rota ORDER BY rowid";
                comando.Parameters.AddWithValue("$rota", "ES");
                using (var leitor = comando.ExecuteReader())
                {
                    while (leitor.Read())
                    {
                        // Filial stays null where the column is NULL, as in exclusion rows that
                        // name no branch.
                        lista.Add(new CodigoPostalInterno
                        {
                            CodigoPostal = leitor.GetString(0),
                            Filial = leitor.IsDBNull(1) ? null : leitor.GetString(1),
                            Exclusao = leitor.GetBoolean(2)
                        });
                    }
                }
            }
            return lista;
        }
    }
}
