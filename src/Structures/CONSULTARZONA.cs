/*
 * Request shapes in which RootConsultarZona wraps CONSULTARZONAS. Its CONSULTAR_ZONA list holds
 * entries giving CLIENTE, CENTRO, CODIGO_PRODUCTO_SERVICIO, CODIGO_POSTAL and PAIS, all as
 * strings.
 */
using System.Collections.Generic;

namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class CONSULTARZONA
    {
        public string CLIENTE { get; set; }
        public string CENTRO { get; set; }
        public string CODIGO_PRODUCTO_SERVICIO { get; set; }
        public string CODIGO_POSTAL { get; set; }
        public string PAIS { get; set; }
    
    }

    public class CONSULTARZONAS
    {
        public List<CONSULTARZONA> CONSULTAR_ZONA { get; set; }
    }

    public class RootConsultarZona
    {
        public CONSULTARZONAS CONSULTAR_ZONAS { get; set; }
    }
}
