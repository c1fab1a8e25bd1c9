// Stand-in for the courier's REST service, which can't be reached from here. It keeps what it is
// told in memory and answers each path with a JSON array of one reply object.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Dalrabex.Stub
{
    public class ServidorDalrabex
    {
        private static readonly List<Delegacao> Delegacoes = new List<Delegacao>
        {
            new Delegacao { Pais = "PT", Prefixo = "1", Codigo = 10, CodigoPostal = "1800001", Nome = "LISBOA", Poblacion = "Lisboa" },
            new Delegacao { Pais = "PT", Prefixo = "2", Codigo = 11, CodigoPostal = "2695066", Nome = "LISBOA NORTE", Poblacion = "Bobadela" },
            new Delegacao { Pais = "PT", Prefixo = "3", Codigo = 20, CodigoPostal = "3020001", Nome = "COIMBRA", Poblacion = "Coimbra" },
            new Delegacao { Pais = "PT", Prefixo = "4", Codigo = 30, CodigoPostal = "4470001", Nome = "PORTO", Poblacion = "Maia" },
            new Delegacao { Pais = "ES", Prefixo = "08", Codigo = 40, CodigoPostal = "08040", Nome = "BARCELONA", Poblacion = "Barcelona" },
            new Delegacao { Pais = "ES", Prefixo = "28", Codigo = 50, CodigoPostal = "28021", Nome = "MADRID", Poblacion = "Madrid" },
            new Delegacao { Pais = "ES", Prefixo = "36", Codigo = 60, CodigoPostal = "36400", Nome = "VIGO", Poblacion = "O Porrino" },
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly object trinco = new object();
        private readonly List<EnvioStub> envios = new List<EnvioStub>();
        private long ultimoNumeroWeb = 7000000;

        public string Prefixo { get; }

        public ServidorDalrabex(string prefixo)
        {
            Prefixo = prefixo;
            listener.Prefixes.Add(prefixo);
        }

        /// <summary>
        /// The shipments booked so far, in the order they were received.
        /// </summary>
        public List<EnvioStub> Envios
        {
            get { lock (trinco) return envios.ToList(); }
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext contexto;
                    try { contexto = listener.GetContext(); }
                    catch (Exception) { return; }
                    lock (trinco) Responder(contexto);
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar()
        {
            listener.Close();
        }

        private void Responder(HttpListenerContext contexto)
        {
            var resposta = contexto.Response;
            string utilizador = Utilizador(contexto.Request.Headers["Authorization"]);
            string caminho = contexto.Request.Url.AbsolutePath.TrimEnd('/');
            JObject resultado = null;
            try
            {
                if (utilizador == null)
                    resposta.StatusCode = 401;
                else
                {
                    JObject corpo;
                    using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                        corpo = JObject.Parse(leitor.ReadToEnd());

                    if (caminho.EndsWith("/documentarEnvio/json"))
                        resultado = new JObject { ["respuestaDocuemtarEnvio"] = Documentar((JObject)corpo["DOCUMENTAR_ENVIOS"]["DOCUMENTAR_ENVIO"][0], utilizador) };
                    else if (caminho.EndsWith("/zonasService/consultarZonas"))
                        resultado = new JObject { ["respuestaConsultasZonas"] = ConsultarZona((JObject)corpo["CONSULTAR_ZONAS"]["CONSULTAR_ZONA"][0]) };
                    else if (caminho.EndsWith("/detalleExpedicioneService/detalles"))
                        resultado = new JObject { ["respuestaDetalleExpediciones"] = Detalhe((string)corpo["DETALLES_EXPEDICION"]["DETALLE_EXPEDICION"][0]["EXPE_NUMERO"]) };
                    else if (caminho.EndsWith("/anularEnvio/json"))
                        resultado = new JObject { ["respuestaAnularWebExpediciones"] = Anular((JObject)corpo["webExpediciones"], utilizador) };
                    else
                        resposta.StatusCode = 404;
                }
            }
            catch (Exception ex) when (ex is JsonException || ex is NullReferenceException || ex is InvalidCastException || ex is ArgumentException)
            {
                resposta.StatusCode = 400;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(resultado == null ? "" : new JArray(resultado).ToString(Formatting.None));
            resposta.ContentType = "application/json";
            resposta.ContentLength64 = bytes.Length;
            resposta.OutputStream.Write(bytes, 0, bytes.Length);
            resposta.Close();
        }

        /// <summary>
        /// The user of a Basic Authorization header that carries a user and a password; else null.
        /// </summary>
        private static string Utilizador(string cabecalho)
        {
            if (cabecalho == null || !cabecalho.StartsWith("Basic "))
                return null;
            string[] partes;
            try { partes = Encoding.UTF8.GetString(Convert.FromBase64String(cabecalho.Substring(6))).Split(':', 2); }
            catch (FormatException) { return null; }
            return partes.Length == 2 && partes[0] != "" && partes[1] != "" ? partes[0] : null;
        }

        private JObject Documentar(JObject envio, string utilizador)
        {
            string numero = Regex.Replace((string)envio["CODIGO_ADMISION"] ?? "", "\\D", "");
            string campoEmFalta = new[] { "NOMBRE_DESTINATARIO", "CODIGO_POSTAL_DESTINATARIO", "CODIGO_PRODUCTO_SERVICIO" }
                .FirstOrDefault(campo => string.IsNullOrWhiteSpace((string)envio[campo]));
            if (numero == "")
                return Erro(101, "CODIGO_ADMISION sin numero de expedicion");
            if (campoEmFalta != null)
                return Erro(102, "Falta el campo " + campoEmFalta);
            if (((int?)envio["NUMERO_BULTOS"] ?? 0) < 1)
                return Erro(103, "NUMERO_BULTOS debe ser al menos 1");

            var novo = new EnvioStub
            {
                NumeroExpedicion = numero,
                NumeroWeb = ++ultimoNumeroWeb,
                Dados = envio,
                Estado = "DOCUMENTADO"
            };
            novo.Eventos.Add(Evento("DOC", "DOCUMENTADO", "Envio documentado", utilizador, (string)envio["CENTRO_REMITENTE"]));
            envios.RemoveAll(e => e.NumeroExpedicion == numero);
            envios.Add(novo);

            return new JObject
            {
                ["resultado"] = "OK",
                ["numero_envio"] = novo.NumeroWeb.ToString(),
                ["codigo_admision"] = long.Parse(numero)
            };
        }

        private static JObject ConsultarZona(JObject consulta)
        {
            string codigoPostal = (string)consulta["CODIGO_POSTAL"] ?? "";
            string pais = (string)consulta["PAIS"];
            if (codigoPostal == "" || !codigoPostal.All(char.IsDigit))
                return ErroZona(201, "Codigo postal no valido: " + codigoPostal);
            var delegacao = Delegacoes
                .Where(d => d.Pais == pais && codigoPostal.StartsWith(d.Prefixo))
                .OrderByDescending(d => d.Prefixo.Length)
                .FirstOrDefault();
            if (delegacao == null)
                return ErroZona(202, "Codigo postal sin delegacion: " + pais + " " + codigoPostal);

            return new JObject
            {
                ["RESULTADO"] = "OK",
                ["CODIGO_DELEGACION"] = delegacao.Codigo,
                ["CODIGO_POSTAL"] = int.Parse(delegacao.CodigoPostal),
                ["CODIGO_ZONA"] = int.Parse(codigoPostal.Substring(0, Math.Min(3, codigoPostal.Length))),
                ["NOMBRE_DELEGACION"] = delegacao.Nome,
                ["POBLACION"] = delegacao.Poblacion,
                ["PAIS"] = pais,
                ["ZONA_REPARTO"] = delegacao.Codigo + "-" + codigoPostal.Substring(0, Math.Min(4, codigoPostal.Length))
            };
        }

        private JObject Detalhe(string numero)
        {
            var envio = envios.FirstOrDefault(e => e.NumeroExpedicion == numero);
            if (envio == null)
                return new JObject { ["resultado"] = "ERROR", ["mensaje"] = "Expedicion " + numero + " no encontrada" };

            var detalhe = new JObject
            {
                ["resultado"] = "OK",
                ["expeNumero"] = envio.NumeroExpedicion,
                ["estado"] = envio.Estado,
                ["fechaExpedicion"] = envio.Eventos[0]["fecha_evento"],
                ["listaEventos"] = envio.Eventos
            };
            if (envio.Incidencia != null)
                detalhe["listaIncidencias"] = envio.Incidencia;
            return detalhe;
        }

        private JObject Anular(JObject pedido, string utilizador)
        {
            string numeroWeb = (string)pedido["numeroWebExpedicion"];
            var envio = envios.FirstOrDefault(e => e.NumeroWeb.ToString() == numeroWeb);
            if (envio == null)
                return new JObject { ["resultado"] = "ERROR", ["mensaje"] = "Envio " + numeroWeb + " no encontrado" };
            if (envio.Estado == "ANULADO")
                return new JObject { ["resultado"] = "ERROR", ["mensaje"] = "Envio " + numeroWeb + " ya anulado" };

            envio.Estado = "ANULADO";
            envio.Eventos.Add(Evento("ANU", "ANULADO", "Envio anulado", utilizador, (string)envio.Dados["CENTRO_REMITENTE"]));
            envio.Incidencia = new JObject
            {
                ["codigo"] = "INC-ANU",
                ["fecha_alta"] = DateTime.Now,
                ["usuario"] = utilizador,
                ["tipo"] = "ANULACION",
                ["descripcion"] = "Envio anulado",
                ["ampliacion"] = "Anulado a peticion del cliente " + (string)pedido["clienteOrigen"]
            };
            return new JObject { ["resultado"] = "OK", ["mensaje"] = "Envio " + numeroWeb + " anulado" };
        }

        private static JObject Evento(string codigo, string tipo, string descripcion, string utilizador, string delegacao)
        {
            return new JObject
            {
                ["codigo"] = codigo,
                ["fecha_evento"] = DateTime.Now,
                ["usuario"] = utilizador,
                ["delegacion"] = delegacao,
                ["tipo"] = tipo,
                ["descripcion"] = descripcion
            };
        }

        private static JObject Erro(int codigo, string mensagem)
        {
            return new JObject { ["resultado"] = "ERROR", ["codigo_error"] = codigo, ["mensaje"] = mensagem };
        }

        private static JObject ErroZona(int codigo, string mensagem)
        {
            return new JObject { ["RESULTADO"] = "ERROR", ["CODIGO_ERROR"] = codigo, ["MENSAJE_ERROR"] = mensagem };
        }
    }
}
