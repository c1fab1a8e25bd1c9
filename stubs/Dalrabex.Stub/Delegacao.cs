// Part of the stand-in for the courier's service: a depot, serving the postal codes of one
// country that begin with its prefix.
namespace Dalrabex.Stub
{
    public class Delegacao
    {
        public string Pais { get; set; }
        public string Prefixo { get; set; }
        public int Codigo { get; set; }
        public string CodigoPostal { get; set; }
        public string Nome { get; set; }
        public string Poblacion { get; set; }
    }
}
