// STAND-IN for the fiscal device, which these machines lack. It listens on 127.0.0.1 only and
// answers the commands of the reader's visible jobs, computed from a text description of a device
// (see device.txt). Framing: the top of stubs/Tremol/FP.cs.
// Usage: mono FiscalDevice.exe <tcp port> <description file>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FiscalDevice
{
    class Report
    {
        public int Number;
        public DateTime Date;
        public string[] Turnovers;
    }

    class Program
    {
        static Dictionary<string, string> info = new Dictionary<string, string>();
        static List<Report> reports = new List<Report>();

        static void Main(string[] args)
        {
            foreach (var line in File.ReadAllLines(args[1]).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var kv = line.Split(new char[] { '=' }, 2);
                if (kv[0] != "Z") { info[kv[0]] = kv[1]; continue; }
                var f = kv[1].Split(';');
                reports.Add(new Report() { Number = int.Parse(f[0]), Date = DateTime.ParseExact(f[1], "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture), Turnovers = f.Skip(2).ToArray() });
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Fiscal device stand-in on 127.0.0.1:" + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var line = new List<byte>();
                int b;
                try
                {
                    while ((b = stream.ReadByte()) >= 0)
                    {
                        if (b != '\n') { if (b != '\r') line.Add((byte)b); continue; }
                        var command = Encoding.ASCII.GetString(line.ToArray());
                        line.Clear();
                        byte[] answer;
                        try { answer = Answer(command.Split(';')); }
                        catch (DeviceError e) { answer = Frame(0x15, e.Code + ";" + e.Message); }
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (IOException) { }
            }
        }

        class DeviceError : Exception
        {
            public int Code;
            public DeviceError(int code, string message) : base(message) { Code = code; }
        }

        static byte[] Frame(byte lead, string text)
        {
            return new[] { lead }.Concat(Encoding.ASCII.GetBytes(text)).Concat(new byte[] { 0x0A }).ToArray();
        }

        static byte[] Answer(string[] c)
        {
            switch (c[0])
            {
                case "P":
                    if (c[1] != info["password"]) throw new DeviceError(5, "Wrong password!");
                    return Frame(0x06, "OK");
                case "S":
                    return Frame(0x06, info["fiscalized"]);
                case "F":
                    return Frame(0x06, info["fiscal"]);
                case "N":
                    return Frame(0x06, info["factory"]);
                case "Z1":
                case "Z2":
                    {
                        var day = DateTime.ParseExact(c[1], "ddMMyy", CultureInfo.InvariantCulture);
                        var r = c[0] == "Z1" ? reports.FirstOrDefault(z => z.Date.Date >= day) : reports.LastOrDefault(z => z.Date.Date <= day);
                        if (r == null) throw new DeviceError(4, "No Z report for " + c[1] + "!");
                        return Frame(0x06, c[0] + ";" + r.Number.ToString("0000"));
                    }
                case "|JY":
                    return Archive(c[2], int.Parse(c[2]), int.Parse(c[2]));
                case "|Jy":
                    return Archive(c[2] + "-" + c[3], int.Parse(c[2]), int.Parse(c[3]));
            }
            throw new DeviceError(1, "Unknown command " + c[0] + "!");
        }

        /// <summary>
        /// The answer's third field is the byte count of the XML body plus its 32-byte SHA-256,
        /// which follow the answer on the line.
        /// </summary>
        static byte[] Archive(string id, int start, int end)
        {
            var list = reports.Where(z => z.Number >= start && z.Number <= end).ToList();
            if (list.Count == 0) throw new DeviceError(4, "No Z report " + id + "!");
            var root = new XElement("Arhiva", new XAttribute("CIF", info["fiscal"]), list.Select(z => new XElement("Z",
                new XAttribute("Nr", z.Number.ToString("0000")), new XAttribute("Data", z.Date.ToString("yyyy-MM-ddTHH:mm")),
                z.Turnovers.Select((t, i) => new XElement("TL", new XAttribute("Grupa", (char)('A' + i)), t)))));
            var body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + root);
            var hash = SHA256.Create().ComputeHash(body);
            return Frame(0x06, "J;" + id + ";" + (body.Length + hash.Length)).Concat(body).Concat(hash).ToArray();
        }
    }
}
