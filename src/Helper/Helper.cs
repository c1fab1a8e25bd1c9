/*
 * Static methods hand out fixed credential, client-code and endpoint strings; each returns a
 * literal, so every caller gets the same value and no state or call order is involved.
 */
namespace Integration.Fornecedores.Dalrabex.Helper
{
    public class Helper
    {
        static public string Username() 
        {
            return "YOUR_USERNAME";
        }

        static public string Password() 
        {
            return "YOUR_PASSWORD";
        }
        static public string Codigo_Cliente()
        {
            return "YOUR_CLIENT_CODE";
        }

        /// <summary>
        /// The three endpoint methods share one host, so changing it means editing each literal.
        /// </summary>
        static public string TrackingURL() 
        {
            return "https://gtsontimepre.alertran.net/gts/seam/resource/restv1/auth/detalleExpedicioneService/detalles";
        }

        static public string BookingURL() 
        {
            return "https://gtsontimepre.alertran.net/gts/seam/resource/restv1/auth/documentarEnvio/json";
        }

        static public string ZonasURL()
        {
            return "https://gtsontimepre.alertran.net/gts/seam/resource/restv1/auth/zonasService/consultarZonas";
        }
    }
}
