// Runs the cloud API stand-in (CloudApiServer) as a console program, for trying the client by hand:
//   mono Elvero.Stubs.CloudApiServer.exe <port> [<userName> <password>]
// The optional user is added as an active account; the server runs until the process is ended.
using System;
using System.Threading;

namespace Elvero.Stubs.CloudApiServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new CloudApiServer(int.Parse(args[0]));
            if (args.Length > 2)
            {
                server.Store.AddUser(args[1], args[2]);
            }
            server.Start();
            Console.WriteLine("Cloud API stand-in listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
