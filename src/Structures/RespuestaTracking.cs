/*
 * Reply shapes for Tracking. RootRespuestaTracking wraps RespuestaDetalleExpediciones, whose
 * resultado and mensaje Tracking checks, and whose event list and incident it turns into
 * Carta_Porte_Estado rows.
 */
using System;
using System.Collections.Generic;

namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class RespuestaDetalleExpediciones
    {
        public string resultado { get; set; }
        public string mensaje { get; set; }
        public string expeNumero { get; set; }
        public string estado { get; set; }
        public string codigoPostalRemitente { get; set; }
        public string poblacionRemitente { get; set; }
        public string codigoDelegacionRemitente { get; set; }
        public string nombreDelegacionRemitente { get; set; }
        public string codigoDelegacionDestinatario { get; set; }
        public string nombreDelegacionDestinatario { get; set; }
        public string referenciaCliente { get; set; }
        /// <summary>
        /// Newtonsoft parses the DateTime properties, and a value missing from the reply leaves
        /// DateTime.MinValue.
        /// </summary>
        public DateTime fechaExpedicion { get; set; }
        public string localizador { get; set; }
        public string codigo_error { get; set; }
        /// <summary>
        /// Tracking iterates this list, and a null value throws in its Count() call.
        /// </summary>
        public List<ListaEvento> listaEventos { get; set; }
        /// <summary>
        /// Despite the name, this is a single object. Tracking reads fecha_alta, tipo and
        /// ampliacion from it.
        /// </summary>
        public ListaIncidencia listaIncidencias { get; set; }
    }
    public class ListaEvento
    {
        public string codigo { get; set; }
        /// <summary>
        /// Tracking copies fecha_evento, tipo, descripcion and delegacion into each row.
        /// </summary>
        public DateTime fecha_evento { get; set; }
        public string usuario { get; set; }
        public string delegacion { get; set; }
        public string tipo { get; set; }
        public string descripcion { get; set; }
    }

    public class ListaIncidencia
    {
        public string codigo { get; set; }
        public DateTime fecha_alta { get; set; }
        public DateTime fecha_cierre { get; set; }
        public string usuario { get; set; }
        public string tipo { get; set; }
        public string descripcion { get; set; }
        public string ampliacion { get; set; }
    }

    public class RootRespuestaTracking
    {
        public RespuestaDetalleExpediciones respuestaDetalleExpediciones { get; set; }
    }
}
