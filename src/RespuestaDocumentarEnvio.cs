/*
 * These are the reply shapes for the URL_Envios call. Inserir deserializes a list of
 * RootRespuestaDocumentarEnvio and reads resultado, numero_envio, codigo_error and mensaje from
 * its first element.
 */
using Classes;
using Integration;
using Newtonsoft.Json;
using System.Net.Http;
using RestSharp;
using RestSharp.Authenticators;
using BLL;

namespace Integration.Fornecedores.Dalrabex
{
    public class RespuestaDocuemtarEnvio
    {
        public string resultado { get; set; }
        public int codigo_admision { get; set; }
        public int codigo_error { get; set; }
        public string numero_envio { get; set; }
        public string mensaje { get; set; }
        public string etiqueta { get; set; }

    }

    public class RootRespuestaDocumentarEnvio { 

        public RespuestaDocuemtarEnvio respuestaDocuemtarEnvio { get; set; }
    }
}
