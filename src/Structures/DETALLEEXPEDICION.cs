/*
 * The request entry that Tracking fills with cliente, the centro code and the digits-only numero.
 */
namespace Integration.Fornecedores.Dalrabex.Structures
{
    public class DETALLEEXPEDICION
    {
        public string CLIENTE { get; set; }
        public string CENTRO { get; set; }
        public string EXPE_NUMERO { get; set; }
    }
}
