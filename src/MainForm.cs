using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The main window: opens the message log and feeds it what the trading server sends.
/// </summary>
public sealed partial class MainForm : Form
{
    /// <summary>
    /// Detail messages whose priority is above this queue their ticker and date in CurrentUser.
    /// </summary>
    public static int OpenOrderCount;

    public static Queue<string[]> CurrentUser = new Queue<string[]>();

    public MessageLogForm MessageLog;

    public ProfitView ProfitView;

    public MainForm()
    {
        this.Name = "MainForm";
        this.Text = "Vtrade";
        this.ClientSize = new Size(1000, 700);
        this.ProfitView = new ProfitView(message => this.MessageLog.EnqueueMessage(message));
        this.Load += new EventHandler(this.MainForm_Load);
    }

    public static bool IsFirstRun
    {
        get { return AppState.isFirstRun; }
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        this.MessageLog = new MessageLogForm(this);
        this.MessageLog.Show();
        try
        {
            this.ProfitView.Connect();
        }
        catch (Exception ex)
        {
            Logger.LogWrite("Connect", ex.Message);
        }
    }

    /// <summary>
    /// Title and caption of a site from the committed AppState.lookupRules; empty for an unknown key.
    /// </summary>
    public void LookupSite(string key, out string title, out string caption)
    {
        LookupRule rule;
        if (AppState.lookupRules.TryGetValue(key, out rule))
        {
            title = rule.Title;
            caption = rule.Caption;
        }
        else
        {
            title = string.Empty;
            caption = string.Empty;
        }
    }

    /// <summary>
    /// Sends the queued ProfitView messages; a failure is logged and they stay queued.
    /// </summary>
    public void ProcessMessages()
    {
        try
        {
            this.ProfitView.ProcessMessages();
        }
        catch (Exception ex)
        {
            Logger.LogWrite("ProcessMessages", ex.Message);
        }
    }

    public static void ProcessWindowShow(string fileName, string verb, string workingDirectory, string arguments)
    {
        ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
        info.Verb = verb;
        info.WorkingDirectory = workingDirectory;
        Process.Start(info);
    }

    public static class Logger
    {
        /// <summary>
        /// Appends a line to Vtrade.log in the working folder.
        /// </summary>
        public static void LogWrite(string source, string text)
        {
            lock (typeof(Logger))
            {
                File.AppendAllText("Vtrade.log", String.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, source, text, Environment.NewLine));
            }
        }
    }

    private sealed class FormContext
    {
        public MainForm FormRef;
        /// <summary>
        /// Untyped and may be left null, so readers must check it and cast it.
        /// </summary>
        public object State;
    }

    private sealed class FormTextContext
    {
        public MainForm FormRef;
        public string Text;
    }

    /// <summary>
    /// Nothing here checks that StepValue is nonzero or that it points from StartValue toward
    /// EndValue.
    /// </summary>
    private sealed class LayoutContext
    {
        public MainForm Owner;
        public StockQuote Target;
        public double StartValue;
        public double EndValue;
        public double StepValue;
    }

    private sealed class LabelContext
    {
        public string Label;
        public MainForm Owner;
    }

    /// <summary>
    /// This is a value type, so each assignment copies it, and both fields start at zero.
    /// </summary>
    public struct LastInputInfo
    {
        public uint Id;
        public int Index;
    }
}
