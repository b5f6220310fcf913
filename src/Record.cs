using System;

/// <summary>
/// One record; the static dates are shared by every instance rather than stored per record.
/// </summary>
public sealed class Record
{
    /// <summary>
    /// Static, so setting it on one record changes the range for all of them.
    /// </summary>
    public static DateTime StartDate;

    public static DateTime EndDate;

    public static DateTime LastSyncDate;

    private string shortCode;

    public DateTime Timestamp;

    public string Title;

    public string Author;

    public string Source;

    public string Summary;

    public string Url;

    public string Tags;

    public string Category;

    public string Status;

    public string Owner;

    public string Notes;

    public string Location;

    public string Reference;

    /// <summary>
    /// Fills the fields from key/value pairs (TICKER the title, ACTIVATE_DATE the time and the date
    /// text in Author, KPIS the url, any other field by its name in capitals), then adds the record
    /// to RecordStore.Records.
    /// </summary>
    public void Store(string[,] keyValues)
    {
        for (int i = 0; i < keyValues.GetLength(0); i++)
        {
            string value = keyValues[i, 1];
            switch (keyValues[i, 0])
            {
                case "TICKER": Title = value; break;
                case "ACTIVATE_DATE": Author = value.Trim(); DateTime.TryParse(value, out Timestamp); break;
                case "KPIS": Url = value; break;
                case "SOURCE": Source = value; break;
                case "SUMMARY": Summary = value; break;
                case "TAGS": Tags = value; break;
                case "CATEGORY": Category = value; break;
                case "STATUS": Status = value; break;
                case "OWNER": Owner = value; break;
                case "NOTES": Notes = value; break;
                case "LOCATION": Location = value; break;
                case "REFERENCE": Reference = value; break;
            }
        }
        RecordStore.Records.Add(this);
    }
}
