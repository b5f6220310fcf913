public sealed class StockQuote
{
    public string Symbol;
    public double Last;
    public double PreviousClose;
    public double Change;
    public double High;
    public double Open;
    public double Low;
    public double Volume;

    public StockQuote(string[] e)
    {
        Symbol = e[0];
        // Field order is last, open, high, low, volume, previous close; it differs from the
        // declaration order.
        double.TryParse(e[1], out Last);
        double.TryParse(e[2], out Open);
        double.TryParse(e[3], out High);
        double.TryParse(e[4], out Low);
        double.TryParse(e[5], out Volume);
        double.TryParse(e[6], out PreviousClose);
        // Change is Last minus PreviousClose; a field that failed to parse counts as 0, e.g. Last
        // 101.5 with an unreadable close gives 101.5.
        Change = Last - PreviousClose;
    }

    /// <summary>
    /// Overwrites every field, so nothing from the previous row survives.
    /// </summary>
    public void Reload(string[] e)
    {
        Symbol = e[0];
        double.TryParse(e[1], out Last);
        double.TryParse(e[2], out Open);
        double.TryParse(e[3], out High);
        double.TryParse(e[4], out Low);
        double.TryParse(e[5], out Volume);
        double.TryParse(e[6], out PreviousClose);
        Change = Last - PreviousClose;
    }
}
