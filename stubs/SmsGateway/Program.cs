// Stands in for the SMS gateway (SMS brána's smsconnect/http.php, an outside paid service that can't be
// had here) that ME.ThirdParty.SMSBrana.Manager.SendSMSRaw posts to. It listens on 127.0.0.1 at the port
// it is given and answers the one action the client sends:
//   POST <any path>?login=L&password=P&action=xml_queue   body: <queue><sms><number/><message/>…</sms>…</queue>
// with <result><err/><price/><sms_count/><credit/><sms_id/></result>. err 0 is OK; as the gateway does,
// 2 is an unknown login, 3 a wrong password, 6 an unknown action, 9 too little credit, 10 an empty number,
// 11 an empty text. Each SMS costs PricePerSms per 160 characters (153 for a longer text's parts).
// The account (login, password, credit, last sms_id) lives in <data>/account.txt, made on first start
// from --login/--password/--credit; each message sent is a line of <data>/messages.txt
// (sms_id, time, number, text, tab-separated).
//
// Usage: SmsGateway --port 8090 [--data ./sms-data] [--login sms --password sms123 --credit 500]
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;

namespace SmsGateway;

public static class Program
{
    const decimal PricePerSms = 1.10m;
    static readonly object Lock = new object();

    public static int Main(string[] args)
    {
        int port = 0;
        string dataDir = "sms-data", login = "sms", password = "sms123", credit = "500";
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            string next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value after " + a);
            switch (a)
            {
                case "--port": port = int.Parse(next()); break;
                case "--data": dataDir = next(); break;
                case "--login": login = next(); break;
                case "--password": password = next(); break;
                case "--credit": credit = next(); break;
                default:
                    Console.Error.WriteLine("unknown argument " + a);
                    return Usage();
            }
        }
        if (port <= 0) return Usage();

        dataDir = Path.GetFullPath(dataDir);
        Directory.CreateDirectory(dataDir);
        string accountFile = Path.Combine(dataDir, "account.txt");
        if (!File.Exists(accountFile))
            File.WriteAllLines(accountFile, new[] { login, password, credit, "0" });

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine($"SMS gateway stand-in on http://127.0.0.1:{port}/smsconnect/http.php, data in {dataDir}");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            Task.Run(() => Answer(context, dataDir));
        }
    }

    static int Usage()
    {
        Console.Error.WriteLine("usage: SmsGateway --port N [--data DIR] [--login L --password P --credit C]");
        return 2;
    }

    static void Answer(HttpListenerContext context, string dataDir)
    {
        string body;
        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            body = reader.ReadToEnd();
        string result;
        try
        {
            lock (Lock)
                result = Queue(context.Request.QueryString, body, dataDir);
        }
        catch (XmlException)
        {
            result = Result(1);
        }
        byte[] data = Encoding.UTF8.GetBytes("<?xml version='1.0' encoding='utf-8'?>\n" + result);
        context.Response.ContentType = "text/xml; charset=utf-8";
        context.Response.ContentLength64 = data.Length;
        context.Response.OutputStream.Write(data, 0, data.Length);
        context.Response.Close();
    }

    static string Queue(System.Collections.Specialized.NameValueCollection query, string body, string dataDir)
    {
        string accountFile = Path.Combine(dataDir, "account.txt");
        string[] account = File.ReadAllLines(accountFile);
        if (query["login"] != account[0]) return Result(2);
        if (query["password"] != account[1]) return Result(3);
        if (query["action"] != "xml_queue") return Result(6);

        var xml = new XmlDocument();
        xml.LoadXml(body);
        var sms = xml.SelectNodes("/queue/sms").Cast<XmlElement>()
            .Select(e => (Number: e["number"]?.InnerText.Trim() ?? "", Text: e["message"]?.InnerText ?? ""))
            .ToList();
        if (sms.Any(s => s.Number == "")) return Result(10);
        if (sms.Count == 0 || sms.Any(s => s.Text == "")) return Result(11);

        int count = sms.Sum(s => s.Text.Length <= 160 ? 1 : (s.Text.Length + 152) / 153);
        decimal price = count * PricePerSms;
        decimal credit = decimal.Parse(account[2], CultureInfo.InvariantCulture);
        if (price > credit) return Result(9);
        long id = long.Parse(account[3]);

        credit -= price;
        var lines = sms.Select(s => string.Join("\t", ++id, DateTime.Now.ToString("s"), s.Number,
            s.Text.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")));
        File.AppendAllLines(Path.Combine(dataDir, "messages.txt"), lines.ToList());
        File.WriteAllLines(accountFile, new[] { account[0], account[1], credit.ToString(CultureInfo.InvariantCulture), id.ToString() });
        return Result(0, $"<price>{price.ToString(CultureInfo.InvariantCulture)}</price><sms_count>{count}</sms_count>"
            + $"<credit>{credit.ToString(CultureInfo.InvariantCulture)}</credit><sms_id>{id}</sms_id>");
    }

    static string Result(int err, string rest = "") => $"<result><err>{err}</err>{rest}</result>";
}
