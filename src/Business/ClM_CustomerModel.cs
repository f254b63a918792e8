/*
 * Loads customer records that match a filter and status from a SQL Server stored procedure into a
 * list of customer models. The three overloads chain together: the first supplies the shared
 * connection string, the second opens and disposes a connection around the call, and the third
 * runs the query on a connection that is already open. Every row is copied into a new model, and
 * the whole result is collected into a list before returning, so nothing is read after the
 * connection closes.
 */
using elmeTia.Customer.Model;
using elmeTia.Customer.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace elmeTia.Customer.Business
{
    public class ClM_CustomerModel
    {
        /// <summary>
        /// Takes its connection string from Cl_Connection.Connection and otherwise behaves exactly
        /// like the string overload.
        /// </summary>
        public IEnumerable<Cl_CustomerModel> LoadCustomerModel(Cl_CustomerFilter vrpCustomerFilter, E_Status vrpStatus)
        {
            return LoadCustomerModel(elmeTia.Utilities.Cl_Connection.Connection, vrpCustomerFilter, vrpStatus);
        }

        public IEnumerable<Cl_CustomerModel> LoadCustomerModel(string vrpConnectionString, Cl_CustomerFilter vrpCustomerFilter, E_Status vrpStatus)
        {
            using (SqlConnection vrlConnection = new SqlConnection(vrpConnectionString))
            {
                vrlConnection.Open();
                // Returning from inside the using block works because the called overload reads
                // every row into a list first; the connection is disposed only after that list
                // exists.
                return LoadCustomerModel(vrlConnection, vrpCustomerFilter, vrpStatus);
            }
        }

        /// <summary>
        /// Expects vrpConnection to be open already and leaves it open, so the caller decides when
        /// it closes.
        /// </summary>
        public IEnumerable<Cl_CustomerModel> LoadCustomerModel(SqlConnection vrpConnection, Cl_CustomerFilter vrpCustomerFilter, E_Status vrpStatus)
        {
            List<Cl_CustomerModel> vrlResult = new List<Cl_CustomerModel>();
            Cl_CustomerModel vrlItem = null;

            // Parameters are bound by name, so each name added below must match one the stored
            // procedure declares.
            SqlCommand vrlCmd = new SqlCommand("sp_doc_CustomerModelList") { CommandType = CommandType.StoredProcedure };

            SqlParameter vrlSymbol = new SqlParameter("@Symbol", SqlDbType.VarChar) { Direction = ParameterDirection.Input };
            SqlParameter vrlName = new SqlParameter("@Name", SqlDbType.VarChar) { Direction = ParameterDirection.Input };
            SqlParameter vrlNIP = new SqlParameter("@VatNumber", SqlDbType.VarChar) { Direction = ParameterDirection.Input };
            SqlParameter vrlAttributeId = new SqlParameter("@Attributeid", SqlDbType.Int) { Direction = ParameterDirection.Input };
            SqlParameter vrlGroupId = new SqlParameter("@GroupId", SqlDbType.Int) { Direction = ParameterDirection.Input };
            SqlParameter vrlStatus = new SqlParameter("@Status", SqlDbType.TinyInt) { Direction = ParameterDirection.Input };
            SqlParameter vrlDisposable = new SqlParameter("@Disposable", SqlDbType.Bit) { Direction = ParameterDirection.Input };
            SqlParameter vrlAttributes = new SqlParameter("@AttributeIdSet", SqlDbType.VarChar) { Direction = ParameterDirection.Input };
            SqlParameter vrlCategories = new SqlParameter("@CategoryIdSet", SqlDbType.VarChar) { Direction = ParameterDirection.Input };

            vrlCmd.Parameters.Add(vrlSymbol);
            vrlCmd.Parameters.Add(vrlName);
            vrlCmd.Parameters.Add(vrlNIP);
            vrlCmd.Parameters.Add(vrlAttributeId);
            vrlCmd.Parameters.Add(vrlGroupId);
            vrlCmd.Parameters.Add(vrlStatus);
            vrlCmd.Parameters.Add(vrlDisposable);
            vrlCmd.Parameters.Add(vrlAttributes);
            vrlCmd.Parameters.Add(vrlCategories);

            vrlCmd.Connection = vrpConnection;

            // SqlCommand counts this timeout in seconds, so the query may run for up to two
            // minutes before it fails.
            vrlCmd.CommandTimeout = 120;

            vrlSymbol.Value = vrpCustomerFilter.Symbol;
            vrlName.Value = vrpCustomerFilter.Name;
            vrlNIP.Value = vrpCustomerFilter.NIP;
            vrlAttributeId.Value = vrpCustomerFilter.AttributeId;
            vrlGroupId.Value = vrpCustomerFilter.GroupId;
            // The status travels as SQL tinyint, which holds only 0 to 255, so any enum value sent
            // here has to fall within that range.
            vrlStatus.Value = (short)vrpStatus;
            vrlDisposable.Value = vrpCustomerFilter.Disposable;
            // Ids are sent as comma-separated text: ids 3, 7 and 12 become "3,7,12", and an empty
            // collection becomes an empty string. A null collection makes Select throw.
            vrlAttributes.Value = string.Join(",", vrpCustomerFilter.AttributeIds.Select(i => i.ToString()).ToArray());
            vrlCategories.Value = string.Join(",", vrpCustomerFilter.CategoryIds.Select(i => i.ToString()).ToArray());
            
            using (SqlDataReader vrlDataReader = vrlCmd.ExecuteReader())
            {
                while (vrlDataReader.Read())
                {
                    // A new model is created for each row. Any column that holds DBNull is
                    // skipped, so that property keeps its default value.
                    vrlItem = new Cl_CustomerModel();
                    
                    // Columns are looked up by name, so the result set must include all seven of
                    // them; if one is absent, the reader's indexer throws.
                    if (vrlDataReader["Id"] != DBNull.Value)
                    {
                        vrlItem.Id = Convert.ToInt32(vrlDataReader["Id"]);
                    }
                    if (vrlDataReader["Symbol"] != DBNull.Value)
                    {
                        vrlItem.Symbol = Convert.ToString(vrlDataReader["Symbol"]);
                    }
                    if (vrlDataReader["Name"] != DBNull.Value)
                    {
                        vrlItem.Name = Convert.ToString(vrlDataReader["Name"]);
                    }
                    if (vrlDataReader["Address"] != DBNull.Value)
                    {
                        vrlItem.Address = Convert.ToString(vrlDataReader["Address"]);
                    }
                    if (vrlDataReader["PostCode"] != DBNull.Value)
                    {
                        vrlItem.PostCode = Convert.ToString(vrlDataReader["PostCode"]);
                    }
                    if (vrlDataReader["City"] != DBNull.Value)
                    {
                        vrlItem.City = Convert.ToString(vrlDataReader["City"]);
                    }
                    if (vrlDataReader["VatNumber"] != DBNull.Value)
                    {
                        vrlItem.VatNumber = Convert.ToString(vrlDataReader["VatNumber"]);
                    }
                    vrlResult.Add(vrlItem);
                }
                vrlDataReader.Close();
            }
            // When no rows match, the list comes back empty rather than null.
            return vrlResult;
        }
    }
}
