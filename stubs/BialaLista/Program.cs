// Stand-in for the VAT white-list API (wl-api.mf.gov.pl), which cannot be reached here: answers
// GET /api/search/nip/{nip}?date=YYYY-MM-DD from firmy.json beside the program, on 127.0.0.1 and
// the port given as the first argument.
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BialaLista
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            Start(port);
            Console.WriteLine($"Biała Lista VAT (stand-in) na http://127.0.0.1:{port}/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            var firmy = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firmy.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    var (status, body) = Answer(firmy, context.Request.Url.AbsolutePath, context.Request.QueryString["date"]);
                    var bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
                    context.Response.StatusCode = status;
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static (int, JObject) Answer(JArray firmy, string path, string date)
        {
            // Only the search by one NIP is answered; the public white-list API also offers
            // searches by REGON and bank account, batch searches and account checks, which here
            // all fall through to 404.
            var match = Regex.Match(path, "^/api/search/nip/([^/]*)$");
            if (!match.Success) return (404, Error("WL-404", "Nieznany adres " + path));
            var nip = match.Groups[1].Value;
            if (!Regex.IsMatch(nip, @"^\d{10}$")) return (400, Error("WL-113", $"Pole 'nip' ma nieprawidłową długość lub format ({nip})."));
            if (date == null || !DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                return (400, Error("WL-103", $"Pole 'date' ma nieprawidłowy format ({date})."));
            var subject = firmy.OfType<JObject>().FirstOrDefault(f => (string)f["nip"] == nip);
            return (200, new JObject
            {
                ["result"] = new JObject
                {
                    ["subject"] = subject ?? (JToken)JValue.CreateNull(),
                    ["requestId"] = Guid.NewGuid().ToString("N").Substring(0, 10),
                    ["requestDateTime"] = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss")
                }
            });
        }

        private static JObject Error(string code, string message) => new() { ["code"] = code, ["message"] = message };
    }
}
