// The library's example: books the waybill of a JSON file with the courier, tracks it, cancels it
// and tracks it again.
using BLL;
using Classes;
using Integration.Fornecedores.Dalrabex;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Dalrabex.Exemplo
{
    /// <summary>
    /// Returns 0 when the whole cycle runs and 1 after printing the message of any exception,
    /// whether it comes from SQL, the files, JSON or the service.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                // Opening the database first creates any missing tables, so example/dados.sql can
                // fill them before anything reads the database.
                using (var conexao = bllBaseDados.Abrir())
                using (var comando = conexao.CreateCommand())
                {
                    comando.CommandText = File.ReadAllText("example/dados.sql");
                    comando.ExecuteNonQuery();
                }

                // The first argument, when one is given, names the waybill file; otherwise
                // example/carta.json is read relative to the working directory.
                var carta = JsonConvert.DeserializeObject<clsCartas_Porte>(File.ReadAllText(args.Length > 0 ? args[0] : "example/carta.json"));

                // The callback prints whatever Inserir has stored in Num_Carta_Porte_Ext by the
                // time it runs.
                DocumentarEnvios.Inserir(carta, () =>
                    Console.WriteLine("Carta de porte " + carta.CartaPorte + " documentada; envio Dalrabex " + carta.Num_Carta_Porte_Ext));
                ImprimirEstados(carta);

                // Cancellation goes by the courier shipment number held in the waybill; tracking
                // again afterwards shows the status that cancellation leaves.
                RequestAnularEnvio.Anular(carta);
                Console.WriteLine("Envio " + carta.Num_Carta_Porte_Ext + " anulado");
                ImprimirEstados(carta);
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro: " + ex.Message);
                return 1;
            }
        }

        private static void ImprimirEstados(clsCartas_Porte carta)
        {
            var estados = new List<Carta_Porte_Estado>();
            // Tracking fills the list it is given instead of returning one, and only this waybill
            // is asked for.
            RequestTracking.Tracking(new List<string> { carta.CartaPorte }, estados);
            foreach (var estado in estados)
                Console.WriteLine("  " + estado.Carta_Porte + "  " + estado.Data.ToString("yyyy-MM-dd HH:mm:ss") + "  " + estado.Estado + "  " + estado.Observacoes + "  " + estado.Plataforma);
        }
    }
}
