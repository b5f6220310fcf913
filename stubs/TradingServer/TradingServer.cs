// Stand-in for the trading server that ProfitView sends orders to; the real one can't be had.
// It listens on 127.0.0.1, records and prints each line a client sends (one order or message,
// tab-separated fields), and sends every line typed on its standard input to all clients
// ("kind TAB text TAB part TAB part ...", which the client shows in its message log).
// Run: mono TradingServer.exe [port]   (port 7780 by default, the client's ProfitServerPort)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class TradingServer
{
    private readonly TcpListener listener;
    private readonly List<StreamWriter> clients = new List<StreamWriter>();
    public readonly List<string> Received = new List<string>();

    public TradingServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    public static void Main(string[] args)
    {
        TradingServer server = new TradingServer(args.Length > 0 ? int.Parse(args[0]) : 7780);
        server.Start();
        Console.WriteLine("listening on 127.0.0.1:{0}", server.Port);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            server.Push(line);
        }
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        Thread th = new Thread(Accept);
        th.IsBackground = true;
        th.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    /// <summary>Sends one line to every connected client; a client that is gone is dropped.</summary>
    public void Push(string line)
    {
        lock (clients)
        {
            foreach (StreamWriter writer in clients.ToArray())
            {
                try
                {
                    writer.WriteLine(line);
                    writer.Flush();
                }
                catch (IOException)
                {
                    clients.Remove(writer);
                }
            }
        }
    }

    private void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (clients)
                {
                    clients.Add(new StreamWriter(client.GetStream(), new UTF8Encoding(false)));
                }
                Thread th = new Thread(() => Read(client));
                th.IsBackground = true;
                th.Start();
            }
        }
        catch (Exception)
        {
            // Stop() closed the listener; a stopped server accepts no more clients.
        }
    }

    private void Read(TcpClient client)
    {
        try
        {
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                lock (Received)
                {
                    Received.Add(line);
                }
                Console.WriteLine("received: {0}", line);
            }
        }
        catch (IOException)
        {
        }
    }
}
