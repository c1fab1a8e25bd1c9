/*
 * Reply shapes nested in RespuestaManifesto. The root holds one object with resultado, expedicion
 * as a long, codigo_error, mensaje, recojida and manifiesto.
 */
namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class RespuestaManifesto
    {
        public class RespuestaEntregaRecogida
        {
            public string resultado { get; set; }
            public long expedicion { get; set; }
            public int codigo_error { get; set; }
            public string mensaje { get; set; }
            public string recojida { get; set; }
            public string manifiesto { get; set; }
        }
        public class RootRespuestaManifesto
        {
            public RespuestaEntregaRecogida respuestaEntregaRecogida { get; set; }
        }
    }
}
