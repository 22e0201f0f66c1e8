// SmtpSink: a stand-in for an SMTP server, written for this project (QuameLor).
// It listens on 127.0.0.1 (SmtpSink.exe --port N --dir DIR), speaks the part of SMTP that
// System.Net.Mail.SmtpClient uses (EHLO/HELO, AUTH LOGIN/PLAIN accepted without checking, MAIL FROM,
// RCPT TO, DATA, RSET, NOOP, QUIT; no STARTTLS, no relaying anywhere) and keeps each message it
// receives as DIR/<time>-<n>.eml, the DATA as sent with the dot-stuffing removed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    internal class Program
    {
        // Latin-1 maps every byte to one char and back, so 8-bit message bodies are kept as sent.
        private static readonly Encoding Bytes = Encoding.GetEncoding(28591);
        private static string folder;
        private static int count;

        private static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--dir") folder = args[i + 1];
            }
            if (port <= 0 || string.IsNullOrEmpty(folder))
            {
                Console.Error.WriteLine("usage: SmtpSink --port N --dir DIR");
                return 2;
            }
            Directory.CreateDirectory(folder);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SmtpSink listening on 127.0.0.1:" + port + ", messages to " + Path.GetFullPath(folder));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Bytes);
                var writer = new StreamWriter(stream, Bytes) { NewLine = "\r\n", AutoFlush = true };
                try
                {
                    writer.WriteLine("220 localhost SmtpSink ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        switch (verb)
                        {
                            case "EHLO":
                                writer.WriteLine("250-localhost");
                                writer.WriteLine("250-AUTH LOGIN PLAIN");
                                writer.WriteLine("250 8BITMIME");
                                break;
                            case "HELO":
                                writer.WriteLine("250 localhost");
                                break;
                            case "AUTH":
                                Auth(line, reader, writer);
                                break;
                            case "MAIL":
                            case "RCPT":
                            case "RSET":
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            // DATA is taken even when no MAIL FROM or RCPT TO came before it, and
                            // MAIL and RCPT take any address. A real SMTP server answers 503 to
                            // commands sent out of order and can refuse an address.
                            case "DATA":
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                Save(reader);
                                writer.WriteLine("250 OK queued");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        // Any user name and password is taken.
        private static void Auth(string line, StreamReader reader, StreamWriter writer)
        {
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string mechanism = parts.Length > 1 ? parts[1].ToUpperInvariant() : "";
            if (mechanism == "LOGIN")
            {
                if (parts.Length < 3)
                {
                    writer.WriteLine("334 VXNlcm5hbWU6");
                    reader.ReadLine();
                }
                writer.WriteLine("334 UGFzc3dvcmQ6");
                reader.ReadLine();
            }
            else if (mechanism == "PLAIN")
            {
                if (parts.Length < 3)
                {
                    writer.WriteLine("334 ");
                    reader.ReadLine();
                }
            }
            else
            {
                writer.WriteLine("504 Unrecognized authentication type");
                return;
            }
            writer.WriteLine("235 Authentication successful");
        }

        private static void Save(StreamReader reader)
        {
            var message = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null && line != ".")
                message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");

            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref count) + ".eml";
            File.WriteAllText(Path.Combine(folder, name), message.ToString(), Bytes);
        }
    }
}
