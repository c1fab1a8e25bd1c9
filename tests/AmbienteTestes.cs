using BLL;
using Classes;
using Dalrabex.Stub;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: AssemblyFixture(typeof(Dalrabex.Tests.AmbienteTestes))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dalrabex.Tests
{
    /// <summary>
    /// The stand-in started in-process on the port of the tests' App.config, and the test database.
    /// </summary>
    public class AmbienteTestes : IDisposable
    {
        public const string Email = "notificacoes@transportes.example";

        /// <summary>
        /// The prefix must end in a slash, as HttpListener requires, and its port must be the one
        /// the tests' configuration sends the courier calls to.
        /// </summary>
        public ServidorDalrabex Servidor { get; } = new ServidorDalrabex("http://127.0.0.1:8091/");

        public AmbienteTestes()
        {
            Servidor.Iniciar();
        }

        public void Dispose()
        {
            Servidor.Parar();
        }

        /// <summary>
        /// Empties the database and stores the email, users 1 to 4 (sede, avo, ave, gai) and these
        /// internal postal codes (CodigoPostal, Filial, Exclusao, Rota).
        /// </summary>
        public void Preparar(params object[][] internos)
        {
            using (var conexao = bllBaseDados.Abrir())
            {
                Executar(conexao, "DELETE FROM Configuracao; DELETE FROM Utilizadores; DELETE FROM CodigosPostaisInternos; DELETE FROM ZonasDalrabex");
                Executar(conexao, "INSERT INTO Configuracao (Chave, Valor) VALUES ($0, $1)", "EmailsNotificacaoDalrabex", Email);
                string[] filiais = { "sede", "avo", "ave", "gai" };
                // Ids are 1-based, giving 1 sede, 2 avo, 3 ave and 4 gai; Carta uses client 1.
                for (int i = 0; i < filiais.Length; i++)
                    Executar(conexao, "INSERT INTO Utilizadores (Id, Filial) VALUES ($0, $1)", i + 1, filiais[i]);
                // Each row gives CodigoPostal, Filial, Exclusao and Rota in column order, and a
                // null entry is stored as SQL NULL through Executar.
                foreach (var linha in internos)
                    Executar(conexao, "INSERT INTO CodigosPostaisInternos (CodigoPostal, Filial, Exclusao, Rota) VALUES ($0, $1, $2, $3)", linha);
            }
        }

        /// <summary>
        /// The stored zone rows of a postal code, each as its eight columns.
        /// </summary>
        public List<string[]> Zonas(string codigoPostal)
        {
            var linhas = new List<string[]>();
            using (var conexao = bllBaseDados.Abrir())
            using (var comando = conexao.CreateCommand())
            {
                comando.CommandText = "SELECT * FROM ZonasDalrabex WHERE CodigoPostal = $0";
                comando.Parameters.AddWithValue("$0", codigoPostal);
                using (var leitor = comando.ExecuteReader())
                    while (leitor.Read())
                        linhas.Add(Enumerable.Range(0, 8).Select(leitor.GetString).ToArray());
            }
            return linhas;
        }

        public EnvioStub Recebido(string numeroExpedicion)
        {
            // Envios is a copy taken under the server's lock; Last throws
            // InvalidOperationException when no shipment with that number was received.
            return Servidor.Envios.Last(e => e.NumeroExpedicion == numeroExpedicion);
        }

        public static clsCartas_Porte Carta(string cartaPorte)
        {
            return new clsCartas_Porte
            {
                CartaPorte = cartaPorte,
                Cliente = 1,
                NomeRemetente = "Transportes Teste",
                Morada1Remetente = "Rua do Sol 5",
                Morada2Remetente = "2 Esq",
                CodigoPostalRemetente = "4470-123",
                CidadeRemetente = "Maia",
                PaisRemetente = "PT",
                NomeDestinatario = "Livraria Central",
                Morada1Destinatario = "Avenida da Liberdade 100",
                Morada2Destinatario = "Loja B",
                CodigoPostalDestinatario = "28021",
                CidadeDestinatario = "Madrid",
                PaisDestinatario = "ES",
                Servico_Ext = "24H",
                Tipo_Pacote = "CAIXA",
                Total_Pacotes = 2,
                Total_Kgs = 10,
                Pacotes = new List<clsCP_Pacotes> { new clsCP_Pacotes { Peso = 6 }, new clsCP_Pacotes { Peso = 4 } }
            };
        }

        private static void Executar(SqliteConnection conexao, string sql, params object[] valores)
        {
            using (var comando = conexao.CreateCommand())
            {
                comando.CommandText = sql;
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("$" + i, valores[i] ?? DBNull.Value);
                comando.ExecuteNonQuery();
            }
        }
    }
}
