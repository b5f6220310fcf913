using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Vtrade.Properties;

/// <summary>
/// The trading-side message channel, over TCP to the trading server named by the settings
/// ProfitServerHost and ProfitServerPort. SendMessage queues a message and ProcessMessages sends
/// the queue, one line of tab-separated fields a message. Each line the server sends,
/// "kind TAB text TAB part TAB part ...", is handed on as a PacketMessage.
/// </summary>
public sealed class ProfitView
{
    private readonly Queue<string> outbox = new Queue<string>();
    private readonly Action<PacketMessage> received;
    private TcpClient client;
    private StreamWriter writer;

    public ProfitView(Action<PacketMessage> received)
    {
        this.received = received;
    }

    public void Connect()
    {
        client = new TcpClient(Settings.Default.ProfitServerHost, Settings.Default.ProfitServerPort);
        writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
        StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
        Thread th = new Thread(() => Read(reader));
        th.IsBackground = true;
        th.Start();
    }

    private void Read(StreamReader reader)
    {
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] fields = line.Split('\t');
                PacketMessage message = new PacketMessage();
                int.TryParse(fields[0], out message.Kind);
                message.Text = fields.Length > 1 ? fields[1] : string.Empty;
                message.Parts = fields.Skip(2).ToArray();
                received(message);
            }
        }
        catch (IOException ex)
        {
            MainForm.Logger.LogWrite("ProfitView", ex.Message);
        }
    }

    public void SendMessage(string command, string target, string user, string action, string value, string importance, string count, string path, string subTitle, string amount, string client, string id)
    {
        lock (outbox)
        {
            outbox.Enqueue(String.Join("\t", command, target, user, action, value, importance, count, path, subTitle, amount, client, id));
        }
    }

    /// <summary>
    /// Connects first when there is no live connection; a message leaves the queue once written.
    /// </summary>
    public void ProcessMessages()
    {
        lock (outbox)
        {
            if (client == null || !client.Connected)
            {
                Connect();
            }
            while (outbox.Count > 0)
            {
                writer.WriteLine(outbox.Peek());
                writer.Flush();
                outbox.Dequeue();
            }
        }
    }
}
