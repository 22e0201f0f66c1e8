// SqlServerStandIn: a stand-in for SQL Server for the QuameLor project. SQL Server cannot run on this Linux/Mono
// setup, so this small program listens on 127.0.0.1 and speaks TDS 7.4 to the site's own System.Data.SqlClient
// (Mono's), with no TLS (pre-login answers "encryption not supported"). Every SQL batch, RPC (sp_executesql with
// typed parameters, stored procedures by name) and transaction request runs on SQLite through Microsoft.Data.Sqlite,
// one SQLite file per database name in the data folder. The T-SQL the project sends is translated (Translator.cs)
// and stored procedures are interpreted (Engine.cs); results go back typed as the tables declare them.
//   dotnet SqlServerStandIn.dll --port 14330 --data ./data
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 1433;
            string data = "data";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else { Console.Error.WriteLine("usage: SqlServerStandIn --port N --data DIR"); return 2; }
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            W.Ansi = Encoding.GetEncoding(936);
            Directory.CreateDirectory(data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", data in " + Path.GetFullPath(data));
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new Session(client, data).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
