namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Settings the user gives while the program runs, created when the main window loads.
    /// </summary>
    public class ConfigureDetails
    {
        public string m_strNotesPassword;
    }
}
