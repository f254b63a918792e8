// Stand-in for the maker's elmeTia.Utilities library: the connection that the host program opens and sets.
using System.Data.SqlClient;

namespace elmeTia.Utilities
{
    public static class Cl_Connection
    {
        public static SqlConnection Connection { get; set; }
    }
}
