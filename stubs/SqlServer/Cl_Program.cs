// Stand-in for SQL Server with the ERP database: `mono SqlServer.exe <port>` listens on 127.0.0.1 at that port
// (0: a free one) and prints it.
using System;
using System.Threading;

namespace SqlServer
{
    public static class Cl_Program
    {
        public static void Main(string[] vrpArgs)
        {
            Cl_TdsServer vrlServer = new Cl_TdsServer(new Cl_Database(), int.Parse(vrpArgs[0]));
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1,{vrlServer.Port}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
