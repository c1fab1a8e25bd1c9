/*
 * A TIPO and REFERENCIA string pair, distinct from the same-named class in Structures.
 */
namespace Integration.Fornecedores.Dalrabex
{
    public class MULTIREFERENCIA
    {
        public string TIPO { get; set; }
        public string REFERENCIA { get; set; }
    }
}
