/*
 * Sends one clsCartas_Porte to the endpoint named by the URL_Envios app setting as a JSON POST
 * with HTTP Basic credentials. When the reply reports OK, it stores the returned numero_envio on
 * that same object and then runs the caller's Inserir_Carta_Porte callback. Before sending,
 * Inserir maps the countries, the weight and the Pedido_Documento flag into a DOCUMENTARENVIO. It
 * also resolves the sender postal code to a filial, which chooses the centro code and the
 * username. Endpoint, usernames, password and client code are static fields read from AppSettings
 * once, when the type initializes. A non-OK reply becomes an exception, and the callback is then
 * not run.
 */
using BLL;
using Classes;
using Integration.Fornecedores.Dalrabex.Structures;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Integration.Fornecedores.Dalrabex
{
    public class DocumentarEnvios
    {
        /// <summary>
        /// The same URL serves as the RestClient base and as the request resource.
        /// </summary>
        private static string DalrabexURL = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.URL_Envios"];

        /// <summary>
        /// There is one username per filial, and all of them share the single password below.
        /// </summary>
        private static string username_sede = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_sede"];
        private static string username_ave = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_ave"];
        private static string username_avo = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_avo"];
        private static string username_gai = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.username_gai"];
        private static string password = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.password"];
        private static string cliente = ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.DALRABEX.cliente"];
        public static CultureInfo culture = CultureInfo.CreateSpecificCulture("pt-PT");
        public static DateTimeStyles styles = DateTimeStyles.None;
        /// <summary>
        /// CodigoPostalRemetente and CodigoPostalDestinatario must be non-null, because Length and
        /// Replace are called on them. A null umaCarta_Porte returns the empty three-column table
        /// without any lookup or HTTP call. Exceptions from the HTTP call, from deserialization or
        /// from the callback reach the caller unchanged.
        /// </summary>
        public static DataTable Inserir(clsCartas_Porte umaCarta_Porte, Action Inserir_Carta_Porte)
        {
            // The returned table's schema is ID as Int32, and CartaPorte and Etiqueta as strings.
            DataTable CartaPorte = new DataTable("CartasPorte");
            CartaPorte.Columns.Add("ID", Type.GetType("System.Int32"));
            CartaPorte.Columns.Add("CartaPorte", Type.GetType("System.String"));
            CartaPorte.Columns.Add("Etiqueta", Type.GetType("System.String"));

            if (umaCarta_Porte != null)
            {
                decimal PesoTotal;

                string PaisRemetente;

                // Only the exact string "PT" yields the first code. Any other value, including
                // null or "pt", yields the other. The recipient country below follows the same
                // rule.
                if (umaCarta_Porte.PaisRemetente == "PT")
                {
                    PaisRemetente = "035";
                }
                else
                {
                    PaisRemetente = "034";
                }

                string PaisDestinatario;

                if (umaCarta_Porte.PaisDestinatario == "PT")
                {
                    PaisDestinatario = "035";
                }
                else
                {
                    PaisDestinatario = "034";
                }


                string Pedido_Documento;

                // The boolean becomes the "S"/"N" string sent as WEEX_DEVOLUCION_CONFORME.
                if (umaCarta_Porte.Pedido_Documento)
                {
                    Pedido_Documento = "S";
                }
                else
                {
                    Pedido_Documento = "N";
                }

                // Adds up the Peso of every Pacotes entry, so weights of 1.5 and 2.5 give 4.0. A
                // null or empty list, or all-zero weights, leaves 0, and the next step then falls
                // back to Total_Kgs.
                PesoTotal = 0;
                umaCarta_Porte.Pacotes?.ForEach(pacote =>
                {
                    PesoTotal += pacote.Peso;
                });
                if (PesoTotal == 0)
                    PesoTotal = umaCarta_Porte.Total_Kgs;

                List<TIPOS_BULTO> BULTOS = new List<TIPOS_BULTO>();
                var pacotes = umaCarta_Porte.Pacotes;
                for (int i = 0; i < (pacotes?.Count ?? 0); i++)
                {
                    TIPOS_BULTO bulto = new TIPOS_BULTO()
                    {
                        TIPO = umaCarta_Porte.Tipo_Pacote,
                        CANTIDAD = umaCarta_Porte.Total_Pacotes.ToString(),
                    };
                    BULTOS.Add(bulto);

                }

                var email = "";
                var filial = "";

                // The configured address is sent as the sender email, in place of any address from
                // umaCarta_Porte.
                var config = bllConfiguracao.Ficha("EmailsNotificacaoDalrabex");
                email = config.Valor;

                var codigosPostaisInternos = BLL.bllCodigos_Postais.ListaInternosSemRotaES();
                string codCompleto = umaCarta_Porte.CodigoPostalRemetente;
                // The first four characters form the partial key: "4000-123" yields codParcial
                // "4000", so a table entry of either "4000-123" or "4000" matches. Codes shorter
                // than four characters are used whole.
                string codParcial = codCompleto.Length >= 4 ? codCompleto.Substring(0, 4) : codCompleto;

                // If any Exclusao entry matches either form, it wins: the filial lookup is
                // skipped, filial stays empty, and the sede defaults apply.
                bool existeExclusao = codigosPostaisInternos.Any(x => x.Exclusao && (x.CodigoPostal == codCompleto || x.CodigoPostal == codParcial));
                CodigoPostalInterno codPostalInterno = null;

                if (!existeExclusao)
                {
                    // Otherwise, the first non-exclusion entry that matches either form supplies
                    // filial, in the order the list was returned.
                    codPostalInterno = codigosPostaisInternos
                        .Where(x => !x.Exclusao && (x.CodigoPostal == codCompleto || x.CodigoPostal == codParcial))
                        .FirstOrDefault();
                }

                if (codPostalInterno != null)
                {
                    filial = codPostalInterno.Filial;
                }

                string centro;
                string username;
                // The comparison is exact and case-sensitive: "avo" gives centro "03" with
                // username_avo, while "AVO", an empty value or an unknown value goes to the final
                // else.
                if (filial == "sede")
                {
                    centro = "02";
                    username = username_sede;

                }
                else if (filial == "avo")
                {
                    centro = "03";
                    username = username_avo;
                }
                else if (filial == "ave")
                {
                    centro = "04";
                    username = username_ave;
                }
                else if (filial == "gai")
                {
                    centro = "05";
                    username = username_gai;
                }
                else
                {
                    // The fallback reuses the sede centro and username, so an unmatched postal
                    // code is sent under the sede account.
                    centro = "02";
                    username = username_sede;
                }




                // Both postal codes are sent without hyphens, so "4000-123" becomes "4000123".
                // KILOS is the computed weight, but VOLUMEN always derives from Total_Kgs: 50
                // gives 50 / 200 = 0.25. CartaPorte is sent as both CODIGO_ADMISION and
                // CLIENTE_REFERENCIA.
                DOCUMENTARENVIO documentar = new DOCUMENTARENVIO()
                {
                    CODIGO_ADMISION = umaCarta_Porte.CartaPorte,
                    NUMERO_BULTOS = umaCarta_Porte.Total_Pacotes,
                    CLIENTE_REMITENTE = cliente,
                    CENTRO_REMITENTE = centro,
                    NIF_REMITENTE = "",
                    NOMBRE_REMITENTE = umaCarta_Porte.NomeRemetente,
                    DIRECCION_REMITENTE = umaCarta_Porte.Morada1Remetente + " " + umaCarta_Porte.Morada2Remetente,
                    PAIS_REMITENTE = PaisRemetente,
                    CODIGO_POSTAL_REMITENTE = umaCarta_Porte.CodigoPostalRemetente.Replace("-", ""),
                    POBLACION_REMITENTE = umaCarta_Porte.CidadeRemetente,
                    TELEFONO_CONTACTO_REMITENTE = umaCarta_Porte.TelefoneRemetente,
                    PERSONA_CONTACTO_REMITENTE = umaCarta_Porte.De,
                    EMAIL_REMITENTE = email,
                    NIF_DESTINATARIO = "",
                    NOMBRE_DESTINATARIO = umaCarta_Porte.NomeDestinatario,
                    DIRECCION_DESTINATARIO = umaCarta_Porte.Morada1Destinatario + " " + umaCarta_Porte.Morada2Destinatario,
                    PAIS_DESTINATARIO = PaisDestinatario,
                    CODIGO_POSTAL_DESTINATARIO = umaCarta_Porte.CodigoPostalDestinatario.Replace("-", ""),
                    POBLACION_DESTINATARIO = umaCarta_Porte.CidadeDestinatario,
                    TELEFONO_CONTACTO_DESTINATARIO = umaCarta_Porte.TelefoneDestinatario,
                    PERSONA_CONTACTO_DESTINATARIO = umaCarta_Porte.Para,
                    EMAIL_DESTINATARIO = umaCarta_Porte.EmailDestinatario,
                    CODIGO_PRODUCTO_SERVICIO = umaCarta_Porte.Servico_Ext,
                    KILOS = PesoTotal,
                    VOLUMEN = umaCarta_Porte.Total_Kgs / 200,
                    CLIENTE_REFERENCIA = umaCarta_Porte.CartaPorte,
                    IMPORTE_REEMBOLSO = umaCarta_Porte.Valor,
                    IMPORTE_VALOR_DECLARADO = 0,
                    TIPOS_PORTES = "P",
                    OBSERVACIONES1 = umaCarta_Porte.Pedido_Documento_Observacoes,
                    OBSERVACIONES2 = "",
                    TIPO_MERCANCIA = "",
                    VALOR_MERCANCIA = 0,
                    MERCANCIA_ESPECIAL = "",
                    GRANDES_SUPERFICIES = "",
                    PLAZO_GARANTIZADO = "",
                    NUM_PALETS = "",
                    FECHA_EXPEDICION = "",
                    FECHA_ENTREGA_APLAZADA = "",
                    ENTREGA_APLAZADA = "",
                    WEEX_DEVOLUCION_CONFORME = Pedido_Documento,
                    RETORNO = "N",
                    ENVIO_CON_RECOGIDA = "N",
                    IMPRIMIR_ETIQUETA = "S",
                    ENVIO_DEFINITIVO = "S",
                    TIPO_FORMATO = "PDF"
                };

                // Serialization uses default Newtonsoft settings, so property names become the
                // JSON keys and unset properties are written as null.
                string json = JsonConvert.SerializeObject(documentar);

                var client = new RestClient(DalrabexURL);
                client.Authenticator = new HttpBasicAuthenticator(username, password);

                var request = new RestRequest(DalrabexURL);
                request.RequestFormat = DataFormat.Json;

                // Both calls run before the POST, so an exception from either one means nothing is
                // sent.
                RequestConsultarZona.InserirZonaDalrabexRemetente(umaCarta_Porte);
                RequestConsultarZona.InserirZonaDalrabexDestinatario(umaCarta_Porte);

                request.AddHeader("Content-Type", "application/json");
                // The single serialized object is wrapped by hand in the
                // DOCUMENTAR_ENVIOS.DOCUMENTAR_ENVIO array envelope that Root and DOCUMENTARENVIOS
                // describe.
                request.AddBody("{\"DOCUMENTAR_ENVIOS\":{\"DOCUMENTAR_ENVIO\":[" + json + "]}}");

                request.Method = Method.Post;

                var response = client.Execute(request);

                // The reply is read as a JSON array, and only its first element is used. Null
                // content, a non-array body or an empty array throws here or on the next line,
                // before the OK check is reached.
                var respuesta = JsonConvert.DeserializeObject<List<RootRespuestaDocumentarEnvio>>(response.Content);

                // The result text must equal "OK" exactly; any other value, including "ok", takes
                // the error branch.
                if (respuesta[0].respuestaDocuemtarEnvio.resultado.ToString() == "OK")
                {
                    // This is set before the callback runs, so Inserir_Carta_Porte sees the
                    // external number on the same instance.
                    umaCarta_Porte.Num_Carta_Porte_Ext = respuesta[0].respuestaDocuemtarEnvio.numero_envio.ToString();

                    Inserir_Carta_Porte();
                }
                else
                {
                    StringBuilder message = new StringBuilder();
                    // The message takes the form "resultado codigo_error - mensaje". For example,
                    // resultado "ERROR", code 5 and mensaje "x" give "ERROR 5 - x", followed by a
                    // line break from AppendLine.
                    message.AppendLine(string.Format("{0} {1} - {2}", respuesta[0].respuestaDocuemtarEnvio.resultado, respuesta[0].respuestaDocuemtarEnvio.codigo_error, respuesta[0].respuestaDocuemtarEnvio.mensaje));
                    throw new Exception(message.ToString());

                }
            }
            return CartaPorte;

        }
    }

}
