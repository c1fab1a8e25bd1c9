/*
 * A request entry nested as AnularEnvio.WebExpediciones, pairing numeroWebExpedicion with
 * clienteOrigen.
 */
namespace Integration.Fornecedores.Dalrabex.Structures
{

    public class AnularEnvio
    {
        public class WebExpediciones
        {
            public string numeroWebExpedicion { get; set; }
            public string clienteOrigen { get; set; }
        }

    }
}
