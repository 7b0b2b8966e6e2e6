// Stand-in for the web script that the daily gift asks for the time: a small HTTP server on 127.0.0.1,
// on a free port, that answers every request with this machine's current time as text that
// DateTime.Parse reads. Start returns its URL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class TimeServer
{
    public static string Start()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // A thread of its own, so that waiting for requests holds no pool thread that fetches need.
        new Thread(() =>
        {
            while (true)
            {
                try
                {
                    using TcpClient client = listener.AcceptTcpClient();
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    string body = DateTime.Now.ToString("s");
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
                }
                catch (IOException) { }
            }
        }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
    }
}
