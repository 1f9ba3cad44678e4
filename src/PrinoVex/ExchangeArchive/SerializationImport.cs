namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The Exchange details last typed in ExchangeDtlsForm, saved one per line beside the program (no password).
    /// </summary>
    internal class SerializationImport
    {
        public string StrSrzServerName { get; set; }
        public string StrSrzUserName { get; set; }
        public string StrSrzDomainName { get; set; }
        public string StrSrzMailStorename { get; set; }
        public string StrSrzSystmMailbxFldrPath { get; set; }
        public string StrSrzUserOUPath { get; set; }
        public string StrSrzExchServerName { get; set; }
        public string StrSrzExchangeVersion { get; set; }
    }
}
