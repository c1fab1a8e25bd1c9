using Classes;

namespace BLL
{
    public static class bllUtilizadores
    {
        /// <summary>
        /// The user of that id; null where there is none.
        /// </summary>
        public static clsUtilizadores Ficha(int id)
        {
            object filial = bllBaseDados.Escalar("SELECT Filial FROM Utilizadores WHERE Id = $valor", id);
            return filial == null ? null : new clsUtilizadores { Filial = filial as string };
        }
    }
}
