using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class JobTests
{
    private static void Pump(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    internal static string Detail(string report, int priority)
    {
        string body = "TICKER<>ABC\nACTIVATE_DATE<>2026-12-24 10:15\nREPORT<>" + report + "\ns-2060332994<>a\ns-2060333012<>b\nKPIS<>1|2\nSUMMARY<>s-2060331107\nNOTE<>hello";
        return "m|" + Convert.ToBase64String(Encoding.UTF8.GetBytes("[" + body + "]")) + "|" + priority;
    }

    [Fact]
    public void ServerMessagesReachTheLogAndADoubleClickOrderReachesTheServer()
    {
        TradingServer server = new TradingServer(0);
        server.Start();
        Vtrade.Properties.Settings.Default.ProfitServerPort = server.Port;
        AppState.lookupRules["ABC"] = new LookupRule { Title = "t", Caption = "Site" };
        RecordStore.Records.Clear();
        MainForm main = new MainForm();
        main.Show();
        Pump(() => main.MessageLog != null && main.MessageLog.Visible);
        string parts = string.Join("\t", Enumerable.Range(0, 18).Select(i => i == 16 ? "s-2060351074" : i.ToString()));
        Thread.Sleep(500);
        server.Push("3\tHeader");
        server.Push("2\t\tx\tABC|y");
        server.Push("1\t" + Detail("Yes", 0) + "\t" + parts);
        C1.Win.C1FlexGrid.C1FlexGrid grid = main.MessageLog.MessageGrid;
        Pump(() => grid.Rows.Count == 3 && main.MessageLog.DetailGrid.Rows.Count > 2);
        Assert.Equal("Header", grid[0, 1]);
        Assert.Equal("Header", main.MessageLog.Text);
        Assert.Equal("Connect Site ABC y", grid[1, 1]);
        Assert.Equal("ABC", grid[1, 2]);
        Assert.Equal("[ABC][Site]", main.MessageLog.DetailGrid[0, 0]);
        Assert.Single(RecordStore.Records);
        Assert.Equal("ABC", RecordStore.Records[0].Title);

        typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, grid.Rows.MinSize + grid.Rows.MinSize / 2, 0) });
        Pump(() => server.Received.Count == 1);
        Assert.StartsWith("s-2060331942\tABC\t", server.Received[0]);
        grid.Row = 1;
        typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(grid, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
        Assert.Equal("Connect Site ABC y", Clipboard.GetText());
        Control scroll = main.MessageLog.Controls.Find(StringDecoder.Decode(-2060332362), true)[0];
        typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(scroll, new object[] { EventArgs.Empty });
        server.Push("3\tMore");
        Pump(() => grid.Rows.Count == 4);
        Assert.Equal(1, grid.Row);
        main.Close();
        server.Stop();
    }

    [Fact]
    public void StockQuoteChangeIsLastLessPreviousCloseAndReloadOverwrites()
    {
        StockQuote quote = new StockQuote(new[] { "A", "101.5", "1", "2", "3", "4", "100" });
        Assert.Equal(1.5, quote.Change, 6);
        quote.Reload(new[] { "B", "7", "1", "2", "3", "4", "x" });
        Assert.Equal("B", quote.Symbol);
        Assert.Equal(7, quote.Change, 6);
    }

    [Fact]
    public void RecordTimeComparerOrdersByTimestamp()
    {
        Record late = new Record { Timestamp = new DateTime(2026, 2, 1) };
        Record early = new Record { Timestamp = new DateTime(2026, 1, 1) };
        var list = new System.Collections.Generic.List<Record> { late, early };
        list.Sort(new RecordTimeComparer());
        Assert.Same(early, list[0]);
    }

    [Fact]
    public void PromptFormOkButtonReturnsOk()
    {
        using (PromptForm form = new PromptForm())
        {
            form.Show();
            ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }
}

public class BaseFormTests
{
    [Fact]
    public void RestoreLayoutReadsTheSavedBoundsAndKeepsThemOnABadFile()
    {
        using (BaseForm form = new BaseForm())
        {
            string file = Application.StartupPath + StringDecoder.sw(-2060329804) + form.Name + StringDecoder.sw(-2060329819);
            System.IO.File.WriteAllText(file, "10,20,300,200\n");
            form.RestoreLayout();
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), form.Bounds);
            System.IO.File.WriteAllText(file, "bad\n");
            form.RestoreLayout();
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), form.Bounds);
        }
    }
}

public class LookupAndDialogTests
{
    [Fact]
    public void LookupSiteReadsOnlyCommittedRules()
    {
        AppState.lookupRules["K1"] = new LookupRule { Title = "T", Caption = "C" };
        AppState.pendingRules["K2"] = new LookupRule { Title = "P", Caption = "P" };
        string title, caption;
        new MainForm().LookupSite("K1", out title, out caption);
        Assert.Equal("T/C", title + "/" + caption);
        new MainForm().LookupSite("K2", out title, out caption);
        Assert.Equal("/", title + "/" + caption);
    }

    [Fact]
    public void ReportFormOkButtonReturnsOk()
    {
        using (ReportForm form = new ReportForm())
        {
            form.Show();
            ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }
}

public class DetailGridTests
{
    [Fact]
    public void FillMessageGridSkipsABadMessageAndQueuesAPriorityTicker()
    {
        string home = Environment.CurrentDirectory;
        Environment.CurrentDirectory = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        MessageLogForm log = new MessageLogForm(new MainForm());
        Environment.CurrentDirectory = home;
        log.FillMessageGrid("m|not base64|9");
        Assert.Equal(2, log.DetailGrid.Rows.Count);
        MainForm.CurrentUser.Clear();
        log.FillMessageGrid(JobTests.Detail("No", 0));
        Assert.Empty(MainForm.CurrentUser);
        log.FillMessageGrid(JobTests.Detail("No", 5));
        Assert.Equal(new[] { "ABC", "2026-12-24 10:15" }, MainForm.CurrentUser.Dequeue());
    }
}
