/*
 * A flat record with the same property names and types as DOCUMENTARENVIO, minus NUMERO_ENVIO and
 * DEPARTAMENTO_REMITENTE. Serializing it yields the same keys without those two. Inserir builds
 * DOCUMENTARENVIO, not this class.
 */
namespace Integration.Fornecedores.Dalrabex
{
    public class clsDadosEnvio
    {
        public string CODIGO_ADMISION { get; set; }
        /// <summary>
        /// This is a plain int, the same type as Int32 in DOCUMENTARENVIO.
        /// </summary>
        public int NUMERO_BULTOS { get; set; }
        public string CLIENTE_REMITENTE { get; set; }
        public string CENTRO_REMITENTE { get; set; }
        public string NIF_REMITENTE { get; set; }
        public string NOMBRE_REMITENTE { get; set; }
        public string DIRECCION_REMITENTE { get; set; }
        public string PAIS_REMITENTE { get; set; }
        /// <summary>
        /// Inserir sends postal codes with hyphens removed. It sends each country as one of two
        /// three-digit codes, chosen by whether the source value is "PT".
        /// </summary>
        public string CODIGO_POSTAL_REMITENTE { get; set; }
        public string POBLACION_REMITENTE { get; set; }
        public string TELEFONO_CONTACTO_REMITENTE { get; set; }
        public string PERSONA_CONTACTO_REMITENTE { get; set; }
        /// <summary>
        /// In Inserir's payload, the sender email comes from configuration, while the recipient
        /// email comes from umaCarta_Porte.
        /// </summary>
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
        public decimal KILOS { get; set; }
        public decimal VOLUMEN { get; set; }
        public string CLIENTE_REFERENCIA { get; set; }
        /// <summary>
        /// Inserir sends Valor as IMPORTE_REEMBOLSO, and zero for IMPORTE_VALOR_DECLARADO and
        /// VALOR_MERCANCIA.
        /// </summary>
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
        /// <summary>
        /// The date fields are strings, and Inserir sends them empty.
        /// </summary>
        public string FECHA_EXPEDICION { get; set; }
        public string FECHA_ENTREGA_APLAZADA { get; set; }
        public string ENTREGA_APLAZADA { get; set; }
        /// <summary>
        /// The flag fields take "S"/"N" string values in Inserir's payload.
        /// </summary>
        public string WEEX_DEVOLUCION_CONFORME { get; set; }
        public string RETORNO { get; set; }
        public string ENVIO_CON_RECOGIDA { get; set; }
        public string IMPRIMIR_ETIQUETA { get; set; }
        public string ENVIO_DEFINITIVO { get; set; }
        public string TIPO_FORMATO { get; set; }
    }
}
