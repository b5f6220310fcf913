using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class VtradeTests
{
    internal static void Pump(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    internal static string Detail(string report, int priority, string kpis = "1|2", string extra = "")
    {
        string body = "TICKER<>ABC\nACTIVATE_DATE<>2026-12-24 10:15\nREPORT<>" + report + "\ns-2060332994<>a\ns-2060333012<>b\nKPIS<>" + kpis + "\nSUMMARY<>s-2060331107\nNOTE<>hello" + extra;
        return "m|" + Convert.ToBase64String(Encoding.UTF8.GetBytes("[" + body + "]")) + "|" + priority;
    }

    /// <summary>Calls a control's protected On... event method, as a user's click or key would.</summary>
    internal static void Raise(Control control, string method, EventArgs e)
    {
        typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    /// <summary>A shown log window; made in a fresh folder, as each one opens the day's TTSLNews file.</summary>
    internal static MessageLogForm NewLog(MainForm owner)
    {
        string home = Environment.CurrentDirectory;
        Environment.CurrentDirectory = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        MessageLogForm log = new MessageLogForm(owner);
        Environment.CurrentDirectory = home;
        log.Show();
        System.IO.File.Delete("Vtrade.log");
        return log;
    }

    internal static MouseEventArgs At(MouseButtons button, int x, int y)
    {
        return new MouseEventArgs(button, button == MouseButtons.Left ? 2 : 1, x, y, 0);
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

        Raise(grid, "OnMouseDoubleClick", At(MouseButtons.Left, 10, grid.Rows.MinSize * 3 / 2));
        Pump(() => server.Received.Count == 1);
        Assert.StartsWith("s-2060331942\tABC\t", server.Received[0]);
        grid.Row = 1;
        Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
        Assert.Equal("Connect Site ABC y", Clipboard.GetText());
        Control scroll = main.MessageLog.Controls.Find(StringDecoder.Decode(-2060332362), true)[0];
        Raise(scroll, "OnClick", EventArgs.Empty);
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

    [Fact]
    public void OnFirstRunClosingHidesTheWindowAndEscapeHidesItToo()
    {
        using (BaseForm form = new BaseForm())
        {
            try
            {
                AppState.isFirstRun = true;
                form.Show();
                form.Close();
                Assert.False(form.IsDisposed || form.Visible);
                AppState.isFirstRun = false;
                form.Show();
                object[] args = { new Message(), Keys.Escape };
                Assert.True((bool)typeof(BaseForm).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, args));
                Assert.False(form.Visible);
            }
            finally
            {
                AppState.isFirstRun = false;
            }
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

    [Theory]
    [InlineData(typeof(PromptForm), "btnOk")]
    [InlineData(typeof(ReportForm), "btnOK")]
    public void DialogOkButtonReturnsOk(Type dialog, string button)
    {
        using (Form form = (Form)Activator.CreateInstance(dialog))
        {
            form.Show();
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }
}

public class DetailGridTests
{
    [Fact]
    public void FillMessageGridSkipsABadMessageAndQueuesAPriorityTicker()
    {
        MessageLogForm log = VtradeTests.NewLog(new MainForm());
        log.FillMessageGrid("m|not base64|9");
        Assert.Equal(2, log.DetailGrid.Rows.Count);
        MainForm.CurrentUser.Clear();
        log.FillMessageGrid(VtradeTests.Detail("No", 0));
        Assert.Empty(MainForm.CurrentUser);
        log.FillMessageGrid(VtradeTests.Detail("No", 5));
        Assert.Equal(new[] { "ABC", "2026-12-24 10:15" }, MainForm.CurrentUser.Dequeue());
        log.Close();
    }

    [Fact]
    public void ADesessionReportAddsItsNewsRow()
    {
        MessageLogForm log = VtradeTests.NewLog(new MainForm());
        log.FillMessageGrid(VtradeTests.Detail("[DC]x", 0, "1|2", "\ns-2060332843<>v\nDESK_CODE<>d\nCOALITION<>c\nST<>1\nRT<>2"));
        string news = "TTS_NEWSs-2060362272CURRENT DESESSION - [v][d] ->[c] [ST:1] [RT:2]";
        Assert.Contains(news, Enumerable.Range(0, log.DetailGrid.Rows.Count).Select(r => log.DetailGrid[r, 0]));
        log.Close();
    }

    [Fact]
    public void AClickOnALinkCellOnlyStartsAPathAndLogsAFailedStart()
    {
        MessageLogForm log = VtradeTests.NewLog(new MainForm());
        VtradeTests.Raise(log.DetailsTab, "OnClick", EventArgs.Empty);
        log.FillMessageGrid(VtradeTests.Detail("No", 0, "x/s-2060369406|s-2060369406"));
        C1.Win.C1FlexGrid.C1FlexGrid grid = log.DetailGrid;
        int x = grid.Cols[0].Width + grid.Cols[1].Width;
        VtradeTests.Raise(grid, "OnMouseClick", VtradeTests.At(MouseButtons.Left, x + grid.Cols[2].Width + 2, 3));
        Assert.False(System.IO.File.Exists("Vtrade.log"));
        VtradeTests.Raise(grid, "OnMouseClick", VtradeTests.At(MouseButtons.Left, x + 2, 3));
        Assert.Contains("[s-2060369319]", System.IO.File.ReadAllText("Vtrade.log"));
        log.Close();
    }

    [Fact]
    public void TheTreeTabListsReportRecordsByCategoryAndDate()
    {
        RecordStore.Records.Clear();
        MessageLogForm log = VtradeTests.NewLog(new MainForm());
        log.FillMessageGrid(VtradeTests.Detail("Yes", 0));
        VtradeTests.Raise(log.TreeTab, "OnClick", EventArgs.Empty);
        TreeView tree = (TreeView)log.Controls.Find("s-2060368115", true)[0];
        tree.SelectedNode = tree.Nodes["s-2060369094"].Nodes["s-2060331107"].Nodes["2026-12-24 10:15"];
        Assert.Equal(1, log.CategoryGrid.Rows.Count);
        Assert.Equal("ABC", log.CategoryGrid[0, 0]);
        Assert.Equal("2", log.CategoryGrid[0, 3]);
        log.Close();
    }
}

public class MessageRuleTests
{
    [Fact]
    public void StatusRowsFollowTheCapsAndScrollSettings()
    {
        MessageLogForm log = VtradeTests.NewLog(new MainForm());
        try
        {
            Vtrade.Properties.Settings.Default.MessageShowCaps = false;
            log.EnqueueMessage(new PacketMessage { Kind = 2, Parts = new[] { "", "K|x" } });
            log.EnqueueMessage(new PacketMessage { Kind = 3, Text = "Head" });
            VtradeTests.Pump(() => log.MessageGrid.Rows.Count == 1);
            Assert.Equal("Head", log.MessageGrid[0, 1]);
            Vtrade.Properties.Settings.Default.MessageShowCaps = true;
            Vtrade.Properties.Settings.Default.MessageScrollup = true;
            log.EnqueueMessage(new PacketMessage { Kind = 2, Parts = new[] { "s-2060351662", " K |x" } });
            VtradeTests.Pump(() => log.MessageGrid.Rows.Count == 2);
            Assert.Equal("DCURRENT DESESSION  K x", log.MessageGrid[0, 1]);
        }
        finally
        {
            Vtrade.Properties.Settings.Default.MessageScrollup = false;
            log.Close();
        }
    }

    [Fact]
    public void OrdersFollowTheUserStateAndCategoryRulesAndWaitForTheServer()
    {
        TradingServer server = new TradingServer(0);
        server.Start();
        int port = server.Port;
        server.Stop();
        Vtrade.Properties.Settings.Default.ProfitServerPort = port;
        MessageLogForm log = VtradeTests.NewLog(new MainForm());
        C1.Win.C1FlexGrid.C1FlexGrid grid = log.MessageGrid;
        log.EnqueueMessage(new PacketMessage { Kind = 2, Parts = new[] { "", "ABC|y" } });
        log.EnqueueMessage(new PacketMessage { Kind = 1, Text = VtradeTests.Detail("No", 0), Parts = Enumerable.Range(0, 18).Select(i => i == 16 ? "s-2060325637" : i.ToString()).ToArray() });
        VtradeTests.Pump(() => grid.Rows.Count == 2);
        int row1 = grid.Rows.MinSize * 3 / 2, row0 = grid.Rows.MinSize / 2;
        try
        {
            AppState.userName = "support";
            VtradeTests.Raise(grid, "OnMouseDoubleClick", VtradeTests.At(MouseButtons.Left, 10, row0));
            AppState.userName = null;
            VtradeTests.Raise(grid, "OnMouseDoubleClick", VtradeTests.At(MouseButtons.Left, 10, row1));
            AppState.inputState = "s-2060336272";
            VtradeTests.Raise(grid, "OnMouseDoubleClick", VtradeTests.At(MouseButtons.Left, 10, row0));
            Assert.False(System.IO.File.Exists("Vtrade.log"));
            AppState.inputState = string.Empty;
            VtradeTests.Raise(grid, "OnMouseDoubleClick", VtradeTests.At(MouseButtons.Left, 10, row0));
            Assert.Contains("[ProcessMessages]", System.IO.File.ReadAllText("Vtrade.log"));
            server = new TradingServer(port);
            server.Start();
            VtradeTests.Raise(grid, "OnMouseClick", VtradeTests.At(MouseButtons.Right, 10, row1));
            VtradeTests.Pump(() => server.Received.Count == 2);
            Assert.StartsWith("s-2060331942\tABC\t", server.Received[0]);
            Assert.StartsWith("s-2060330717\t12\t15\ts-2060324174\ts-2060330136\t", server.Received[1]);
        }
        finally
        {
            AppState.userName = null;
            AppState.inputState = string.Empty;
            server.Stop();
            log.Close();
        }
    }
}
