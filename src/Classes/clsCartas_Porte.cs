/*
 * Holds one waybill as a plain property bag. The example reads it from JSON by property name with
 * Newtonsoft.Json, and the tests build one and pass it to the courier calls, after which the
 * courier's shipment number is read from Num_Carta_Porte_Ext.
 */
using System.Collections.Generic;

namespace Classes
{
    /// <summary>
    /// A waybill (carta de porte) of the transport program.
    /// </summary>
    public class clsCartas_Porte
    {
        public string CartaPorte { get; set; }
        public string NomeRemetente { get; set; }
        public string Morada1Remetente { get; set; }
        public string Morada2Remetente { get; set; }
        /// <summary>
        /// The tests keep this at 4470-123 and vary the stored internal codes 4470 and 4470-123 to
        /// choose the sender's centre.
        /// </summary>
        public string CodigoPostalRemetente { get; set; }
        public string CidadeRemetente { get; set; }
        public string PaisRemetente { get; set; }
        public string TelefoneRemetente { get; set; }
        public string De { get; set; }
        public string NomeDestinatario { get; set; }
        public string Morada1Destinatario { get; set; }
        public string Morada2Destinatario { get; set; }
        /// <summary>
        /// In the refused-zone test, 9999-999 reaches the service as 9999999, while stored zones
        /// are looked up under the hyphenated form.
        /// </summary>
        public string CodigoPostalDestinatario { get; set; }
        public string CidadeDestinatario { get; set; }
        public string PaisDestinatario { get; set; }
        public string TelefoneDestinatario { get; set; }
        public string EmailDestinatario { get; set; }
        public string Para { get; set; }
        public string Servico_Ext { get; set; }
        public string Tipo_Pacote { get; set; }
        public string Pedido_Documento_Observacoes { get; set; }
        /// <summary>
        /// The tests expect this to stay null after a rejected booking, and cancellation and its
        /// messages use this number.
        /// </summary>
        public string Num_Carta_Porte_Ext { get; set; }
        /// <summary>
        /// The customer's user id (Utilizadores.Id).
        /// </summary>
        public int Cliente { get; set; }
        public bool Pedido_Documento { get; set; }
        public int Total_Pacotes { get; set; }
        /// <summary>
        /// The tests keep this equal to the sum of the Pacotes weights (6 + 4 = 10); nothing here
        /// enforces that.
        /// </summary>
        public decimal Total_Kgs { get; set; }
        public decimal Valor { get; set; }
        public List<clsCP_Pacotes> Pacotes { get; set; }
    }
}
