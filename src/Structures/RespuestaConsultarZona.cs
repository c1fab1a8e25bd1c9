/*
 * The reply shape in which RootRespuestaConsultarZona wraps one RespuestaConsultasZonas. That
 * object carries DELEGACION fields, the zone values, RESULTADO, and the error codes and message.
 */
namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class RespuestaConsultasZonas
    {
        /// <summary>
        /// The int-typed fields accept only JSON numbers or numeric strings, and leading zeros in a
        /// postal code or phone number are lost.
        /// </summary>
        public int CODIGO_DELEGACION { get; set; }
        public int CODIGO_POSTAL { get; set; }
        public int CODIGO_ZONA { get; set; }
        public string DIRECCION_DELEGACION { get; set; }
        public string NOMBRE_DELEGACION { get; set; }
        public string PAIS { get; set; }
        public string POBLACION { get; set; }
        public string RESULTADO { get; set; }
        public int TELEFONO_DELEGACION { get; set; }
        public string ZONA_REPARTO { get; set; }
        public int CENTRO_ERROR { get; set; }
        public int CLIENTE_ERROR { get; set; }
        public int CODIGO_ERROR { get; set; }
        public string MENSAJE_ERROR { get; set; }
     

    }

    public class RootRespuestaConsultarZona { 
    
        public RespuestaConsultasZonas respuestaConsultasZonas { get; set; }
    }
}
