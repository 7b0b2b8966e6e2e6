// Stand-in for Unity's WWW: fetches an http(s) or file URL in the background through .NET's HTTP
// client and file reads. A coroutine that yields it waits until isDone.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        byte[] bytes;
        volatile bool done;

        public WWW(string url)
        {
            Task.Run(async () =>
            {
                try
                {
                    var uri = new Uri(url);
                    bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : await client.GetByteArrayAsync(uri);
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                done = true;
            });
        }

        public bool isDone => done;
        // Null on success; otherwise what failed.
        public string error { get; private set; }
        public string text => bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);

        // A texture of the fetched PNG's size, read from its header; null when the bytes are no PNG.
        public Texture2D texture => bytes != null && bytes.Length >= 24 && Encoding.ASCII.GetString(bytes, 1, 3) == "PNG"
            ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)))
            : null;
    }
}
