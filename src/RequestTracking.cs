/*
 * Fetches events from the URL_Tracking endpoint for a list of codes and appends them as
 * Carta_Porte_Estado rows to a list the caller owns. For each code, Tracking splits out a letter
 * series and a numeric part, and uses the series to pick the centro code and the Basic-auth
 * username. It then posts one DETALLEEXPEDICION wrapped with VERSION "3". Each returned event,
 * plus the single incident when there is one, becomes a row. Codes are handled one at a time, and
 * a failure on one code is written to the console without stopping the rest.
 */
using Classes;
using Integration.Fornecedores.Dalrabex.Structures;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Integration.Fornecedores.Dalrabex
{
    public class RequestTracking
    {

        private static string URL_Tracking = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.URL_Tracking"];

        private static string username_sede = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_sede"];
        private static string username_ave = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_ave"];
        private static string username_avo = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_avo"];
        private static string username_gai = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_gai"];
        private static string password = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.password"];
        private static string cliente = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.cliente"];
        public static CultureInfo culture = CultureInfo.CreateSpecificCulture("pt-PT");
        public static DateTimeStyles styles = DateTimeStyles.None;
        /// <summary>
        /// Estados is only appended to, so rows from earlier codes remain even if a later code
        /// fails. CPs must be non-null, because a null list throws before any request is made.
        /// </summary>
        public static void Tracking(List<string> CPs, List<Carta_Porte_Estado> Estados)
        {
            CPs.ForEach(cp =>
            {
                // serie drops digits and hyphens, while numero keeps only digits and dots. For
                // example, "ave-0123" gives serie "ave" and numero "0123".
                string serie = Regex.Replace(cp, "[\\d-]", string.Empty);
                string numero = Regex.Replace(cp, "[^0-9.]", string.Empty);
                string centro, username;

                // Unlike Inserir, the final else maps every other series, including "gai", an
                // empty value or an unrecognised one, to centro "05" and username_gai.
                if (serie == "sede")
                {
                    centro = "02";
                    username = username_sede;

                }
                else if (serie == "avo")
                {
                    centro = "03";
                    username = username_avo;
                }
                else if (serie == "ave")
                {
                    centro = "04";
                    username = username_ave;
                }
                else
                {
                    centro = "05";
                    username = username_gai;
                }

                Structures.DETALLEEXPEDICION detailed = new Structures.DETALLEEXPEDICION
                {
                    CLIENTE = cliente,
                    CENTRO = centro,
                    EXPE_NUMERO = numero
                };

                string json = JsonConvert.SerializeObject(detailed);

                try
                {
                    // A new client is created for each code and disposed at the end of that
                    // iteration by the using declaration.
                    using var client = new RestClient(URL_Tracking);
                    client.Authenticator = new HttpBasicAuthenticator(username, password);
                    var request = new RestRequest(URL_Tracking);

                    request.AddHeader("Content-Type", "application/json");
                    // The detail object is wrapped by hand in DETALLES_EXPEDICION, with VERSION
                    // "3" and a one-element DETALLE_EXPEDICION array.
                    request.AddBody("{\"DETALLES_EXPEDICION\":{\"VERSION\":\"3\",\"DETALLE_EXPEDICION\":[" + json + "]}}");
                    request.Method = Method.Post;

                    var response = client.Execute(request);

                    // Only the first element of the reply array is read. Null content, a non-array
                    // body or an empty array throws, and the catch below handles it.
                    var respuesta = JsonConvert.DeserializeObject<List<Structures.RootRespuestaTracking>>(response.Content);
                    if (respuesta[0].respuestaDetalleExpediciones.resultado.ToString() == "OK")
                    {
                        // A null listaEventos makes Count() throw into the catch, so that code
                        // adds no rows, not even its incident.
                        for (int i = 0; i < respuesta[0].respuestaDetalleExpediciones.listaEventos.Count(); i++)
                        {
                            Carta_Porte_Estado estado = new Carta_Porte_Estado();
                            // Each row carries numero, the digits-only part, rather than the
                            // original code string.
                            estado.Carta_Porte = numero;
                            estado.Data = respuesta[0].respuestaDetalleExpediciones.listaEventos[i].fecha_evento;
                            estado.Estado = respuesta[0].respuestaDetalleExpediciones.listaEventos[i].tipo;
                            estado.Observacoes = respuesta[0].respuestaDetalleExpediciones.listaEventos[i].descripcion;
                            estado.Plataforma = respuesta[0].respuestaDetalleExpediciones.listaEventos[i].delegacion;

                            Estados.Add(estado);
                        }

                        // This is a single object, so it adds at most one extra row after the
                        // events, and Plataforma is left unset on that row.
                        if (respuesta[0].respuestaDetalleExpediciones.listaIncidencias != null)
                        {
                            Carta_Porte_Estado incidence = new Carta_Porte_Estado();
                            incidence.Carta_Porte = numero;
                            incidence.Data = respuesta[0].respuestaDetalleExpediciones.listaIncidencias.fecha_alta;
                            incidence.Estado = respuesta[0].respuestaDetalleExpediciones.listaIncidencias.tipo;
                            incidence.Observacoes = respuesta[0].respuestaDetalleExpediciones.listaIncidencias.ampliacion;
                            Estados.Add(incidence);
                        }
                    }
                    else
                    {
                        // A non-OK reply adds no rows and only prints the service's mensaje.
                        System.Console.WriteLine(respuesta[0].respuestaDetalleExpediciones.mensaje);
                    }

                }
                catch (Exception ex)
                {
                    // Because this catch sits inside the per-code lambda, the remaining codes are
                    // still processed after a failure.
                    System.Console.WriteLine(ex.Message);
                }
            });
        }
    }
}
