using System;
using C1.Win.C1FlexGrid;

public sealed partial class MessageLogForm
{
    /// <summary>
    /// Adds a message row (time, text, hidden column 2) and writes it to the day's log file.
    /// </summary>
    private void WatLogRow(string text, string hidden)
    {
        Row row = WatAddRows();
        string time = DateTime.Now.ToString("HH:mm:ss");
        row[0] = time;
        row[1] = text;
        row[2] = hidden;
        watWriter.WriteLine("{0} {1}", time, text);
        watWriter.Flush();
    }

    private sealed partial class StatusTextState
    {
        public void Apply()
        {
            Owner.Text = Text;
            Owner.WatLogRow(Text, null);
        }
    }

    private sealed partial class CapsLookupState
    {
        /// <summary>
        /// The row keeps the site key in its hidden column, for a double-click to send.
        /// </summary>
        public void Apply()
        {
            ParentState.Owner.WatLogRow(String.Format("{0} {1} {2}", Caption, ResolvedName, String.Join(" ", Fields)), Fields[0]);
        }
    }

    private sealed partial class MessagePartsState
    {
        /// <summary>
        /// The row keeps the parts joined by '|' in its hidden column; Source fills the detail grid.
        /// </summary>
        public void Apply()
        {
            Owner.WatLogRow(String.Join(" ", Parts), String.Join("|", Parts));
            Owner.FillMessageGrid(Source);
        }
    }
}
