namespace Classes
{
    /// <summary>
    /// A configuration value.
    /// </summary>
    public class clsConfiguracao
    {
        public string Valor { get; set; }
    }
}
