namespace Classes
{
    /// <summary>
    /// A user of the program, with the branch it belongs to.
    /// </summary>
    public class clsUtilizadores
    {
        public string Filial { get; set; }
    }
}
