namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Settings the user gives while the program runs, created when the main window loads.
    /// </summary>
    public class ConfigureDetails
    {
        /// <summary>
        /// The Notes ID password given under Options -> Lotus Notes Password; the Notes sessions of the NSF jobs
        /// are initialised with it.
        /// </summary>
        public string m_strNotesPassword;
    }
}
