using Classes;
using Integration.Fornecedores.Dalrabex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;
using static Dalrabex.Tests.AmbienteTestes;

namespace Dalrabex.Tests
{
    /// <summary>
    /// The rules and error paths that the four jobs rest on.
    /// </summary>
    public class RegrasTestes
    {
        private readonly AmbienteTestes ambiente;

        public RegrasTestes(AmbienteTestes ambiente)
        {
            this.ambiente = ambiente;
            ambiente.Preparar();
        }

        [Fact]
        public void Inserir_TiraOCentroDoRemetenteDosCodigosPostaisInternos()
        {
            string Centro(params object[][] internos)
            {
                ambiente.Preparar(internos);
                DocumentarEnvios.Inserir(Carta("sede-401"), () => { });
                return (string)ambiente.Recebido("401").Dados["CENTRO_REMITENTE"];
            }

            // The sender's code is 4470-123; these cases vary what is stored for 4470 and for
            // 4470-123, and the first sets 4470 alone for ave.
            Assert.Equal("04", Centro(new object[] { "4470", "ave", false, null }));
            // When both forms are stored for different branches, the expected centre (03) differs
            // from the one for 4470 alone (04).
            Assert.Equal("03", Centro(new object[] { "4470", "avo", false, null }, new object[] { "4470-123", "ave", false, null }));
            // An exclusion row on either form gives 02, whichever form carries the branch.
            Assert.Equal("02", Centro(new object[] { "4470", "ave", false, null }, new object[] { "4470-123", null, true, null }));
            Assert.Equal("02", Centro(new object[] { "4470-123", "ave", false, null }, new object[] { "4470", null, true, null }));
            // The ES-route row is skipped, as ListaInternosSemRotaES leaves it out, so only gai's
            // PT row counts.
            Assert.Equal("05", Centro(new object[] { "4470", "ave", false, "ES" }, new object[] { "4470-123", "gai", false, "PT" }));
            // A code that matches neither form, 4000, gives the same 02 as an exclusion.
            Assert.Equal("02", Centro(new object[] { "4000", "ave", false, null }));
        }

        [Fact]
        public void Inserir_Rejeitado_LancaAMensagem_SemNumeroNemAcao()
        {
            var carta = Carta("sede-501");
            carta.Total_Pacotes = 0;
            bool correu = false;

            var erro = Assert.Throws<Exception>(() => DocumentarEnvios.Inserir(carta, () => correu = true));

            // TrimEnd allows for trailing whitespace after the service message.
            Assert.Equal("ERROR 103 - NUMERO_BULTOS debe ser al menos 1", erro.Message.TrimEnd());
            Assert.Null(carta.Num_Carta_Porte_Ext);
            Assert.False(correu);
        }

        [Fact]
        public void InserirZona_Recusada_LancaOErro_ENaoGuarda()
        {
            var carta = Carta("sede-601");
            carta.CodigoPostalDestinatario = "9999-999";
            carta.PaisDestinatario = "PT";

            var erro = Assert.Throws<Exception>(() => RequestConsultarZona.InserirZonaDalrabexDestinatario(carta));

            Assert.Equal("202 - Codigo postal sin delegacion: PT 9999999", erro.Message.Trim());
            Assert.Empty(ambiente.Zonas("9999-999"));
        }

        [Fact]
        public void Tracking_PassaPorCimaDeUmaCartaDesconhecida()
        {
            DocumentarEnvios.Inserir(Carta("sede-701"), () => { });
            var estados = new List<Carta_Porte_Estado>();

            // An unknown waybill listed first must not stop the lookup of the next one; only 701
            // comes back, under its number without the sede- part.
            RequestTracking.Tracking(new List<string> { "sede-799999", "sede-701" }, estados);

            Assert.Equal("701", estados.Single().Carta_Porte);
        }

        [Fact]
        public void Anular_DesconhecidoOuJaAnulado_LancaAMensagemDoServico()
        {
            var desconhecido = Carta("sede-801");
            desconhecido.Num_Carta_Porte_Ext = "1";
            Assert.Equal("Envio 1 no encontrado", Assert.Throws<Exception>(() => RequestAnularEnvio.Anular(desconhecido)).Message);

            var carta = Carta("sede-802");
            DocumentarEnvios.Inserir(carta, () => { });
            RequestAnularEnvio.Anular(carta);
            Assert.Equal("Envio " + carta.Num_Carta_Porte_Ext + " ya anulado", Assert.Throws<Exception>(() => RequestAnularEnvio.Anular(carta)).Message);
        }

        [Fact]
        public void CartaNula_DaATabelaVazia_ENaoChamaNada()
        {
            // The count is taken first because the server's shipment list is shared by every test.
            int recebidos = ambiente.Servidor.Envios.Count;
            bool correu = false;

            var tabela = DocumentarEnvios.Inserir(null, () => correu = true);

            // Even for a null waybill the result is a table with these three columns and no rows;
            // the two zone calls must likewise give empty tables.
            Assert.Equal(new[] { "ID", "CartaPorte", "Etiqueta" }, tabela.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Empty(tabela.Rows);
            Assert.False(correu);
            Assert.Equal(recebidos, ambiente.Servidor.Envios.Count);
            Assert.Empty(RequestConsultarZona.InserirZonaDalrabexDestinatario(null).Rows);
            Assert.Empty(RequestConsultarZona.InserirZonaDalrabexRemetente(null).Rows);
        }
    }
}
