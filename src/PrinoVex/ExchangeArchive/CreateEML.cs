namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Writer of a Notes document as an .eml file; the Office 365 export keeps one (unused) instance.
    /// </summary>
    internal class CreateEML
    {
    }
}
