namespace Classes
{
    /// <summary>
    /// An internal postal code: the branch that serves it, or an exclusion.
    /// </summary>
    public class CodigoPostalInterno
    {
        public string CodigoPostal { get; set; }
        public string Filial { get; set; }
        public bool Exclusao { get; set; }
    }
}
