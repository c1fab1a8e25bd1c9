/*
 * Wraps a single EXPEDICION string as one element of ENTREGA.EXPEDICIONES.
 */
namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class EXPEDICIONE
    {
        public string EXPEDICION { get; set; }
    }
}
