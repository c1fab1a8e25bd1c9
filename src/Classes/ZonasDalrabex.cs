namespace Classes
{
    /// <summary>
    /// The courier's delivery zone and depot of a postal code.
    /// </summary>
    public class ZonasDalrabex
    {
        public string CodigoPostal { get; set; }
        public string Pais { get; set; }
        public string CodigoDelegacao { get; set; }
        public string CodigoPostalDelegacao { get; set; }
        public string CodigoZona { get; set; }
        public string NomeDelegacao { get; set; }
        public string CidadeDelegacao { get; set; }
        public string ZonaReparto { get; set; }
    }
}
