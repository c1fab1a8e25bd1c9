// Part of the stand-in for the courier's service: a shipment it was told to book.
using Newtonsoft.Json.Linq;

namespace Dalrabex.Stub
{
    public class EnvioStub
    {
        public string NumeroExpedicion { get; set; }
        public long NumeroWeb { get; set; }
        /// <summary>
        /// The shipment as it was received (DOCUMENTAR_ENVIO).
        /// </summary>
        public JObject Dados { get; set; }
        public string Estado { get; set; }
        public JArray Eventos { get; set; } = new JArray();
        public JObject Incidencia { get; set; }
    }
}
