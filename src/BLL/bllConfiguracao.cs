using Classes;

namespace BLL
{
    public static class bllConfiguracao
    {
        /// <summary>
        /// The configuration value of that key; null where there is none.
        /// </summary>
        public static clsConfiguracao Ficha(string chave)
        {
            object valor = bllBaseDados.Escalar("SELECT Valor FROM Configuracao WHERE Chave = $valor", chave);
            return valor == null ? null : new clsConfiguracao { Valor = valor as string };
        }
    }
}
