/*
 * Tests run insertion, zone lookup, tracking and cancellation through the static request classes,
 * then check what the AmbienteTestes fixture recorded. Carta and Email come from the statically
 * imported fixture. The tests expect a carta such as "sede-101" to be stored and tracked under the
 * number after the hyphen, "101".
 */
using Classes;
using Integration.Fornecedores.Dalrabex;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Dalrabex.Tests.AmbienteTestes;

namespace Dalrabex.Tests
{
    /// <summary>
    /// One test a job, through the request classes as a caller uses them, against the stand-in.
    /// </summary>
    public class TrabalhosTestes
    {
        private readonly AmbienteTestes ambiente;

        /// <summary>
        /// xUnit builds a new instance for each test, so Preparar runs before every test.
        /// </summary>
        public TrabalhosTestes(AmbienteTestes ambiente)
        {
            this.ambiente = ambiente;
            ambiente.Preparar();
        }

        [Fact]
        public void Inserir_DocumentaACarta_EGuardaAsZonas()
        {
            var carta = Carta("sede-101");
            string numeroNaAcao = null;

            // The callback reads Num_Carta_Porte_Ext when Inserir invokes it, so the test sees the
            // number as set at that moment.
            DocumentarEnvios.Inserir(carta, () => numeroNaAcao = carta.Num_Carta_Porte_Ext);

            var recebido = ambiente.Recebido("101");
            Assert.Equal(recebido.NumeroWeb.ToString(), numeroNaAcao);
            Assert.Equal("Rua do Sol 5 2 Esq", (string)recebido.Dados["DIRECCION_REMITENTE"]);
            Assert.Equal(Email, (string)recebido.Dados["EMAIL_REMITENTE"]);
            // Single throws unless exactly one zone row exists for the postal code. This confirms
            // that Inserir also stored both zones.
            Assert.Single(ambiente.Zonas("4470-123"));
            Assert.Single(ambiente.Zonas("28021"));
        }

        [Fact]
        public void InserirZona_GuardaAZonaQueOServicoResponde()
        {
            var carta = Carta("sede-102");

            RequestConsultarZona.InserirZonaDalrabexRemetente(carta);
            RequestConsultarZona.InserirZonaDalrabexDestinatario(carta);
            // The destination lookup runs twice, yet the next assertion still expects one row for
            // 28021. A repeated lookup must not add a second row.
            RequestConsultarZona.InserirZonaDalrabexDestinatario(carta);

            Assert.Equal(new[] { "4470-123", "PT", "30", "4470001", "447", "PORTO", "Maia", "30-4470" }, ambiente.Zonas("4470-123").Single());
            Assert.Equal(new[] { "28021", "ES", "50", "28021", "280", "MADRID", "Madrid", "50-2802" }, ambiente.Zonas("28021").Single());
        }

        [Fact]
        public void Tracking_DaOsEstadosDeDuasCartas()
        {
            DocumentarEnvios.Inserir(Carta("sede-201"), () => { });
            DocumentarEnvios.Inserir(Carta("avo-202"), () => { });
            var estados = new List<Carta_Porte_Estado>();

            RequestTracking.Tracking(new List<string> { "sede-201", "avo-202" }, estados);

            // The expected states follow the order of the list of cartas passed in.
            Assert.Equal(new[] { "201 DOCUMENTADO", "202 DOCUMENTADO" }, estados.Select(e => e.Carta_Porte + " " + e.Estado));
        }

        [Fact]
        public void Anular_AnulaOEnvio_EOTrackingMostraAIncidencia()
        {
            var carta = Carta("sede-301");
            DocumentarEnvios.Inserir(carta, () => { });

            RequestAnularEnvio.Anular(carta);

            Assert.Equal("ANULADO", ambiente.Recebido("301").Estado);
            var estados = new List<Carta_Porte_Estado>();
            RequestTracking.Tracking(new List<string> { "sede-301" }, estados);
            // After cancellation, tracking returns three entries in this order. The third entry's
            // Observacoes is checked only by its suffix.
            Assert.Equal(new[] { "DOCUMENTADO", "ANULADO", "ANULACION" }, estados.Select(e => e.Estado));
            Assert.EndsWith("900100", estados[2].Observacoes);
        }
    }
}
