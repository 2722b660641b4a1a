/*
 * Stand-in for the websites demotywatory.pl, demotivatoren.com and demotivatorsite.com, which
 * can't be reached here. It is used as the HTTP proxy, so a request names the whole address the
 * provider asked for. A provider's random page answers a few slides picked at random from the set
 * below, in that site's markup; a picture's address answers a one-colour BMP made here, the large
 * picture bigger than its thumbnail; anything else answers 404.
 * Start: dotnet run --project stubs/Sites -- 8087 (serves on 127.0.0.1 only).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Sites
{
    public class Server : IDisposable
    {
        public static readonly string[] Titles =
        {
            "Monday", "Coffee & deadlines", "Teamwork", "Ambition", "Patience", "Success", "Meetings", "Weekend"
        };

        static readonly Dictionary<string, string> Pages = new Dictionary<string, string>
        {
            { "http://demotywatory.pl/losuj", "<div class=\"demotivator\" id=\"demot{0}\"><h1 class=\"demot\">{1}</h1><div id=\"demotivatorImage\">"
                + "<img class=\"demot\" src=\"http://demotywatory.pl/pics/{0}_thumb.bmp\" bigurl=\"http://demotywatory.pl/pics/{0}.bmp\"></div></div>" },
            { "http://demotivatoren.com/random", "<div class=\"demot\"><h3>{1}</h3><div class=\"demotimg\"><img src=\"http://demotivatoren.com/pics/{0}.bmp\"></div></div>" },
            { "http://demotivatorsite.com/random.php", "<div id=\"image-box\"><img src=\"http://demotivatorsite.com/pics/{0}.bmp\" alt=\"{1}\"></div>" }
        };

        static readonly Regex PictureAddress = new Regex(@"^http://(demotywatory\.pl|demotivatoren\.com|demotivatorsite\.com)/pics/(\d+)(_thumb)?\.bmp$");

        readonly TcpListener listener;
        readonly Random random = new Random();

        public Server(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            using (var server = new Server(int.Parse(args[0])))
            {
                Console.WriteLine("Serving the sites on 127.0.0.1:" + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>The picture of the given number: a BMP of its own colour, 32 pixels square, or 8 as a thumbnail.</summary>
        public static byte[] Picture(int number, bool large)
        {
            var size = large ? 32 : 8;
            var pixels = size * size * 3;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(Encoding.ASCII.GetBytes("BM"));
            // File header, then the bitmap header: one plane (0x0001) of 24 bits a pixel (0x18), not compressed.
            foreach (var value in new[] { 54 + pixels, 0, 54, 40, size, size, 0x180001, 0, pixels, 2835, 2835, 0, 0 })
                writer.Write(value);
            for (var i = 0; i < size * size; i++)
                writer.Write(new[] { (byte)(number * 40), (byte)(255 - number * 30), (byte)(number * 90) });
            return stream.ToArray();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(x => Answer(client));
                }
            }
            catch (SocketException)
            {
            }
        }

        void Answer(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var address = (reader.ReadLine() ?? "").Split(' ').ElementAtOrDefault(1) ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }

                string page;
                var picture = PictureAddress.Match(address);
                if (Pages.TryGetValue(address, out page))
                    Write(stream, "200 OK", "text/html; charset=utf-8", Encoding.UTF8.GetBytes(Page(page)));
                else if (picture.Success)
                    Write(stream, "200 OK", "image/bmp", Picture(int.Parse(picture.Groups[2].Value), !picture.Groups[3].Success));
                else
                    Write(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found"));
            }
        }

        string Page(string entry)
        {
            int[] numbers;
            lock (random)
            {
                numbers = Enumerable.Range(0, Titles.Length).OrderBy(x => random.Next()).Take(3).ToArray();
            }
            var entries = numbers.Select(x => string.Format(entry, x, WebUtility.HtmlEncode(Titles[x])));
            return "<!DOCTYPE html><html><head><title>Random</title></head><body>" + string.Concat(entries) + "</body></html>";
        }

        static void Write(Stream stream, string status, string type, byte[] body)
        {
            var head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
