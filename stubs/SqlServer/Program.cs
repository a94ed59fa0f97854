// Stand-in for Microsoft SQL Server, which can't be had here: a server that speaks TDS to
// System.Data.SqlClient on 127.0.0.1 and keeps the data in PostgreSQL (through Npgsql), one
// PostgreSQL database for each SQL Server database.
// Usage: SqlServer <port> <Npgsql connection string of the PostgreSQL server, without user>
// Logins are checked by PostgreSQL: the SQL user and password are those of a PostgreSQL role.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SqlServer <port> <PostgreSQL connection string>");
                return 2;
            }
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on port " + args[0]);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var session = new TdsSession(client, args[1]);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
