/*
 * Request shapes for the URL_Envios call and related entries. DOCUMENTARENVIO is the object that
 * Inserir fills and serializes. Root, DOCUMENTARENVIOS and its list describe the same
 * DOCUMENTAR_ENVIOS.DOCUMENTAR_ENVIO array envelope that Inserir writes by hand around that
 * object. There are no JsonProperty attributes, so each property name is its JSON key, and
 * renaming a property changes what is sent.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Integration.Fornecedores.Dalrabex.Structures
{
   public class DOCUMENTARENVIO
    {
        /// <summary>
        /// Inserir never sets NUMERO_ENVIO or DEPARTAMENTO_REMITENTE, so default serialization
        /// sends both as null.
        /// </summary>
        public string NUMERO_ENVIO {get;set;}
        public string CODIGO_ADMISION {get;set;}
        public Int32 NUMERO_BULTOS {get;set;}
        public string CLIENTE_REMITENTE { get; set; }
        public string CENTRO_REMITENTE { get; set; }
        public string DEPARTAMENTO_REMITENTE { get; set; }
        public string NIF_REMITENTE { get; set; }
        public string NOMBRE_REMITENTE { get; set; }
        public string DIRECCION_REMITENTE { get; set; }
        public string PAIS_REMITENTE { get; set; }
        public string CODIGO_POSTAL_REMITENTE { get; set; }
        public string POBLACION_REMITENTE { get; set; }
        public string TELEFONO_CONTACTO_REMITENTE { get; set; }
        public string PERSONA_CONTACTO_REMITENTE { get; set; }
        public string EMAIL_REMITENTE { get; set; }
        public string NIF_DESTINATARIO { get; set; }
        public string NOMBRE_DESTINATARIO { get; set; }
        public string DIRECCION_DESTINATARIO { get; set; }
        public string PAIS_DESTINATARIO { get; set; }
        public string CODIGO_POSTAL_DESTINATARIO { get; set; }
        public string POBLACION_DESTINATARIO { get; set; }
        public string TELEFONO_CONTACTO_DESTINATARIO { get; set; }
        public string PERSONA_CONTACTO_DESTINATARIO { get; set; }
        public string EMAIL_DESTINATARIO { get; set; }
        public string CODIGO_PRODUCTO_SERVICIO { get; set; }
        /// <summary>
        /// KILOS receives the summed Peso values, or Total_Kgs when that sum is 0. VOLUMEN receives
        /// Total_Kgs / 200, so 30 gives 0.15.
        /// </summary>
        public decimal KILOS { get; set; }
        public decimal VOLUMEN { get; set; }
        public string CLIENTE_REFERENCIA { get; set; }
        public decimal IMPORTE_REEMBOLSO { get; set; }
        public decimal IMPORTE_VALOR_DECLARADO { get; set; }
        public string TIPOS_PORTES { get; set; }
        public string OBSERVACIONES1 { get; set; }
        public string OBSERVACIONES2 { get; set; }
        public string TIPO_MERCANCIA { get; set; }
        public decimal VALOR_MERCANCIA { get; set; }
        public string MERCANCIA_ESPECIAL { get; set; }
        public string GRANDES_SUPERFICIES { get; set; }
        public string PLAZO_GARANTIZADO { get; set; }
        public string NUM_PALETS { get; set; }
        public string FECHA_EXPEDICION { get; set; }
        public string FECHA_ENTREGA_APLAZADA { get; set; }
        public string ENTREGA_APLAZADA { get; set; }
        /// <summary>
        /// Inserir sends these flags as "S"/"N" strings: WEEX_DEVOLUCION_CONFORME follows
        /// Pedido_Documento, RETORNO and ENVIO_CON_RECOGIDA are "N", and IMPRIMIR_ETIQUETA and
        /// ENVIO_DEFINITIVO are "S".
        /// </summary>
        public string WEEX_DEVOLUCION_CONFORME { get; set; }
        public string RETORNO { get; set; }
        public string ENVIO_CON_RECOGIDA { get; set; }
        public string IMPRIMIR_ETIQUETA { get; set; }
        public string ENVIO_DEFINITIVO { get; set; }
        public string TIPO_FORMATO { get; set; }
       
    }

    public class DOCUMENTARENVIOS
    {
        public List<DOCUMENTARENVIO> DOCUMENTAR_ENVIO { get; set; }
    }
    /// <summary>
    /// This has the same shape as MULTIREFERENCIA in the parent namespace but is a distinct type.
    /// Code in that namespace must write Structures.MULTIREFERENCIA to reach this one.
    /// </summary>
    public class MULTIREFERENCIA
    {
        public string TIPO { get; set; }
        public string REFERENCIA { get; set; }
    }


    public class Root
    {
        public DOCUMENTARENVIOS DOCUMENTAR_ENVIOS { get; set; }
    }
    /// <summary>
    /// TIPOSBULTO and BULTOS share the TIPO/CANTIDAD shape with the parent-namespace TIPOS_BULTO,
    /// which is the type Inserir builds.
    /// </summary>
    public class TIPOSBULTO
    {
        public string TIPO { get; set; }
        public string CANTIDAD { get; set; }
    }

    public class BULTOS
    {
        public string TIPO { get; set; }
        public string CANTIDAD { get; set; }
    }

    public class TIPOS_DOCUMENTO
    {
        
    }

}
