using elmeTia.Utilities;
using SqlServer;
using System.Data.SqlClient;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace elmeTia.Customer.Tests
{
    // The SQL Server stand-in, started once on a free port, with Cl_Connection.Connection open to it as the host opens it.
    public static class Cl_StandIn
    {
        public static readonly string ConnectionString;

        static Cl_StandIn()
        {
            ConnectionString = $"Server=127.0.0.1,{new Cl_TdsServer(new Cl_Database(), 0).Port};User Id=u;Password=p";
            Cl_Connection.Connection = new SqlConnection(ConnectionString);
            Cl_Connection.Connection.Open();
        }
    }
}
