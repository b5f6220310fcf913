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

    public System.DateTime Timestamp;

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

    public Record()
    {
    }
}
