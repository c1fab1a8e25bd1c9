using System;

namespace Classes
{
    /// <summary>
    /// A status of a waybill, as tracked with the courier.
    /// </summary>
    public class Carta_Porte_Estado
    {
        public string Carta_Porte { get; set; }
        public DateTime Data { get; set; }
        public string Estado { get; set; }
        public string Observacoes { get; set; }
        public string Plataforma { get; set; }
    }
}
