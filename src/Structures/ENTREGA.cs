/*
 * A request entry with CLIENTE and CENTRO codes, an EXPEDICIONES list of EXPEDICIONE items, and
 * ENVIO_CON_RECOGIDA and MANIFIESTO strings.
 */
using System.Collections.Generic;

namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class ENTREGA
    {
        public string CLIENTE { get; set; }
        public string CENTRO { get; set; }
        public List<EXPEDICIONE> EXPEDICIONES { get; set; }
        public string ENVIO_CON_RECOGIDA { get; set; }
        public string MANIFIESTO { get; set; }
    }
}
