/*
 * Asks the carrier's zone service which delegation and zone serve a consignment note's recipient
 * or sender postal code, and stores the answer through bllZonasDalrabex.Inserir. Both public
 * methods follow the same path. They build an empty eight-column table, choose a load-centre code
 * and a username from the client's branch, post a CONSULTAR_ZONAS JSON envelope with basic
 * authentication, and read only the first response entry. An "OK" result is copied into a
 * ZonasDalrabex record and saved; any other result throws with the service's error code and
 * message.
 */
using Integration.Fornecedores.Dalrabex.Structures;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Text;

namespace Integration.Fornecedores.Dalrabex
{
    public class RequestConsultarZona
    {
        /// <summary>
        /// There is one username per branch, selected in each method by the client's Filial. The
        /// password and client code are the same for every branch.
        /// </summary>
        private static string URL_Zonas = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.URL_Zonas"];
        private static string username_sede = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_sede"];
        private static string username_ave = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_ave"];
        private static string username_avo = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_avo"];
        private static string username_gai = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_gai"];
        private static string password = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.password"];
        private static string cliente = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.cliente"];
        public static CultureInfo culture = CultureInfo.CreateSpecificCulture("pt-PT");
        public static DateTimeStyles styles = DateTimeStyles.None;

        /// <summary>
        /// Looks up the recipient's postal code. The returned table only defines the column layout;
        /// the zone found is saved through bllZonasDalrabex.Inserir instead of being added here.
        /// </summary>
        public static DataTable InserirZonaDalrabexDestinatario(Classes.clsCartas_Porte umaCarta_Porte )
        {

            // All eight columns are strings, and no rows are ever added to this table in this
            // method.
            DataTable dtZonasMaestro = new DataTable("ZonaEntregaDalrabex");
            dtZonasMaestro.Columns.Add("CodigoPostal", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("Pais", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("CodigoDelegacao", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("CodigoPostalDelegacao", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("CodigoZona", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("NomeDelegacao", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("Cidade", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("ZonaReparto", Type.GetType("System.String"));

            // For a null note, no request is sent and the empty table is returned.
            if (umaCarta_Porte != null)
            {
                string CentroCargaDalrabex;
                string username_filial;
                // The branch comes from the note's client record, not from the recipient or sender
                // address.
                string filial = BLL.bllUtilizadores.Ficha(umaCarta_Porte.Cliente).Filial;
                // This is a case-sensitive exact match. For example, "avo" gives centre "03" with
                // username_avo, while "Sede", "gai" or null all fall to the else branch, giving
                // centre "05" with username_gai.
                if (filial == "sede") { CentroCargaDalrabex = "02"; username_filial = username_sede; }
                else if (filial == "avo") { CentroCargaDalrabex = "03"; username_filial = username_avo; }
                else if (filial == "ave") { CentroCargaDalrabex = "04"; username_filial = username_ave; }
                else { CentroCargaDalrabex = "05"; username_filial = username_gai; }

                // Hyphens are removed from the postal code sent to the service, so "1000-001" is
                // sent as "1000001".
                CONSULTARZONA consultarzona = new CONSULTARZONA()
                {
                    CLIENTE = cliente,
                    CENTRO = CentroCargaDalrabex,
                    CODIGO_PRODUCTO_SERVICIO = umaCarta_Porte.Servico_Ext,
                    CODIGO_POSTAL = umaCarta_Porte.CodigoPostalDestinatario.Replace("-", ""),
                    PAIS = umaCarta_Porte.PaisDestinatario

                };


                // A single object is serialized here. The array brackets and the outer envelope
                // are added by hand when the body is built.
                string requestBody = JsonConvert.SerializeObject(consultarzona);

                var client = new RestClient(URL_Zonas)
                {
                    Authenticator = new HttpBasicAuthenticator(username_filial, password)
                };

                var request = new RestRequest(URL_Zonas, Method.Post);
                request.RequestFormat = DataFormat.Json;
                request.AddHeader("Content-Type", "application/json");

                // The resulting body has the shape {"CONSULTAR_ZONAS":{"CONSULTAR_ZONA":[{...}]}},
                // with exactly one query in the array.
                request.AddBody("{\"CONSULTAR_ZONAS\":{\"CONSULTAR_ZONA\":[" + requestBody + "]}}");



                RestResponse response = client.Execute(request);
                // The reply is a JSON array of which only the first element is used. Later entries
                // are ignored.
                var dadosConsulta = JsonConvert.DeserializeObject<List<RootRespuestaConsultarZona>>(response.Content.ToString());

                Classes.ZonasDalrabex umaZona = new Classes.ZonasDalrabex();
                // Only the exact string "OK" counts as success; anything else goes to the throwing
                // branch.
                if (dadosConsulta[0].respuestaConsultasZonas.RESULTADO.ToString() == "OK")
                {
                    // The saved CodigoPostal keeps the note's original form, hyphen included,
                    // unlike the value that was sent. CodigoPostalDelegacao is the delegation's
                    // own postal code as returned by the service.
                    umaZona.CodigoPostal = umaCarta_Porte.CodigoPostalDestinatario.ToString();
                    umaZona.Pais = umaCarta_Porte.PaisDestinatario.ToString();
                    umaZona.CodigoDelegacao = dadosConsulta[0].respuestaConsultasZonas.CODIGO_DELEGACION.ToString();
                    umaZona.CodigoPostalDelegacao = dadosConsulta[0].respuestaConsultasZonas.CODIGO_POSTAL.ToString();
                    umaZona.CodigoZona = dadosConsulta[0].respuestaConsultasZonas.CODIGO_ZONA.ToString();
                    umaZona.NomeDelegacao = dadosConsulta[0].respuestaConsultasZonas.NOMBRE_DELEGACION.ToString();
                    // The service's POBLACION field is stored as CidadeDelegacao.
                    umaZona.CidadeDelegacao = dadosConsulta[0].respuestaConsultasZonas.POBLACION.ToString();
                    umaZona.ZonaReparto = dadosConsulta[0].respuestaConsultasZonas.ZONA_REPARTO.ToString();
                    

                    // The zone is persisted here, and this is the only effect of a successful
                    // lookup.
                    BLL.bllZonasDalrabex.Inserir(umaZona);
                }
                else
                {

                    // The message has the form "CODE - MESSAGE ", with a trailing space and a line
                    // break added by AppendLine.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(String.Format("{0} - {1} ", dadosConsulta[0].respuestaConsultasZonas.CODIGO_ERROR, dadosConsulta[0].respuestaConsultasZonas.MENSAJE_ERROR));
                    throw new Exception(sb.ToString());
                }
            }

            // The table is returned with its columns defined but without rows, whether the lookup
            // succeeded or the note was null.
            return dtZonasMaestro;
        }
        /// <summary>
        /// Same lookup as InserirZonaDalrabexDestinatario, but for the sender's postal code and
        /// country; the two methods must stay in step.
        /// </summary>
        public static DataTable InserirZonaDalrabexRemetente(Classes.clsCartas_Porte umaCarta_Porte)
        {

            // This table has the same eight string columns as in the recipient method and is also
            // returned without rows.
            DataTable dtZonasMaestro = new DataTable("ZonaEntregaDalrabex");
            dtZonasMaestro.Columns.Add("CodigoPostal", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("Pais", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("CodigoDelegacao", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("CodigoPostalDelegacao", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("CodigoZona", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("NomeDelegacao", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("Cidade", Type.GetType("System.String"));
            dtZonasMaestro.Columns.Add("ZonaReparto", Type.GetType("System.String"));

            // A null note skips the request and returns the empty table.
            if (umaCarta_Porte != null)
            {
                string CentroCargaDalrabex;
                string username_filial;
                // The branch is still taken from the note's client, so the sender lookup uses the
                // same centre code and username as the recipient lookup for that note.
                string filial = BLL.bllUtilizadores.Ficha(umaCarta_Porte.Cliente).Filial;
                // The mapping is identical to the recipient method: "sede" gives "02", "avo" gives
                // "03", "ave" gives "04", and any other value gives "05" with username_gai.
                if (filial == "sede") { CentroCargaDalrabex = "02"; username_filial = username_sede; }
                else if (filial == "avo") { CentroCargaDalrabex = "03"; username_filial = username_avo; }
                else if (filial == "ave") { CentroCargaDalrabex = "04"; username_filial = username_ave; }
                else { CentroCargaDalrabex = "05"; username_filial = username_gai; }

                // Here the query uses the sender's postal code, with hyphens removed, and the
                // sender's country.
                CONSULTARZONA consultarzona = new CONSULTARZONA()
                {
                    CLIENTE = cliente,
                    CENTRO = CentroCargaDalrabex,
                    CODIGO_PRODUCTO_SERVICIO = umaCarta_Porte.Servico_Ext,
                    CODIGO_POSTAL = umaCarta_Porte.CodigoPostalRemetente.Replace("-", ""),
                    PAIS = umaCarta_Porte.PaisRemetente

                };


                string requestBody = JsonConvert.SerializeObject(consultarzona);

                var client = new RestClient(URL_Zonas)
                {
                    Authenticator = new HttpBasicAuthenticator(username_filial, password)
                };

                var request = new RestRequest(URL_Zonas, Method.Post);
                request.RequestFormat = DataFormat.Json;
                request.AddHeader("Content-Type", "application/json");

                // The envelope is the same as in the recipient lookup, with exactly one query in
                // the array.
                request.AddBody("{\"CONSULTAR_ZONAS\":{\"CONSULTAR_ZONA\":[" + requestBody + "]}}");



                RestResponse response = client.Execute(request);
                // Only the first entry of the returned array is read.
                var dadosConsulta = JsonConvert.DeserializeObject<List<RootRespuestaConsultarZona>>(response.Content.ToString());

                Classes.ZonasDalrabex umaZona = new Classes.ZonasDalrabex();
                if (dadosConsulta[0].respuestaConsultasZonas.RESULTADO.ToString() == "OK")
                {
                    // The saved postal code is the sender's code as stored on the note, hyphen
                    // included.
                    umaZona.CodigoPostal = umaCarta_Porte.CodigoPostalRemetente.ToString();
                    umaZona.Pais = umaCarta_Porte.PaisRemetente.ToString();
                    umaZona.CodigoDelegacao = dadosConsulta[0].respuestaConsultasZonas.CODIGO_DELEGACION.ToString();
                    umaZona.CodigoPostalDelegacao = dadosConsulta[0].respuestaConsultasZonas.CODIGO_POSTAL.ToString();
                    umaZona.CodigoZona = dadosConsulta[0].respuestaConsultasZonas.CODIGO_ZONA.ToString();
                    umaZona.NomeDelegacao = dadosConsulta[0].respuestaConsultasZonas.NOMBRE_DELEGACION.ToString();
                    umaZona.CidadeDelegacao = dadosConsulta[0].respuestaConsultasZonas.POBLACION.ToString();
                    umaZona.ZonaReparto = dadosConsulta[0].respuestaConsultasZonas.ZONA_REPARTO.ToString();


                    // A successful sender lookup saves the zone through the same Inserir call as
                    // the recipient lookup.
                    BLL.bllZonasDalrabex.Inserir(umaZona);
                }
                else
                {

                    // The error text is formatted the same way as in the recipient method, as
                    // "CODE - MESSAGE " followed by a line break.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(String.Format("{0} - {1} ", dadosConsulta[0].respuestaConsultasZonas.CODIGO_ERROR, dadosConsulta[0].respuestaConsultasZonas.MENSAJE_ERROR));
                    throw new Exception(sb.ToString());
                }
            }

            // The returned table still has no rows; the zone data reaches storage only through
            // Inserir.
            return dtZonasMaestro;

        }
    }
}
