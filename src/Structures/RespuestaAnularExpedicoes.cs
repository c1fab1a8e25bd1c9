/*
 * Reply shapes nested in RespuestaAnularExpedicoes, in which the root wraps one object holding
 * resultado and mensaje strings.
 */
namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class RespuestaAnularExpedicoes
    {

        public class RespuestaAnularWebExpediciones
        {
            public string resultado { get; set; }
            public string mensaje { get; set; }
        }
        public class RootRespuestaAnularExpedicoes
        {
            public RespuestaAnularWebExpediciones respuestaAnularWebExpediciones { get; set; }
        }
    }
}
