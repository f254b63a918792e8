/*
 * Runs the spxKhEwid_Select stored procedure with search text, a count, a bit flag and two integer
 * arguments, and maps each returned row to a ClE_CustomerLookUp. The public overload takes the
 * shared connection from Cl_Connection and forwards to the private one, which builds the command,
 * binds the parameters and reads the rows in order. Columns that come back as DBNull are skipped,
 * so the entity keeps its default value for that property.
 */
using elmeTia.Customer.CustomerLookUpEdit.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Customer.CustomerLookUpEdit.Business
{
    public class ClM_LookUpCustomer
    {
        public static List<ClE_CustomerLookUp> LoadCustomerList(string vrpSearch, int vrpCount, bool vrpWarand, int vrpKind, int vrpPerson)
        {
            return LoadCustomerList(elmeTia.Utilities.Cl_Connection.Connection, vrpSearch, vrpCount, vrpWarand, vrpKind, vrpPerson);
        }
        /// <summary>
        /// The connection is used as given and must already be open, because ExecuteReader on a
        /// closed SqlConnection throws InvalidOperationException.
        /// </summary>
        private static List<ClE_CustomerLookUp> LoadCustomerList(SqlConnection vrpConnection, string vrpSearch, int vrpCount, bool vrpWarand, int vrpKind, int vrpPerson)
        {
            List<ClE_CustomerLookUp> vrlResult = new List<ClE_CustomerLookUp>();
            // A new instance is assigned on each Read, so list entries never share one object.
            ClE_CustomerLookUp vrlCustomer = null;

            SqlCommand vrlCmd = new SqlCommand("spxKhEwid_Select") { CommandType = CommandType.StoredProcedure };
            // Because the parameter size is 100, a longer search string is truncated to 100
            // characters before it is sent.
            SqlParameter vrlSearch = new SqlParameter("@search", SqlDbType.VarChar, 100) { Direction = ParameterDirection.Input };
            SqlParameter vrlCount = new SqlParameter("@count", SqlDbType.Int) { Direction = ParameterDirection.Input };
            SqlParameter vrlWarand = new SqlParameter("@warand", SqlDbType.Bit) { Direction = ParameterDirection.Input };
            SqlParameter vrlKind = new SqlParameter("@rodzaj", SqlDbType.Int) { Direction = ParameterDirection.Input };
            SqlParameter vrlPerson = new SqlParameter("@khOsoba", SqlDbType.Int) { Direction = ParameterDirection.Input };

            vrlCmd.Parameters.Add(vrlSearch);
            vrlCmd.Parameters.Add(vrlCount);
            vrlCmd.Parameters.Add(vrlWarand);
            vrlCmd.Parameters.Add(vrlKind);
            vrlCmd.Parameters.Add(vrlPerson);

            vrlCmd.Connection = vrpConnection;

            vrlSearch.Value = vrpSearch;
            vrlCount.Value = vrpCount;
            vrlWarand.Value = vrpWarand;
            vrlKind.Value = vrpKind;
            vrlPerson.Value = vrpPerson;

            // Rows are added in the order the procedure returns them, and nothing here sorts them,
            // including by Rank.
            using (SqlDataReader vrlDataReader = vrlCmd.ExecuteReader())
            {
                while (vrlDataReader.Read())
                {
                    vrlCustomer = new ClE_CustomerLookUp();

                    // The DBNull checks matter because Convert.ToInt32 throws on DBNull, and for
                    // text columns they keep the property at its default instead of the empty
                    // string that Convert.ToString returns for DBNull.
                    if (vrlDataReader["kh_Id"] != DBNull.Value)
                    {
                        vrlCustomer.Id = System.Convert.ToInt32(vrlDataReader["kh_Id"]);
                    }
                    if (vrlDataReader["kh_Symbol"] != DBNull.Value)
                    {
                        vrlCustomer.Symbol = System.Convert.ToString(vrlDataReader["kh_Symbol"]);
                    }
                    if (vrlDataReader["adr_Nazwa"] != DBNull.Value)
                    {
                        vrlCustomer.Name = System.Convert.ToString(vrlDataReader["adr_Nazwa"]);
                    }
                    if (vrlDataReader["kh_Descr"] != DBNull.Value)
                    {
                        vrlCustomer.Description = System.Convert.ToString(vrlDataReader["kh_Descr"]);
                    }
                    if (vrlDataReader["adr_Ulica"] != DBNull.Value)
                    {
                        vrlCustomer.Street = System.Convert.ToString(vrlDataReader["adr_Ulica"]);
                    }
                    if (vrlDataReader["Rank"] != DBNull.Value)
                    {
                        vrlCustomer.Rank = System.Convert.ToInt32(vrlDataReader["Rank"]);
                    }
                    vrlResult.Add(vrlCustomer);
                }
                vrlDataReader.Close();
            }
            return vrlResult;
        }
    }
}
