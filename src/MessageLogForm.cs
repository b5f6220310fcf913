/*
 * Shows incoming packet messages in a borderless window with three tabbed views: a scrolling
 * message grid, a detail grid of key/value blocks, and a category tree filled from RecordStore.
 * Producers call EnqueueMessage from any thread. A background worker, started in the constructor,
 * waits on the shared watHub queue and dequeues each PacketMessage. By its Kind, the worker builds
 * a small state object whose Apply runs on the UI thread through Invoke. FillMessageGrid
 * separately turns a Base64 payload into a block of detail rows, may store it as a Record, and may
 * forward its ticker to the current user. Grid mouse handlers read pipe-separated row text and
 * pass it to Owner.ProfitView, while the header and sizer panels move and resize the window by
 * hand.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Vtrade.Properties;
using System.Text;
using System.Runtime.InteropServices;

using C1.Win.C1FlexGrid;


public sealed partial class MessageLogForm : BaseForm
{
    /// <summary>
    /// Pending messages shared between EnqueueMessage callers and the worker thread; also the
    /// monitor object for Wait/Pulse and the lock the MessageGrid mouse handlers take.
    /// </summary>
    private Queue<PacketMessage> watHub = new Queue<PacketMessage>();
    /// <summary>
    /// Pause flag toggled by the scroll label; while true, WatAddRows adds rows without moving the
    /// current row, so the view stops following new messages.
    /// </summary>
    private bool watScroll = false;
    private static CellRange watRng;
    /// <summary>
    /// Scratch reference reused by ApplyFontSize for each MessageGrid style it configures; static,
    /// so every instance of the form shares it.
    /// </summary>
    private static CellStyle watStyle;
    /// <summary>
    /// Opened by the constructor; static, so each new form replaces the writer held by the one
    /// before it.
    /// </summary>
    private static TextWriter watWriter;
    private static CellRange watStyleRange;
    /// <summary>
    /// Scratch reference for the three DetailGrid styles added in ApplyFontSize.
    /// </summary>
    private static CellStyle watStyleRow;
    /// <summary>
    /// Set by WatAddRows: 1 after inserting at the top, otherwise the row count after appending.
    /// </summary>
    private int watRow = 0;
    /// <summary>
    /// True between a left MouseDown and MouseUp on a sizer panel; sizer_MouseMove resizes only
    /// while it is set.
    /// </summary>
    private bool watMove = false;
    /// <summary>
    /// Mouse position inside the sizer at MouseDown, the fixed reference point for every drag
    /// delta.
    /// </summary>
    private int watX = 0;
    private int watY = 0;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Main message list; column 2 holds the raw pipe-separated text the click handlers parse, and
    /// ApplyFontSize hides that column.
    /// </summary>
    public C1FlexGrid MessageGrid;
    /// <summary>
    /// Receives the row blocks built by FillMessageGrid; its columns 2 and 3 hold KPI values that
    /// the link handlers treat as clickable paths.
    /// </summary>
    public C1FlexGrid DetailGrid;
    private Panel headerPanel;
    private Label messagesTab;
    private Panel messagesPanel;
    private Panel detailsPanel;
    private Panel treePanel;
    private TreeView categoryTree;
    /// <summary>
    /// Lists the records for the node selected in categoryTree; refilled by
    /// categoryTree_AfterSelect.
    /// </summary>
    public C1FlexGrid CategoryGrid;
    private Button borderButton;
    private Panel rightSizer;
    private Panel leftSizer;
    private Panel bottomSizer;
    public Label DetailsTab;
    public Label TreeTab;
    private Label scrollLabel;

    /// <summary>
    /// Win32 SendMessage, used by headerPanel_MouseDown to hand a left press on the header to the
    /// system as a title-bar drag.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, 
    int Msg, int wParam, int lParam);
    /// <summary>
    /// Drops the current mouse capture so the message sent next applies to a fresh non-client
    /// press.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Order matters here. InitializeComponent must run before ApplyFontSize, which touches the
    /// grids. The worker thread starts last, so queued messages are processed only once the
    /// controls exist. The file name uses the current date as two-digit day, two-digit month and
    /// four-digit year, and File.CreateText overwrites an existing file of that name. The thread is
    /// a background thread, so it does not keep the process alive at exit.
    /// </summary>
    public MessageLogForm(MainForm owner)
    {
        Owner = owner;
        InitializeComponent();
        this.ApplyFontSize(Settings.Default.MessageFontSize);
        watWriter = File.CreateText(String.Format("TTSLNews.{0}.txt",DateTime.Now.ToString("dd.MM.yyyy")));

        Thread th = new Thread(new ThreadStart(WatHubNows));
        th.IsBackground = true;
        th.Start();
    }

    /// <summary>
    /// Callable from any thread: the item is added under the queue lock, and Pulse wakes the worker
    /// if it is blocked in Monitor.Wait. Pulse is only legal while the lock is held, which is why
    /// it sits inside the block.
    /// </summary>
    public void EnqueueMessage(PacketMessage Item)
    {
        lock (watHub)
        {
            watHub.Enqueue(Item);
            Monitor.Pulse(watHub);
        }
    }

    /// <summary>
    /// Worker loop that never returns. It blocks in Monitor.Wait while the queue is empty; Wait
    /// releases the lock until EnqueueMessage pulses. Each message is dispatched by Kind: 1 to
    /// NewMessageOTL, 2 to NewMessageStatus, 3 to NewMessageStatusHead, and any other Kind is
    /// dequeued and dropped. An exception from a handler is logged and the loop moves on to the
    /// next item.
    /// </summary>
    private void WatHubNows()
    {
        while (true)
        {
            lock (watHub)
            {
                if (watHub.Count == 0)
                {
                    // Wait gives up the lock and takes it back before returning, so the empty
                    // check and the wait act as one step against EnqueueMessage.
                    Monitor.Wait(watHub);
                }
            }

            // After waking, the count is checked again; a wake with nothing queued simply loops
            // back to the wait.
            if (watHub.Count > 0)
            {
                try
                {
                    PacketMessage res;
                    // Dequeue runs under the lock so it cannot interleave with an Enqueue on
                    // another thread.
                    lock (watHub)
                    {
                        res = watHub.Dequeue();
                    }
                    if (res.Kind == 1)
                    {
                        NewMessageOTL(res.Parts, res.Text);
                    }
                    if (res.Kind == 2)
                    {
                        NewMessageStatus(res.Parts, res.Text);
                    }
                    if (res.Kind == 3)
                    {
                        NewMessageStatusHead(res.Text);
                    }
                }
                catch (Exception e)
                {
                    MainForm.Logger.LogWrite(@"WatHubNows", e.ToString());
                }
                // Sleeps 2 ms after each handled message, so a long backlog is drained with a
                // short gap between items.
                Thread.Sleep(2);
            }
        }
    }

    /// <summary>
    /// Adds an empty row to MessageGrid and returns it. With MessageScrollup set, the row goes in
    /// at index 0 so the newest message is on top; otherwise it is appended at the bottom. Unless
    /// watScroll pauses following, the current row moves to the new row. It changes the grid, so it
    /// belongs on the UI thread.
    /// </summary>
    private C1.Win.C1FlexGrid.Row WatAddRows()
    {
        C1.Win.C1FlexGrid.Row newrow;
        if (Settings.Default.MessageScrollup)
        {
            newrow = MessageGrid.Rows.Insert(0);
            watRow = 1;
            if (!watScroll)
            {
                MessageGrid.Row = 0;
            }
        }
        else
        {
            newrow = MessageGrid.Rows.Add();
            // After appending, Rows.Count is one past the new row's index; e.g. 5 rows after Add
            // means the new row is index 4 and watRow becomes 5.
            watRow = MessageGrid.Rows.Count;
            if (!watScroll)
            {
                MessageGrid.Row = (MessageGrid.Rows.Count - 1);
            }
        }
        return newrow;

    }

    /// <summary>
    /// Wraps a status text in StatusTextState and runs its Apply on the UI thread. Invoke blocks
    /// the worker until Apply finishes, and any exception from Invoke or Apply is discarded.
    /// </summary>
    private void NewMessageStatusHead(string Items)
    {
        StatusTextState state = new StatusTextState();
        state.Owner = this;
        state.Text = Items;
        try
        {
            this.Invoke(new MethodInvoker(state.Apply));
        }
        catch { }
    }

    /// <summary>
    /// Builds a CapsMessageState and, only when MessageShowCaps is on, a CapsLookupState tied to
    /// it. Parts needs at least two entries: Parts[0] picks the caption, and Parts[1] becomes
    /// Fields, whose first entry is resolved through Owner.LookupSite into ResolvedName before
    /// Apply runs on the UI thread. The title from LookupSite is not kept. Short Parts, a failed
    /// lookup and Invoke errors all end in the empty catch, so the message is dropped without a log
    /// entry.
    /// </summary>
    private void NewMessageStatus(string[] Items, string myBaseInfo)
    {
        CapsMessageState message = new CapsMessageState();
        message.Owner = this;
        message.Parts = Items;
        try
        {
            if (Settings.Default.MessageShowCaps)
            {
                CapsLookupState lookup = new CapsLookupState();
                lookup.ParentState = message;
                if (lookup.ParentState.Parts[0] == StringDecoder.Decode(-2060351662))
                {
                    lookup.Caption = "DCURRENT DESESSION";
                }
                else
                {
                    lookup.Caption = "Connect";
                }

                // Example: Parts[1] " ABC |x|y" splits into [" ABC ", "x", "y"], and the next line
                // trims the first entry to "ABC" before the lookup.
                lookup.Fields = lookup.ParentState.Parts[1].Split('|');
                lookup.Fields[0] = lookup.Fields[0].Trim();

                string title;
                Owner.LookupSite(lookup.Fields[0], out title, out lookup.ResolvedName);
                this.Invoke(new MethodInvoker(lookup.Apply));
            }
        }
        catch { }
    }

    /// <summary>
    /// Runs MessagePartsState.Apply on the UI thread with the parts and the source text. There is
    /// no try here, so failures propagate to WatHubNows, which logs them under its own name.
    /// </summary>
    private void NewMessageOTL(string[] Items, string myBaseInfo)
    {
        MessagePartsState state = new MessagePartsState();
        state.Owner = this;
        state.Parts = Items;
        state.Source = myBaseInfo;
        this.Invoke(new MethodInvoker(state.Apply));
    }

    /// <summary>
    /// Parses one encoded message into a block of rows at the top of DetailGrid. The input is
    /// pipe-separated: field 1 is Base64 of UTF-8 text, and field 2 is an integer priority. The
    /// decoded text loses its first and last character and splits into lines of the form
    /// key&lt;&gt;value. The keys TICKER, ACTIVATE_DATE and REPORT must exist. A missing key, a
    /// line without "&lt;&gt;" or bad Base64 throws; the error is logged and the call ends. The
    /// lock on DetailGrid serializes concurrent callers.
    /// </summary>
    public void FillMessageGrid(string message)
    {
        SortedList<string, string> myResult = new SortedList<string, string>();
        lock (DetailGrid)
        {
            // Clears any subtotal rows before the new rows go in.
            DetailGrid.Subtotal(AggregateEnum.Clear);
            try
            {
                string[] line = message.Split('|');
                string msg = Encoding.UTF8.GetString(Convert.FromBase64String(line[1]));
                // E.g. decoded "[TICKER<>ABC]" becomes "TICKER<>ABC"; decoded text shorter than
                // two characters makes Substring throw.
                msg = msg.Substring(1, msg.Length - 2);
                int priority;
                // A non-numeric priority leaves 0, which only affects the forwarding test at the
                // end.
                int.TryParse(line[2], out priority);
                // Normalises CRLF to LF so both line endings split the same way.
                var myList = msg.Replace("\r\n", "\n").Split(new[] { "\n" }, StringSplitOptions.None);
                var keyValues = new string[myList.Length, 2];

                bool watRep = false;
                string tickerValue;
                string dateTimeValue;
                for (int i = 0; i < myList.Length; i++)
                {
                    // "<TICKER<>ABC" splits into "<TICKER" and "ABC"; removing every '<' then
                    // gives key "TICKER" and value "ABC". A line with no "<>" has no myVar[1] and
                    // throws.
                    var myVar = myList[i].Split(new[] { "<>" }, StringSplitOptions.None);
                    myVar[0] = myVar[0].Replace("<", String.Empty);
                    myVar[1] = myVar[1].Replace("<", String.Empty);
                    keyValues[i, 0] = myVar[0];
                    keyValues[i, 1] = myVar[1];
                    // A repeated key overwrites its earlier value here, while keyValues keeps
                    // every line in its original order.
                    myResult[myVar[0]] = myVar[1];

                    switch (myVar[0])
                    {
                        case "REPORT":
                            {
                                // Only the exact value "Yes" counts, and when REPORT repeats, the
                                // last line decides.
                                watRep = myVar[1] == "Yes";
                                break;
                            }
                    }

                }

                tickerValue = myResult["TICKER"];
                dateTimeValue = "" + myResult["ACTIVATE_DATE"].Trim();

                // Reported messages are handed to Record.Store with the raw ordered pairs,
                // duplicates included.
                if (watRep)
                {
                    Record record = new Record();
                    record.Store(keyValues);
                }

                // A REPORT value starting with "[DC]" adds a TTS_NEWS entry summarising three
                // other fields, plus ST and RT when both exist; e.g. ST "1" and RT "2" append "
                // [ST:1] [RT:2]". TTS_NEWS is not in hiddenKeys, so it appears as a detail row.
                if (myResult["REPORT"].StartsWith("[DC]"))
                {
                    string dct = String.Format("CURRENT DESESSION - [{0}][{1}] ->[{2}]", myResult[StringDecoder.Decode(-2060332843)], myResult["DESK_CODE"], myResult["COALITION"]);
                    if (myResult.ContainsKey("ST") && myResult.ContainsKey("RT"))
                    {
                        dct = String.Format("{0} [ST:{1}] [RT:{2}]", dct, myResult["ST"], myResult["RT"]);
                    }
                    myResult["TTS_NEWS"] = dct;
                }


                // Free merging lets the rows below, which repeat one value across all four
                // columns, merge into a single wide cell.
                DetailGrid.AllowMerging = AllowMergingEnum.Free;
                string Title;
                string siteCaption;
                Owner.LookupSite(tickerValue, out Title, out siteCaption);

                C1.Win.C1FlexGrid.Row NewItem;
                // Rows are inserted at fixed indexes from the top, so each new block of header,
                // date, fields and splitter lands above all older blocks.
                NewItem = DetailGrid.Rows.Insert(0);
                NewItem[0] = String.Format("[{0}][{1}]", myResult["TICKER"], siteCaption);
                NewItem[1] = String.Format(StringDecoder.Decode(-2060346223), myResult[StringDecoder.Decode(-2060332994)], myResult[StringDecoder.Decode(-2060333012)]);
                string[] kpis = new[] { string.Empty, string.Empty };

                // KPIS is split on '|'. Exactly two parts fill columns 2 and 3, each with an icon;
                // any other count puts the first part in column 2 and leaves column 3 blank.
                // Without KPIS, both columns stay empty and kpis keeps its two empty strings.
                if (myResult.ContainsKey("KPIS"))
                {
                    kpis = myResult["KPIS"].Split('|');
                    if (kpis.Length == 2)
                    {
                        NewItem[2] = kpis[0];
                        NewItem[3] = kpis[1];
                        DetailGrid.SetCellImage(NewItem.Index, 3, IconResources.SecondKpiIcon());
                        DetailGrid.SetCellImage(NewItem.Index, 2, IconResources.FirstKpiIcon());
                    }
                    else
                    {
                        DetailGrid.SetCellImage(NewItem.Index, 2, IconResources.FirstKpiIcon());
                        NewItem[2] = kpis[0];
                        NewItem[3] = "";
                    }
                    NewItem.UserData = kpis;
                }

                C1.Win.C1FlexGrid.Row newtime;
                // The date row, like every field row, repeats one value in all four columns with
                // merging on, so it shows as one wide cell; each row carries the same kpis array
                // in UserData.
                newtime = DetailGrid.Rows.Insert(1);
                newtime[0] = dateTimeValue;
                newtime[1] = dateTimeValue;
                newtime[2] = dateTimeValue;
                newtime[3] = dateTimeValue;
                newtime.AllowMerging = true;
                newtime.UserData = kpis;


                int row = 2;
                string text = string.Empty;
                // Keys already shown in the header rows, or used only to steer processing, are
                // left out of the field rows.
                string[] hiddenKeys = new[]
                {
                    "ACTIVATE_DATE",
                    "TICKER",
                    StringDecoder.Decode(-2060332994),
                    StringDecoder.Decode(-2060333012),
                    "KPIS",
                    "REPORT",
                    StringDecoder.Decode(-2060332877),
                    StringDecoder.Decode(-2060332990),
                    StringDecoder.Decode(-2060332940),
                    StringDecoder.Decode(-2060332956),
                    StringDecoder.Decode(-2060332906),
                    StringDecoder.Decode(-2060332554),
                    StringDecoder.Decode(-2060362250),
                    StringDecoder.Decode(-2060332843),
                    "DESK_CODE",
                    "COALITION",
                    "ST",
                    "RT"
                };
                // SortedList enumerates in key order, so field rows appear alphabetically by key
                // rather than in message order.
                foreach (KeyValuePair<string, string> item in myResult)
                {
                    if (Array.IndexOf(hiddenKeys, item.Key) >= 0)
                    {
                        continue;
                    }
                    // Values with zero or one character after trimming are skipped; e.g. "Y" is
                    // dropped while "No" is shown. row advances only for rows actually inserted.
                    if (item.Value.Trim().Length > 1)
                    {
                        C1.Win.C1FlexGrid.Row WatRows = DetailGrid.Rows.Insert(row);
                        text = "" + item.Key + StringDecoder.Decode(-2060362272) + item.Value;
                        WatRows[0] = text;
                        WatRows[1] = text;
                        WatRows[2] = text;
                        WatRows[3] = text;
                        WatRows.UserData = kpis;
                        WatRows.AllowMerging = true;
                        row++;
                    }
                }

                C1.Win.C1FlexGrid.Row newendrow;
                // The splitter row closes the block right after its last field row. It uses the
                // messageSplitter style from ApplyFontSize, which must therefore have run first.
                newendrow = DetailGrid.Rows.Insert(row);
                newendrow[0] = newendrow[1] = newendrow[2] = newendrow[3] = "";
                newendrow.AllowMerging = true;
                newendrow.Style = DetailGrid.Styles["messageSplitter"];

                // Only messages whose priority exceeds MainForm.OpenOrderCount are forwarded, as a
                // ticker and date pair, to MainForm.CurrentUser.
                if (priority > MainForm.OpenOrderCount)
                {
                    string[] sendit = new[] { tickerValue, dateTimeValue };
                    MainForm.CurrentUser.Enqueue(sendit);
                }
            }
            catch (Exception e)
            {
                // The error is logged under this method's name, and the return leaves the lock,
                // leaving any rows inserted so far in place.
                MainForm.Logger.LogWrite(@"FillMessageGrid", e.ToString());
                return;
            }
        }
    }

    /// <summary>
    /// Sizes the message grid for a font size and registers the named styles: three on DetailGrid
    /// and the rest on MessageGrid. Every MessageGrid style uses Courier New bold at newSize.
    /// MessageThemeClassic chooses between two colour sets for the header styles. The constructor
    /// calls it, and FillMessageGrid relies on the messageSplitter style added here.
    /// </summary>
    public void ApplyFontSize(float newSize)
    {
        // Example: newSize 10 gives a minimum row height of 20 and a column 0 width of 70. Size
        // 10.6 rounds to 11 for the height (21) but truncates to 10 for the width (70).
        MessageGrid.Rows.MinSize = Convert.ToInt16(newSize) + 10;
        MessageGrid.Cols[0].Width = (int)newSize * 7;
        // Column 2 keeps the raw pipe text the mouse handlers read, so it stays in the data but is
        // not shown.
        MessageGrid.Cols[2].Visible = false;

        // for warning style
        watStyleRow = DetailGrid.Styles.Add("warning");
        watStyleRow.BackColor = Color.AliceBlue;
        watStyleRow.ForeColor = Color.Red;

        watStyleRow = DetailGrid.Styles.Add("message");
        watStyleRow.BackColor = Color.White;
        watStyleRow.ForeColor = Color.Black; 

        watStyleRow = DetailGrid.Styles.Add("messageSplitter");
        watStyleRow.BackColor = Color.LightGray;
        watStyleRow.ForeColor = Color.Black;

        watStyle = MessageGrid.Styles.Add("watSummaryTopStyle1");
        watStyle.BackColor = Color.FromArgb(167, 220, 246);
        watStyle.ForeColor = Color.FromArgb(0, 0, 255);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
        watStyle = MessageGrid.Styles.Add("watSummaryTopStyle2");
        watStyle.BackColor = Color.FromArgb(227, 211, 162);
        watStyle.ForeColor = Color.FromArgb(207, 64, 56);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
        
        
        watStyle = MessageGrid.Styles.Add("watSummaryTopStyleTitle");
        watStyle.BackColor = Color.FromArgb(192, 192, 192);
        watStyle.ForeColor = Color.FromArgb(13, 81, 115);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
        // The second Add registers another name based on the style just configured, so both names
        // start with the same look.
        watStyle = MessageGrid.Styles.Add("watSummaryTopStyleTitleDef", watStyle);

        watStyle = MessageGrid.Styles.Add("watSummaryTopStyleTitleLine");
        watStyle.BackColor = Color.FromArgb(192, 192, 192);
        watStyle.ForeColor = Color.FromArgb(89, 75, 29);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
        watStyle = MessageGrid.Styles.Add("watSummaryTopStyleTitleLineDef", watStyle);

        // Both branches add the same style names with different colours, so anything that refers
        // to these names works under either theme.
        if (Settings.Default.MessageThemeClassic)
        {
            watStyle = MessageGrid.Styles.Add("watHeaderStyle24");
            watStyle.ForeColor = Color.FromArgb(63, 202, 210);
            watStyle.BackColor = Color.White;
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle24a", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle24A");
            watStyle.ForeColor = Color.FromArgb(124, 115, 22);
            watStyle.BackColor = Color.White;
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add(StringDecoder.Decode(-2060362595), watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle19");
            watStyle.ForeColor = Color.FromArgb(0, 7, 145);
            watStyle.BackColor = Color.FromArgb(0, 199, 206);
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle19a", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21");
            watStyle.ForeColor = Color.FromArgb(205, 97, 164);
            watStyle.BackColor = Color.White;
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21a", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21A");
            watStyle.ForeColor = Color.FromArgb(205, 88, 98);
            watStyle.BackColor = Color.White;
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21Aa", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21b");
            watStyle.BackColor = Color.FromArgb(230, 191, 203);
            watStyle.ForeColor = Color.FromArgb(222, 25, 184);
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add(StringDecoder.Decode(-2060331897), watStyle);
        }
        else
        {
            watStyle = MessageGrid.Styles.Add("watHeaderStyle24");
            watStyle.ForeColor = Color.FromArgb(10, 81, 115);
            watStyle.BackColor = Color.WhiteSmoke;
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle24a", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle24A");
            watStyle.ForeColor = Color.FromArgb(13, 81, 115);
            watStyle.BackColor = Color.FromArgb(253, 208, 224);
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add(StringDecoder.Decode(-2060362595), watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle19");
            watStyle.BackColor = Color.FromArgb(167, 220, 246);
            watStyle.ForeColor = Color.FromArgb(13, 81, 115);
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle19a", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21");
            watStyle.ForeColor = Color.FromArgb(165, 130, 14);
            watStyle.BackColor = Color.WhiteSmoke;
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21a", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21A");
            watStyle.ForeColor = Color.FromArgb(89, 75, 29);
            watStyle.BackColor = Color.FromArgb(253, 208, 224);
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21Aa", watStyle);
            watStyle = MessageGrid.Styles.Add("watHeaderStyle21b");
            watStyle.BackColor = Color.FromArgb(227, 211, 162);
            watStyle.ForeColor = Color.FromArgb(89, 75, 29);
            watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
            watStyle = MessageGrid.Styles.Add(StringDecoder.Decode(-2060331897), watStyle);
        }

        // The styles from here on are added the same way under both themes.
        watStyle = MessageGrid.Styles.Add("watHeaderStyleticker");
        watStyle.ForeColor = Color.Black;
        watStyle.BackColor = Color.AliceBlue;
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);

        watStyle = MessageGrid.Styles.Add("watHeaderStyleCalendar");
        watStyle.ForeColor = Color.FromArgb(225, 225, 0);
        watStyle.BackColor = Color.FromArgb(36, 83, 125);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);

        watStyle = MessageGrid.Styles.Add("watHeaderStylePath1");
        watStyle.ForeColor = Color.FromArgb(5, 60, 160);
        watStyle.BackColor = Color.White;
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);

        watStyle = MessageGrid.Styles.Add(StringDecoder.Decode(-2060351662), watStyle);
        watStyle = MessageGrid.Styles.Add("watHeaderStyleLinkTFalse");
        watStyle.ForeColor = Color.FromArgb(193, 18, 160);
        watStyle.BackColor = Color.White;
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
        watStyle = MessageGrid.Styles.Add(StringDecoder.Decode(-2060351655), watStyle);

        watStyle = MessageGrid.Styles.Add("watHeaderStylePath1True");
        watStyle.ForeColor = Color.FromArgb(5, 60, 160);
        watStyle.BackColor = Color.FromArgb(166, 210, 255);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);

        watStyle = MessageGrid.Styles.Add("watHeaderStylepath1False");
        watStyle.ForeColor = Color.FromArgb(193, 18, 160);
        watStyle.BackColor = Color.FromArgb(247, 204, 240);
        watStyle.Font = new Font("Courier New", newSize, FontStyle.Bold);
    }

    /// <summary>
    /// Starts with the messages view active.
    /// </summary>
    private void MessageLogForm_Load(object sender, EventArgs e)
    {
        this.SetNewActivePanel(messagesTab, messagesPanel);
    }

    /// <summary>
    /// Left double-click acts on the hidden column 2 text of the clicked MessageGrid row; the user
    /// named "support" gets no action. Holding the queue lock blocks EnqueueMessage and the
    /// worker's dequeue while the handler runs. Text without '|' is sent as a single source value
    /// unless inputState equals a set value. Pipe text shorter than 10 characters is ignored;
    /// longer text must have at least 18 fields, because indexes up to 17 are read.
    /// </summary>
    private void MessageGrid_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // check if it was on a cell
        lock (watHub)
        {
            if (e.Button == MouseButtons.Left && AppState.userName != "support")
            {
                HitTestInfo hit = MessageGrid.HitTest(e.X, e.Y);
                if (hit.Row >= 0)
                {
                    int rgrid = hit.Row;
                    string snews;
                    try
                    {
                        // An empty cell has no value, so ToString throws and the handler ends
                        // here.
                        snews = MessageGrid[rgrid, 2].ToString();
                    }
                    catch (Exception es) { es.ToString(); return; }

                    if (!snews.Contains("|"))
                    {
                        string source = snews;
                        if (AppState.inputState != StringDecoder.Decode(-2060336272))
                        {
                            string caption = String.Format(StringDecoder.Decode(-2060349498), MessageGrid[rgrid, 1]);
                            Owner.ProfitView.SendMessage(StringDecoder.Decode(-2060331942), source, "watHeaderStyle19", caption, StringDecoder.Decode(-2060329385), String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
                            Owner.ProcessMessages();
                        }
                        return;
                    }
                    if (snews.Length < 10)
                    {
                        return;
                    }

                    string[] ln = snews.Split('|');
                    string magic = ln[12];
                    string userName = ln[15];
                    string impotanceText = ln[17];
                    string countItemsValue = ln[10];
                    string pathCal = ln[11];
                    string countItemsCalValue = StringDecoder.Decode(-2060329385);
                    double fn;
                    // A non-numeric field 5 becomes 0 and is sent as "0.00".
                    double.TryParse(ln[5], out fn);
                    string subTitle = ln[6];
                    string nameClient = ln[1];
                    string guid = String.Empty;

                    // Field 16 maps to a value. The call goes out only if that value still equals
                    // the starting default, so categories that map to a different value return
                    // without sending.
                    string category = ln[16];
                    if (category == StringDecoder.Decode(-2060351074))
                    {
                        countItemsCalValue = StringDecoder.Decode(-2060329385);
                    }
                    else if (category == StringDecoder.Decode(-2060325637))
                    {
                        countItemsCalValue = StringDecoder.Decode(-2060330136);
                    }
                    else if (category == StringDecoder.Decode(-2060351098))
                    {
                        countItemsCalValue = StringDecoder.Decode(-2060330085);
                    }
                    if (countItemsCalValue != StringDecoder.Decode(-2060329385))
                    {
                        return;
                    }
                    // Field 1 travels as nameClient here, with guid empty; the right-click handler
                    // sends the same field in the same argument position under the name guid.
                    Owner.ProfitView.SendMessage(StringDecoder.Decode(-2060330709), magic, userName, StringDecoder.Decode(-2060324191), countItemsCalValue, impotanceText, countItemsValue, pathCal, subTitle, fn.ToString("0.00"), nameClient, guid);
                    Owner.ProcessMessages();
                }
            }
        }
    }

    /// <summary>
    /// Right-click counterpart of the double-click handler, with no user check and different
    /// command and type arguments. It needs at least 5 characters and 2 fields to continue, but it
    /// still reads fields up to index 17, so rows need 18 fields. Here the category mapping only
    /// changes the value sent and never stops the call.
    /// </summary>
    private void MessageGrid_MouseClick(object sender, MouseEventArgs e)
    {
        // catch event click right mouse
        lock (watHub)
        {
            if (e.Button == MouseButtons.Right)
            {
                HitTestInfo hit = MessageGrid.HitTest(e.X, e.Y);
                if (hit.Row >= 0)
                {
                    int rgrid = hit.Row;
                    string snews;
                    try
                    {
                        snews = MessageGrid[rgrid, 2].ToString();
                    }
                    catch (Exception es) { es.ToString(); return; }

                    if (snews.Length < 5)
                    {
                        return;
                    }

                    string[] line = snews.Split('|');
                    if (line.Length < 2)
                    {
                        return;
                    }

                    string magic = line[12];
                    string userName = line[15];
                    string impotanceText = line[17];
                    string countItemsValue = line[10];
                    string pathCal = line[11];
                    string impotanceValue = StringDecoder.Decode(-2060329385);

                    string guid = line[1];
                    double fn;
                    double.TryParse(line[5], out fn);
                    string subTitle = line[6];
                    string nameClient = string.Empty;

                    string category = line[16];
                    if (category == StringDecoder.Decode(-2060351074))
                    {
                        impotanceValue = StringDecoder.Decode(-2060329385);
                    }
                    else if (category == StringDecoder.Decode(-2060325637))
                    {
                        impotanceValue = StringDecoder.Decode(-2060330136);
                    }
                    else if (category == StringDecoder.Decode(-2060351098))
                    {
                        impotanceValue = StringDecoder.Decode(-2060330085);
                    }
                    Owner.ProfitView.SendMessage(StringDecoder.Decode(-2060330717), magic, userName, StringDecoder.Decode(-2060324174), impotanceValue, impotanceText, countItemsValue, pathCal, subTitle, fn.ToString("0.00"), guid, nameClient);
                    Owner.ProcessMessages();                        
                }
            }
        }
    }

    private void MessageGrid_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control && e.KeyCode == Keys.C)
        {
            // Copies column 1 of the current row; an empty cell makes ToString throw.
            Clipboard.SetText(MessageGrid[MessageGrid.Row, 1].ToString());
        }
    }

    public void SetMessagesVisible(bool visible)
    {
        messagesPanel.Visible = visible;
    }

    internal void ResetState()
    {
    }

    /// <summary>
    /// Resets all three tabs to flat black and hides all three panels before styling the chosen
    /// pair, so exactly one panel is visible afterwards, even if it was already active.
    /// BringToFront keeps the fill-docked panel above its siblings.
    /// </summary>
    private void SetNewActivePanel(Label tab, Panel panel)
    {
        DetailsTab.ForeColor = Color.Black;
        DetailsTab.BorderStyle = BorderStyle.FixedSingle;
        detailsPanel.Visible = false;
        messagesTab.BorderStyle = BorderStyle.FixedSingle;
        messagesTab.ForeColor = Color.Black;
        messagesPanel.Visible = false;
        TreeTab.BorderStyle = BorderStyle.FixedSingle;
        TreeTab.ForeColor = Color.Black;
        treePanel.Visible = false;
        tab.ForeColor = Color.Blue;
        tab.BorderStyle = BorderStyle.Fixed3D;
        panel.Visible = true;
        panel.Dock = DockStyle.Fill;
        panel.BringToFront();
    }

    private void messagesTab_Click(object sender, EventArgs e)
    {
        SetNewActivePanel(messagesTab, messagesPanel);
    }

    private void DetailsTab_Click(object sender, EventArgs e)
    {
        SetNewActivePanel(DetailsTab, detailsPanel);
    }

    /// <summary>
    /// Rebuilds the tree each time the tab opens. Records are sorted with RecordTimeComparer, the
    /// four category nodes under the root are emptied, and each record adds its Author under the
    /// category node whose Name equals its Summary. A Summary that names no such node makes the
    /// indexer return null, which throws. ContainsKey keeps one node per author in each category.
    /// </summary>
    private void TreeTab_Click(object sender, EventArgs e)
    {
        SetNewActivePanel(TreeTab, treePanel);

        RecordStore.Records.Sort(new RecordTimeComparer());
        categoryTree.Nodes[StringDecoder.Decode(-2060369094)].Nodes[StringDecoder.Decode(-2060331107)].Nodes.Clear();
        categoryTree.Nodes[StringDecoder.Decode(-2060369094)].Nodes[StringDecoder.Decode(-2060331140)].Nodes.Clear();
        categoryTree.Nodes[StringDecoder.Decode(-2060369094)].Nodes[StringDecoder.Decode(-2060331118)].Nodes.Clear();
        categoryTree.Nodes[StringDecoder.Decode(-2060369094)].Nodes[StringDecoder.Decode(-2060331152)].Nodes.Clear();

        for (int i = 0; i < RecordStore.Records.Count; i++)
        {
            string dt = RecordStore.Records[i].Author;
            string CountName = RecordStore.Records[i].Summary;
            if (!categoryTree.Nodes[StringDecoder.Decode(-2060369094)].Nodes[CountName].Nodes.ContainsKey(dt))
                categoryTree.Nodes[StringDecoder.Decode(-2060369094)].Nodes[CountName].Nodes.Add(dt, dt);
        }
        categoryTree.ExpandAll();
    }
        
    /// <summary>
    /// Toggles between a borderless form and a sizable tool window; going borderless also turns on
    /// double buffering and a full redraw on resize.
    /// </summary>
    private void watTitle_Click(object sender, EventArgs e)
    {
        if(FormBorderStyle == FormBorderStyle.None)
        {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;                  
        }
        else
        {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
    }

    /// <summary>
    /// Refills CategoryGrid from RecordStore for the selected node. The root (level 0) shows
    /// nothing. A category node (level 1) matches records by Summary, and an author node (level 2)
    /// matches by Author across all categories. Each match is inserted at row 0, so the last
    /// matching record in list order ends up on top.
    /// </summary>
    private void categoryTree_AfterSelect(object sender, TreeViewEventArgs e)
    {
        CategoryGrid.Rows.Count = 0;
        TreeNode SelectedNode = this.categoryTree.SelectedNode;
        if (SelectedNode.Level != 0)
        {
            string SelectedNodeName = SelectedNode.Name;
            for (int i = 0; i < RecordStore.Records.Count; i++)
            {
                Record cal = RecordStore.Records[i];
                if ((SelectedNodeName == cal.Summary && SelectedNode.Level == 1) || (SelectedNodeName == cal.Author && SelectedNode.Level == 2))
                {

                    C1.Win.C1FlexGrid.Row NewItem;
                    NewItem = CategoryGrid.Rows.Insert(0);
                    NewItem[0] = cal.Title;
                    NewItem[1] = String.Format("{0}:{1}", cal.Author, cal.Source);
                    // Url holds the KPI pair; as in FillMessageGrid, two parts fill columns 2 and
                    // 3, and anything else fills only column 2.
                    string[] kpis = cal.Url.Split('|');
                    if (kpis.Length == 2)
                    {
                        NewItem[2] = kpis[0];
                        NewItem[3] = kpis[1];
                        CategoryGrid.SetCellImage(NewItem.Index, 3, IconResources.SecondKpiIcon());
                        CategoryGrid.SetCellImage(NewItem.Index, 2, IconResources.FirstKpiIcon());
                    }
                    else
                    {
                        CategoryGrid.SetCellImage(NewItem.Index, 2, IconResources.FirstKpiIcon());
                        NewItem[2] = kpis[0];
                        NewItem[3] = "";
                    }

                    NewItem[4] = String.Format(StringDecoder.Decode(-2060369066), cal.Status, cal.Owner, cal.Notes, cal.Location, cal.Reference);

                }
            }
        }
    }

    /// <summary>
    /// Sends WM_NCLBUTTONDOWN (0xA1) with HTCAPTION (2), so a left press on the header acts like a
    /// press on a title bar and the borderless form can be dragged.
    /// </summary>
    private void headerPanel_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0xA1, 0x2, 0);
        }
    }

    /// <summary>
    /// Resizes while a left drag on a sizer is active. The delta is the start point minus the
    /// current point, both relative to the sizer, and it is subtracted; moving 5 px right or down
    /// therefore grows the form by 5. The right and bottom sizers move with the form edge, so the
    /// next event measures from the new edge. Only the Tag values given to rightSizer and
    /// bottomSizer in InitializeComponent select the width and height branches.
    /// </summary>
    private void sizer_MouseMove(object sender, MouseEventArgs e)
    {
        Panel watPanel = (Panel)sender;

        if (this.watMove)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Calculating the new Form Size
                int new_Width = this.watX - e.X;
                int new_Height = this.watY - e.Y;

                if (watPanel.Tag.ToString() == StringDecoder.Decode(-2060347602))
                {
                    this.Width -= new_Width;
                }
                if (watPanel.Tag.ToString() == StringDecoder.Decode(-2060341542))
                {
                    this.Height -= new_Height;
                }
            }
        }
    }

    private void sizer_MouseDown(object sender, MouseEventArgs e)
    {
        // Records the press point in sizer coordinates and arms the drag.
        if (e.Button == MouseButtons.Left)
        {
            this.watMove = true;
            this.watX = e.X;
            this.watY = e.Y;
        }
    }

    private void sizer_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            this.watMove = false;
        }
    }

    private void MessageLogForm_Activated(object sender, EventArgs e)
    {
        // Active colours for the header and sizers; the Deactivate handler switches them to the
        // inactive ones.
        rightSizer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        leftSizer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        headerPanel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        bottomSizer.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
    }

    /// <summary>
    /// Shared click handler for DetailGrid and CategoryGrid. Only columns 2 and 3, the KPI cells,
    /// react, and only when the text contains '/' and one of the listed markers. For one marker the
    /// argument is /select, followed by the quoted path, e.g. a/b becomes /select,"a/b"; otherwise
    /// the raw path is passed. A click outside any row or on an empty cell throws, and the error is
    /// logged.
    /// </summary>
    private void linkGrid_MouseClick(object sender, MouseEventArgs e)
    {
        C1FlexGrid target = (C1FlexGrid)sender;
        try
        {
            HitTestInfo hit = target.HitTest(e.X, e.Y);
            if (hit.Column == 2 || hit.Column == 3)
            {
                string path = target[hit.Row, hit.Column].ToString();
                if (path.Contains(@"/"))
                {
                    if (path.Contains(StringDecoder.Decode(-2060369024)) || path.Contains(StringDecoder.Decode(-2060369009)))
                    {
                        string arg;
                        if (path.Contains(StringDecoder.Decode(-2060336189)))
                        {
                            arg = String.Format("/select,\"{0}\"", path);
                        }
                        else
                        {
                            arg = String.Format("{0}", path);
                        }
                        MainForm.ProcessWindowShow(StringDecoder.Decode(-2060325879), String.Empty, String.Empty, arg);
                    }
                    else if (path.Contains(StringDecoder.Decode(-2060369406)))
                    {
                        string arg = String.Format("{0}", path);
                        MainForm.ProcessWindowShow(StringDecoder.Decode(-2060325879), String.Empty, String.Empty, arg);
                    }
                }
            }
        }
        catch (Exception er)
        {
            MainForm.Logger.LogWrite(StringDecoder.Decode(-2060369319), er.ToString());
        }
    }

    /// <summary>
    /// Shows a hand cursor over KPI cells whose text contains any of the three markers the click
    /// handler checks, and the default cursor elsewhere; errors such as empty cells are ignored.
    /// </summary>
    private void linkGrid_MouseMove(object sender, MouseEventArgs e)
    {
        try
        {
            C1FlexGrid target = (C1FlexGrid)sender;
            HitTestInfo hit = target.HitTest(e.X, e.Y);
            if (hit.Type == HitTestTypeEnum.Cell)
            {
                if (hit.Column == 2 || hit.Column == 3)
                {
                    string path = target[hit.Row, hit.Column].ToString();
                    if (path.Contains(StringDecoder.Decode(-2060369406)) || path.Contains(StringDecoder.Decode(-2060369024)) || path.Contains(StringDecoder.Decode(-2060369009)))
                    {
                        if (Cursor.Current != Cursors.Hand)
                        {
                            Cursor.Current = Cursors.Hand;
                        }
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }
        catch (Exception) { }
    }

    private void MessageGrid_CellChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The icon is set before the flag flips. From false, the label shows the pause icon and
    /// following stops. The next click restores the scroll icon and following resumes.
    /// </summary>
    private void watScrollWaitingMessages_Click(object sender, EventArgs e)
    {
        if (watScroll)
        {
            scrollLabel.Image = IconResources.ScrollIcon();
        }
        else
        {
            scrollLabel.Image = IconResources.PauseIcon();
        }
        watScroll = !watScroll;
    }

    private void MessageLogForm_Deactivate(object sender, EventArgs e)
    {
        rightSizer.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        leftSizer.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        headerPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
        bottomSizer.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer setup. MessageGrid starts with no rows and no fixed header, and DetailGrid starts
    /// with two rows of fixed 20 px height. The root tree node and its four children get the Names
    /// that TreeTab_Click indexes, and the three sizers get the Tags that sizer_MouseMove compares.
    /// Both link grids share the same click and move handlers.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageLogForm));
        TreeNode treeNode1 = new TreeNode(StringDecoder.Decode(-2060369289));
        TreeNode treeNode2 = new TreeNode(StringDecoder.Decode(-2060369305));
        TreeNode treeNode3 = new TreeNode(StringDecoder.Decode(-2060369254));
        TreeNode treeNode4 = new TreeNode(StringDecoder.Decode(-2060331152));
        TreeNode treeNode5 = new TreeNode(StringDecoder.Decode(-2060369270), new TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4 });
        this.MessageGrid = new C1FlexGrid();
        this.DetailGrid = new C1FlexGrid();
        this.headerPanel = new Panel();
        this.scrollLabel = new Label();
        this.borderButton = new Button();
        this.TreeTab = new Label();
        this.DetailsTab = new Label();
        this.messagesTab = new Label();
        this.messagesPanel = new Panel();
        this.detailsPanel = new Panel();
        this.treePanel = new Panel();
        this.CategoryGrid = new C1FlexGrid();
        this.categoryTree = new TreeView();
        this.rightSizer = new Panel();
        this.leftSizer = new Panel();
        this.bottomSizer = new Panel();
        ((System.ComponentModel.ISupportInitialize)(this.MessageGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).BeginInit();
        this.headerPanel.SuspendLayout();
        this.messagesPanel.SuspendLayout();
        this.detailsPanel.SuspendLayout();
        this.treePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.CategoryGrid)).BeginInit();
        this.SuspendLayout();
        // 
        // MessageGrid
        // 
        this.MessageGrid.AllowDragging = AllowDraggingEnum.None;
        this.MessageGrid.AllowEditing = false;
        this.MessageGrid.AllowSorting = AllowSortingEnum.None;
        this.MessageGrid.BackColor = SystemColors.Window;
        this.MessageGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
        this.MessageGrid.ColumnInfo = StringDecoder.Decode(-2060369218);
        this.MessageGrid.Dock = DockStyle.Fill;
        this.MessageGrid.ExtendLastCol = true;
        this.MessageGrid.Font = new Font(StringDecoder.Decode(-2060332796), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.MessageGrid.ForeColor = SystemColors.WindowText;
        this.MessageGrid.HighLight = HighLightEnum.Never;
        this.MessageGrid.Location = new Point(0, 0);
        this.MessageGrid.Margin = new Padding(0);
        this.MessageGrid.Name = StringDecoder.Decode(-2060369181);
        this.MessageGrid.Rows.Count = 0;
        this.MessageGrid.Rows.Fixed = 0;
        this.MessageGrid.ScrollBars = ScrollBars.Vertical;
        this.MessageGrid.Size = new Size(749, 109);
        this.MessageGrid.Styles = new CellStyleCollection(resources.GetString(StringDecoder.Decode(-2060369648)));
        this.MessageGrid.TabIndex = 2;
        this.MessageGrid.MouseClick += new MouseEventHandler(this.MessageGrid_MouseClick);
        this.MessageGrid.MouseDoubleClick += new MouseEventHandler(this.MessageGrid_MouseDoubleClick);
        this.MessageGrid.KeyDown += new KeyEventHandler(this.MessageGrid_KeyDown);
        // 
        // DetailGrid
        // 
        this.DetailGrid.AllowDragging = AllowDraggingEnum.None;
        this.DetailGrid.AllowEditing = false;
        this.DetailGrid.AllowMerging = AllowMergingEnum.RestrictCols;
        this.DetailGrid.AllowSorting = AllowSortingEnum.None;
        this.DetailGrid.BackColor = SystemColors.Window;
        this.DetailGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
        this.DetailGrid.ColumnInfo = StringDecoder.Decode(-2060369656);
        this.DetailGrid.Dock = DockStyle.Fill;
        this.DetailGrid.ExtendLastCol = true;
        this.DetailGrid.Font = new Font(StringDecoder.Decode(-2060332796), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.DetailGrid.ForeColor = SystemColors.WindowText;
        this.DetailGrid.HighLight = HighLightEnum.Never;
        this.DetailGrid.Location = new Point(0, 0);
        this.DetailGrid.Name = StringDecoder.Decode(-2060369539);
        this.DetailGrid.Rows.Count = 2;
        this.DetailGrid.Rows.Fixed = 0;
        this.DetailGrid.Rows.MaxSize = 20;
        this.DetailGrid.Rows.MinSize = 20;
        this.DetailGrid.Size = new Size(754, 125);
        this.DetailGrid.Styles = new CellStyleCollection(resources.GetString(StringDecoder.Decode(-2060369556)));
        this.DetailGrid.TabIndex = 3;
        this.DetailGrid.Tree.Column = 4;
        this.DetailGrid.MouseClick += new MouseEventHandler(this.linkGrid_MouseClick);
        this.DetailGrid.MouseMove += new MouseEventHandler(this.linkGrid_MouseMove);
        // 
        // headerPanel
        // 
        this.headerPanel.BackColor = SystemColors.GradientActiveCaption;
        this.headerPanel.Controls.Add(this.scrollLabel);
        this.headerPanel.Controls.Add(this.borderButton);
        this.headerPanel.Controls.Add(this.TreeTab);
        this.headerPanel.Controls.Add(this.DetailsTab);
        this.headerPanel.Controls.Add(this.messagesTab);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Location = new Point(5, 0);
        this.headerPanel.Name = StringDecoder.Decode(-2060324794);
        this.headerPanel.Size = new Size(808, 25);
        this.headerPanel.TabIndex = 3;
        this.headerPanel.MouseDown += new MouseEventHandler(this.headerPanel_MouseDown);
        // 
        // scrollLabel
        // 
        this.scrollLabel.Dock = DockStyle.Left;
        this.scrollLabel.Image = IconResources.ScrollIcon();
        this.scrollLabel.Location = new Point(0, 0);
        this.scrollLabel.Name = StringDecoder.Decode(-2060332362);
        this.scrollLabel.Size = new Size(23, 25);
        this.scrollLabel.TabIndex = 10;
        this.scrollLabel.Text = StringDecoder.Decode(-2060369530);
        this.scrollLabel.Click += new EventHandler(this.watScrollWaitingMessages_Click);
        // 
        // borderButton
        // 
        this.borderButton.BackColor = Color.Transparent;
        this.borderButton.Dock = DockStyle.Right;
        this.borderButton.Location = new Point(783, 0);
        this.borderButton.Name = StringDecoder.Decode(-2060369521);
        this.borderButton.Size = new Size(25, 25);
        this.borderButton.TabIndex = 8;
        this.borderButton.UseVisualStyleBackColor = false;
        this.borderButton.Visible = false;
        this.borderButton.Click += new EventHandler(this.watTitle_Click);
        // 
        // TreeTab
        // 
        this.TreeTab.BorderStyle = BorderStyle.FixedSingle;
        this.TreeTab.FlatStyle = FlatStyle.Popup;
        this.TreeTab.Location = new Point(193, 2);
        this.TreeTab.Name = StringDecoder.Decode(-2060369479);
        this.TreeTab.Size = new Size(91, 20);
        this.TreeTab.TabIndex = 6;
        this.TreeTab.Text = StringDecoder.Decode(-2060369456);
        this.TreeTab.TextAlign = ContentAlignment.MiddleCenter;
        this.TreeTab.Click += new EventHandler(this.TreeTab_Click);
        // 
        // DetailsTab
        // 
        this.DetailsTab.BorderStyle = BorderStyle.FixedSingle;
        this.DetailsTab.FlatStyle = FlatStyle.Popup;
        this.DetailsTab.Location = new Point(98, 2);
        this.DetailsTab.Name = StringDecoder.Decode(-2060369468);
        this.DetailsTab.Size = new Size(91, 20);
        this.DetailsTab.TabIndex = 5;
        this.DetailsTab.Text = StringDecoder.Decode(-2060369417);
        this.DetailsTab.TextAlign = ContentAlignment.MiddleCenter;
        this.DetailsTab.Click += new EventHandler(this.DetailsTab_Click);
        // 
        // messagesTab
        // 
        this.messagesTab.BorderStyle = BorderStyle.Fixed3D;
        this.messagesTab.FlatStyle = FlatStyle.Popup;
        this.messagesTab.Location = new Point(30, 2);
        this.messagesTab.Name = StringDecoder.Decode(-2060345869);
        this.messagesTab.Size = new Size(63, 20);
        this.messagesTab.TabIndex = 4;
        this.messagesTab.Text = StringDecoder.Decode(-2060350812);
        this.messagesTab.TextAlign = ContentAlignment.MiddleCenter;
        this.messagesTab.Click += new EventHandler(this.messagesTab_Click);
        // 
        // messagesPanel
        // 
        this.messagesPanel.Controls.Add(this.MessageGrid);
        this.messagesPanel.Location = new Point(8, 31);
        this.messagesPanel.Name = StringDecoder.Decode(-2060369430);
        this.messagesPanel.Size = new Size(749, 109);
        this.messagesPanel.TabIndex = 4;
        // 
        // detailsPanel
        // 
        this.detailsPanel.Controls.Add(this.DetailGrid);
        this.detailsPanel.Location = new Point(8, 143);
        this.detailsPanel.Name = StringDecoder.Decode(-2060369896);
        this.detailsPanel.Size = new Size(754, 125);
        this.detailsPanel.TabIndex = 4;
        // 
        // treePanel
        // 
        this.treePanel.Controls.Add(this.CategoryGrid);
        this.treePanel.Controls.Add(this.categoryTree);
        this.treePanel.Location = new Point(5, 274);
        this.treePanel.Name = StringDecoder.Decode(-2060369909);
        this.treePanel.Size = new Size(754, 116);
        this.treePanel.TabIndex = 5;
        // 
        // CategoryGrid
        // 
        this.CategoryGrid.AllowDragging = AllowDraggingEnum.None;
        this.CategoryGrid.AllowEditing = false;
        this.CategoryGrid.AllowSorting = AllowSortingEnum.None;
        this.CategoryGrid.BackColor = SystemColors.Window;
        this.CategoryGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
        this.CategoryGrid.ColumnInfo = StringDecoder.Decode(-2060369886);
        this.CategoryGrid.Dock = DockStyle.Fill;
        this.CategoryGrid.ExtendLastCol = true;
        this.CategoryGrid.Font = new Font(StringDecoder.Decode(-2060332796), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.CategoryGrid.ForeColor = SystemColors.WindowText;
        this.CategoryGrid.HighLight = HighLightEnum.Never;
        this.CategoryGrid.Location = new Point(150, 0);
        this.CategoryGrid.Name = StringDecoder.Decode(-2060369666);
        this.CategoryGrid.Rows.Count = 1;
        this.CategoryGrid.Rows.Fixed = 0;
        this.CategoryGrid.ScrollBars = ScrollBars.Vertical;
        this.CategoryGrid.Size = new Size(604, 116);
        this.CategoryGrid.Styles = new CellStyleCollection(resources.GetString(StringDecoder.Decode(-2060368112)));
        this.CategoryGrid.TabIndex = 4;
        this.CategoryGrid.Tree.Column = 4;
        this.CategoryGrid.MouseClick += new MouseEventHandler(this.linkGrid_MouseClick);
        this.CategoryGrid.MouseMove += new MouseEventHandler(this.linkGrid_MouseMove);
        // 
        // categoryTree
        // 
        this.categoryTree.Dock = DockStyle.Left;
        this.categoryTree.Location = new Point(0, 0);
        this.categoryTree.Name = StringDecoder.Decode(-2060368115);
        treeNode1.Name = StringDecoder.Decode(-2060331107);
        treeNode1.Text = StringDecoder.Decode(-2060369289);
        treeNode2.Name = StringDecoder.Decode(-2060331140);
        treeNode2.Text = StringDecoder.Decode(-2060369305);
        treeNode3.Name = StringDecoder.Decode(-2060331118);
        treeNode3.Text = StringDecoder.Decode(-2060369254);
        treeNode4.Name = StringDecoder.Decode(-2060331152);
        treeNode4.Text = StringDecoder.Decode(-2060331152);
        treeNode5.Name = StringDecoder.Decode(-2060369094);
        treeNode5.Text = StringDecoder.Decode(-2060369270);
        this.categoryTree.Nodes.AddRange(new TreeNode[] { treeNode5 });
        this.categoryTree.Size = new Size(150, 116);
        this.categoryTree.TabIndex = 0;
        this.categoryTree.AfterSelect += new TreeViewEventHandler(this.categoryTree_AfterSelect);
        // 
        // rightSizer
        // 
        this.rightSizer.BackColor = SystemColors.GradientActiveCaption;
        this.rightSizer.Cursor = Cursors.SizeWE;
        this.rightSizer.Dock = DockStyle.Right;
        this.rightSizer.Location = new Point(813, 0);
        this.rightSizer.Name = StringDecoder.Decode(-2060342259);
        this.rightSizer.Size = new Size(5, 144);
        this.rightSizer.TabIndex = 6;
        this.rightSizer.Tag = StringDecoder.Decode(-2060347602);
        this.rightSizer.MouseDown += new MouseEventHandler(this.sizer_MouseDown);
        this.rightSizer.MouseMove += new MouseEventHandler(this.sizer_MouseMove);
        this.rightSizer.MouseUp += new MouseEventHandler(this.sizer_MouseUp);
        // 
        // leftSizer
        // 
        this.leftSizer.BackColor = SystemColors.GradientActiveCaption;
        this.leftSizer.Cursor = Cursors.Default;
        this.leftSizer.Dock = DockStyle.Left;
        this.leftSizer.Location = new Point(0, 0);
        this.leftSizer.Name = StringDecoder.Decode(-2060342238);
        this.leftSizer.Size = new Size(5, 144);
        this.leftSizer.TabIndex = 7;
        this.leftSizer.Tag = StringDecoder.Decode(-2060342190);
        this.leftSizer.MouseDown += new MouseEventHandler(this.sizer_MouseDown);
        this.leftSizer.MouseMove += new MouseEventHandler(this.sizer_MouseMove);
        this.leftSizer.MouseUp += new MouseEventHandler(this.sizer_MouseUp);
        // 
        // bottomSizer
        // 
        this.bottomSizer.BackColor = SystemColors.GradientActiveCaption;
        this.bottomSizer.Cursor = Cursors.SizeNS;
        this.bottomSizer.Dock = DockStyle.Bottom;
        this.bottomSizer.ForeColor = SystemColors.ControlDarkDark;
        this.bottomSizer.Location = new Point(0, 144);
        this.bottomSizer.Name = StringDecoder.Decode(-2060342183);
        this.bottomSizer.Size = new Size(818, 5);
        this.bottomSizer.TabIndex = 8;
        this.bottomSizer.Tag = StringDecoder.Decode(-2060341542);
        this.bottomSizer.MouseDown += new MouseEventHandler(this.sizer_MouseDown);
        this.bottomSizer.MouseMove += new MouseEventHandler(this.sizer_MouseMove);
        this.bottomSizer.MouseUp += new MouseEventHandler(this.sizer_MouseUp);
        // 
        // MessageLogForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(818, 149);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.rightSizer);
        this.Controls.Add(this.leftSizer);
        this.Controls.Add(this.bottomSizer);
        this.Controls.Add(this.treePanel);
        this.Controls.Add(this.detailsPanel);
        this.Controls.Add(this.messagesPanel);
        this.FormBorderStyle = FormBorderStyle.None;
        this.Name = StringDecoder.Decode(-2060329736);
        this.Text = StringDecoder.Decode(-2060350812);
        this.Activated += new EventHandler(this.MessageLogForm_Activated);
        this.Deactivate += new EventHandler(this.MessageLogForm_Deactivate);
        this.Load += new EventHandler(this.MessageLogForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.MessageGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).EndInit();
        this.headerPanel.ResumeLayout(false);
        this.messagesPanel.ResumeLayout(false);
        this.detailsPanel.ResumeLayout(false);
        this.treePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.CategoryGrid)).EndInit();
        this.ResumeLayout(false);
    }

    private sealed partial class StatusTextState
    {
        /// <summary>
        /// Set by NewMessageStatusHead before Apply is invoked on the UI thread.
        /// </summary>
        public MessageLogForm Owner;
        /// <summary>
        /// Text carried by a Kind 3 message.
        /// </summary>
        public string Text;
    }

    private sealed class CapsMessageState
    {
        public MessageLogForm Owner;
        /// <summary>
        /// Parts of a Kind 2 message; CapsLookupState reads entries 0 and 1.
        /// </summary>
        public string[] Parts;
    }

    private sealed partial class CapsLookupState
    {
        /// <summary>
        /// Chosen by NewMessageStatus from Parts[0].
        /// </summary>
        public string Caption;
        /// <summary>
        /// Parts[1] split on '|', with the first entry trimmed before the lookup.
        /// </summary>
        public string[] Fields;
        /// <summary>
        /// Filled through the out parameter of Owner.LookupSite for the first field.
        /// </summary>
        public string ResolvedName;
        /// <summary>
        /// Gives the lookup access to the message parts it was built from.
        /// </summary>
        public CapsMessageState ParentState;
    }

    private sealed partial class MessagePartsState
    {
        public MessageLogForm Owner;
        /// <summary>
        /// Parts of a Kind 1 message, passed through unchanged from the queue.
        /// </summary>
        public string[] Parts;
        /// <summary>
        /// The message text that accompanied the parts in the PacketMessage.
        /// </summary>
        public string Source;
    }
}
