/*
 * A TIPO and CANTIDAD pair that Inserir builds once for each Pacotes entry.
 */
namespace Integration.Fornecedores.Dalrabex
{
    public class TIPOS_BULTO
    {
        public string TIPO { get; set; }
        public string CANTIDAD { get; set; }
    }
}
