using System.Data;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Turns the rows read from an NSF into the Office 365 writer's item objects (filled by the Office 365 issue).
    /// </summary>
    internal class ConvertToOffice365WriterObject
    {
        public Office365Writer.CalendarProperties convertCalendarProperties(DataRow drRow, string repeatDateString, int itemSize)
        {
            throw new System.NotImplementedException("convertCalendarProperties");
        }

        public Office365Writer.ContactGroupProperties convertContactGroupProperties(DataRow dataRow, int docSize)
        {
            throw new System.NotImplementedException("convertContactGroupProperties");
        }
    }
}
