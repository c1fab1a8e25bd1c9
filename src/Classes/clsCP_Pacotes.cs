namespace Classes
{
    /// <summary>
    /// A package of a waybill.
    /// </summary>
    public class clsCP_Pacotes
    {
        public decimal Peso { get; set; }
    }
}
