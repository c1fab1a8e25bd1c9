/*
 * Cancels a shipment with the carrier's web service. The consignment note's external number and
 * the configured client code are serialized to JSON and posted with basic authentication. Only the
 * first entry of the returned list is checked, and the call throws when that entry reports an
 * error.
 */
using Integration.Fornecedores.Dalrabex.Structures;
using static Integration.Fornecedores.Dalrabex.Structures.AnularEnvio;
using static Integration.Fornecedores.Dalrabex.Structures.RespuestaAnularExpedicoes;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using Classes;

namespace Integration.Fornecedores.Dalrabex
{
    public class RequestAnularEnvio
    {
        /// <summary>
        /// These settings are read once, when the type is first used, and every Anular call shares
        /// them.
        /// </summary>
        private static string DalrabexURL = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.URL_AnularEnvio"];
        private static string username = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username"];
        private static string password = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.password"];
        private static string cliente = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.cliente"];
        public static CultureInfo culture = CultureInfo.CreateSpecificCulture("pt-PT");
        public static DateTimeStyles styles = DateTimeStyles.None;




        public static void Anular(clsCartas_Porte umaCartaPorte )
        {

            WebExpediciones c = new WebExpediciones()
            {
                numeroWebExpedicion = umaCartaPorte.Num_Carta_Porte_Ext,
                clienteOrigen = cliente
            };

            string requestBody = JsonConvert.SerializeObject(c);

            var client = new RestClient(DalrabexURL)
            {
                Authenticator = new HttpBasicAuthenticator(username, password)
            };

            var request = new RestRequest(DalrabexURL, Method.Post);
            request.Method = Method.Post;
            request.AddHeader("Content-Type", "application/json");
            // The serialized object is wrapped by hand in a "webExpediciones" property, giving a
            // body such as {"webExpediciones":{...}}.
            request.AddBody("{\"webExpediciones\":" + requestBody + "}");
            RestResponse response = client.Execute(request);
            // The response is read as a JSON array, and only index 0 is checked below.
            List <RootRespuestaAnularExpedicoes>  anularEnvio = JsonConvert.DeserializeObject<List<RootRespuestaAnularExpedicoes>>(response.Content.ToString());

            // The check matches "ERROR" exactly; any other result string lets the method return
            // normally.
            if(anularEnvio[0].respuestaAnularWebExpediciones.resultado == "ERROR")
            {
                throw new Exception(anularEnvio[0].respuestaAnularWebExpediciones.mensaje.ToString());
            }
        }

    }
}
