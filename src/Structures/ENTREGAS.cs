/*
 * A wrapper whose ENTREGA list carries one or more ENTREGA request entries.
 */
using System.Collections.Generic;

namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class ENTREGAS
    {
        public List<ENTREGA> ENTREGA { get; set; }
    }
}
