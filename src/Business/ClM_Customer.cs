/*
 * Reads customer data from SQL Server through stored procedures and turns each result row into an
 * entity object. It loads the attribute and group dictionaries, full or basic customer records
 * selected by a Cl_CustomerFilter, and address history rows. Each loader has a worker overload
 * that takes an already open SqlConnection and does the work. A connection-string overload opens
 * and disposes its own connection around that worker, and several overloads pass
 * Cl_Connection.Connection instead. Every worker copies all rows into a List before returning, so
 * results stay usable after the connection closes, and a DBNull column leaves the matching
 * property at its default.
 */
using elmeTia.Utilities;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Model;
using elmeTia.Customer.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using elmeTia.Customer;

namespace elmeTia.Customer.Business
{
    public static class ClM_Customer
    {
        #region dictionary
        #region attributes
        /// <summary>
        /// Runs sp_cus_AttributeDictionaryLoad on the given connection and returns one
        /// ClE_CustAttribute per row, with Id and Name copied. The connection must already be open,
        /// because ExecuteReader does not open it. An empty result set yields an empty list, not
        /// null. Columns are looked up by name, so a result set without an Id or Name column throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static IEnumerable<ClE_CustAttribute> LoadAttributeDictionary(SqlConnection vrpConnection)
        {
            List<ClE_CustAttribute> lst = new List<ClE_CustAttribute>();
            ClE_CustAttribute obj = null;
            SqlCommand cmd = new SqlCommand("sp_cus_AttributeDictionaryLoad");
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = vrpConnection;
            // Rows are copied into the list inside this using block. Returning a lazy sequence
            // instead would break the connection-string overload, which disposes its connection as
            // soon as this method returns.
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    obj = new ClE_CustAttribute();
                    // A DBNull Id leaves obj.Id at its default. The row is still added to the list
                    // rather than skipped, so callers can receive entries with a default Id.
                    if (reader["Id"] != DBNull.Value)
                    {
                        obj.Id = Convert.ToInt32(reader["Id"]);
                    }
                    if (reader["Name"] != DBNull.Value)
                    {
                        obj.Name = Convert.ToString(reader["Name"]);
                    }
                    lst.Add(obj);
                }
                reader.Close();
            }
            return lst;
        }

        /// <summary>
        /// Opens a private connection for this one load. The using block closes it after the list
        /// is built, whether the load succeeds or throws.
        /// </summary>
        public static IEnumerable<ClE_CustAttribute> LoadAttributeDictionary(string vrpConnectionString)
        {
            using (SqlConnection connection = new SqlConnection(vrpConnectionString))
            {
                connection.Open();
                return LoadAttributeDictionary(connection);
            }
        }

        /// <summary>
        /// Passes Cl_Connection.Connection to the worker overload. This method neither opens nor
        /// closes it, so whatever that property returns must already be usable by ExecuteReader.
        /// </summary>
        public static IEnumerable<ClE_CustAttribute> LoadAttributeDictionary()
        {
            return LoadAttributeDictionary(Cl_Connection.Connection);
        }
        #endregion
        #region groups
        /// <summary>
        /// Same read pattern as the SqlConnection overload of LoadAttributeDictionary, but against
        /// sp_cus_GroupDictionaryLoad, producing ClE_Group items with Id and Name. The
        /// open-connection precondition, missing-column behaviour and DBNull handling are
        /// identical.
        /// </summary>
        public static IEnumerable<ClE_Group> LoadGroupDictionary(SqlConnection vrpConnection)
        {
            List<ClE_Group> lst = new List<ClE_Group>();
            ClE_Group obj = null;
            SqlCommand cmd = new SqlCommand("sp_cus_GroupDictionaryLoad");
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = vrpConnection;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    obj = new ClE_Group();
                    if (reader["Id"] != DBNull.Value)
                    {
                        obj.Id = Convert.ToInt32(reader["Id"]);
                    }
                    if (reader["Name"] != DBNull.Value)
                    {
                        obj.Name = Convert.ToString(reader["Name"]);
                    }
                    lst.Add(obj);
                }
                reader.Close();
            }
            return lst;
        }

        /// <summary>
        /// Owns its connection for the duration of the load and disposes it once the list has been
        /// filled.
        /// </summary>
        public static IEnumerable<ClE_Group> LoadGroupDictionary(string vrpConnectionString)
        {
            using (SqlConnection connection = new SqlConnection(vrpConnectionString))
            {
                connection.Open();
                return LoadGroupDictionary(connection);
            }
        }

        /// <summary>
        /// Uses Cl_Connection.Connection without opening or closing it.
        /// </summary>
        public static IEnumerable<ClE_Group> LoadGroupDictionary()
        {
            return LoadGroupDictionary(Cl_Connection.Connection);
        }
        #endregion
        #endregion
        #region customer
        /// <summary>
        /// Goes through the two-argument SqlConnection overload, so the status sent is
        /// E_Status.Any.
        /// </summary>
        public static IEnumerable<ClE_Customer> LoadCustomer(Cl_CustomerFilter vrpCustomerFilter)
        {
            return LoadCustomer(Cl_Connection.Connection, vrpCustomerFilter);
        }

        public static IEnumerable<ClE_Customer> LoadCustomer(Cl_CustomerFilter vrpCustomerFilter, E_Status vrpStatus)
        {
            return LoadCustomer(Cl_Connection.Connection, vrpCustomerFilter, vrpStatus);
        }

        public static IEnumerable<ClE_Customer> LoadCustomer(SqlConnection vrpConnection, Cl_CustomerFilter vrpCustomerFilter)
        {
            // Any is the status used whenever a caller gives none. It travels to the procedure
            // like any other status value.
            return LoadCustomer(vrpConnection, vrpCustomerFilter, E_Status.Any);
        }

        /// <summary>
        /// This overload has no status argument, so it always filters with E_Status.Any. The
        /// connection is disposed only after the worker has built the complete list.
        /// </summary>
        public static IEnumerable<ClE_Customer> LoadCustomer(string vrpConnectionString, Cl_CustomerFilter vrpCustomerFilter)
        {
            using (SqlConnection connection = new SqlConnection(vrpConnectionString))
            {
                connection.Open();
                return LoadCustomer(connection, vrpCustomerFilter);
            }
        }

        /// <summary>
        /// Builds ten input parameters for sp_cus_CustomerLoad from the filter and status, runs the
        /// procedure, and maps each row's columns onto a new ClE_Customer. The connection must
        /// already be open. How each filter value narrows the rows is decided inside the procedure;
        /// this method only forwards values. The result is a fully populated list, which is empty
        /// when nothing matches.
        /// </summary>
        public static IEnumerable<ClE_Customer> LoadCustomer(SqlConnection vrpConnection, Cl_CustomerFilter vrpCustomerFilter, E_Status vrpStatus)
        {
            List<ClE_Customer> lst = new List<ClE_Customer>();
            ClE_Customer obj = null;
            SqlCommand cmd = new SqlCommand("sp_cus_CustomerLoad");
            cmd.CommandType = CommandType.StoredProcedure;

            // For a stored procedure, SqlClient binds parameters by name, so the order of the Add
            // calls below is not a positional contract. Each name must match a parameter the
            // procedure declares.
            SqlParameter id = new SqlParameter("@id", SqlDbType.Int);
            id.Direction = ParameterDirection.Input;
            // VarChar parameters are declared without a size, so SqlClient derives the size from
            // each string assigned later.
            SqlParameter symbol = new SqlParameter("@symbol", SqlDbType.VarChar);
            symbol.Direction = ParameterDirection.Input;
            SqlParameter name = new SqlParameter("@name", SqlDbType.VarChar);
            name.Direction = ParameterDirection.Input;
            SqlParameter nip = new SqlParameter("@NIP", SqlDbType.VarChar);
            nip.Direction = ParameterDirection.Input;
            SqlParameter attribute = new SqlParameter("@Attributeid", SqlDbType.Int);
            attribute.Direction = ParameterDirection.Input;
            SqlParameter group = new SqlParameter("@groupid", SqlDbType.Int);
            group.Direction = ParameterDirection.Input;
            SqlParameter status = new SqlParameter("@status", SqlDbType.TinyInt);
            status.Direction = ParameterDirection.Input;
            SqlParameter disposable = new SqlParameter("@disposable", SqlDbType.Bit);
            disposable.Direction = ParameterDirection.Input;
            SqlParameter attributeIdSet = new SqlParameter("@AttributeIdSet", SqlDbType.VarChar);
            attributeIdSet.Direction = ParameterDirection.Input;
            SqlParameter categoryIdSet = new SqlParameter("@CategoryIdSet", SqlDbType.VarChar);
            categoryIdSet.Direction = ParameterDirection.Input;

            cmd.Parameters.Add(id);
            cmd.Parameters.Add(symbol);
            cmd.Parameters.Add(name);
            cmd.Parameters.Add(nip);
            cmd.Parameters.Add(attribute);
            cmd.Parameters.Add(group);
            cmd.Parameters.Add(status);
            cmd.Parameters.Add(disposable);
            cmd.Parameters.Add(attributeIdSet);
            cmd.Parameters.Add(categoryIdSet);
            cmd.Connection = vrpConnection;
            // Allows 120 seconds, four times SqlCommand's 30-second default. The other queries in
            // this class keep the default.
            cmd.CommandTimeout = 120;

            // Filter values are assigned as they are, with no null conversion. A property holding
            // plain null, as opposed to DBNull.Value, makes SqlClient leave that parameter out, so
            // the procedure's own default applies, or the call fails if it has none.
            id.Value = vrpCustomerFilter.Id;
            symbol.Value = vrpCustomerFilter.Symbol;
            name.Value = vrpCustomerFilter.Name;
            nip.Value = vrpCustomerFilter.NIP;
            attribute.Value = vrpCustomerFilter.AttributeId;
            group.Value = vrpCustomerFilter.GroupId;
            // The enum is cast to short for a TinyInt parameter, so the underlying number of every
            // E_Status value sent must lie in TinyInt's 0 to 255 range.
            status.Value = (short)vrpStatus;
            disposable.Value = vrpCustomerFilter.Disposable;
            // Joins the ids into one comma-separated string with no spaces: ids 3, 7 and 12 become
            // "3,7,12", and an empty collection becomes an empty string. A null AttributeIds
            // throws ArgumentNullException from Select before the query runs.
            attributeIdSet.Value = string.Join(",", vrpCustomerFilter.AttributeIds.Select(i => i.ToString()).ToArray());
            // Uses the same encoding for the category ids. Both sets are sent on every call, so
            // both collections must be non-null.
            categoryIdSet.Value = string.Join(",", vrpCustomerFilter.CategoryIds.Select(i => i.ToString()).ToArray());

            // Every column named below must exist in the result set. A missing name throws
            // IndexOutOfRangeException on the first row, even where the value would have been
            // DBNull.
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    obj = new ClE_Customer();
                    if (reader["Id"] != DBNull.Value)
                    {
                        obj.Id = Convert.ToInt32(reader["Id"]);
                    }
                    if (reader["Symbol"] != DBNull.Value)
                    {
                        obj.Symbol = Convert.ToString(reader["Symbol"]);
                    }
                    if (reader["REGON"] != DBNull.Value)
                    {
                        obj.REGON = Convert.ToString(reader["REGON"]);
                    }
                    if (reader["WWW"] != DBNull.Value)
                    {
                        obj.WWW = Convert.ToString(reader["WWW"]);
                    }
                    if (reader["EMail"] != DBNull.Value)
                    {
                        obj.EMail = Convert.ToString(reader["EMail"]);
                    }
                    if (reader["Description"] != DBNull.Value)
                    {
                        obj.Description = Convert.ToString(reader["Description"]);
                    }
                    if (reader["Field1"] != DBNull.Value)
                    {
                        obj.Field1 = Convert.ToString(reader["Field1"]);
                    }
                    if (reader["Field2"] != DBNull.Value)
                    {
                        obj.Field2 = Convert.ToString(reader["Field2"]);
                    }
                    if (reader["Field3"] != DBNull.Value)
                    {
                        obj.Field3 = Convert.ToString(reader["Field3"]);
                    }
                    if (reader["Field4"] != DBNull.Value)
                    {
                        obj.Field4 = Convert.ToString(reader["Field4"]);
                    }
                    if (reader["Field5"] != DBNull.Value)
                    {
                        obj.Field5 = Convert.ToString(reader["Field5"]);
                    }
                    if (reader["Field6"] != DBNull.Value)
                    {
                        obj.Field6 = Convert.ToString(reader["Field6"]);
                    }
                    if (reader["Field7"] != DBNull.Value)
                    {
                        obj.Field7 = Convert.ToString(reader["Field7"]);
                    }
                    if (reader["Field8"] != DBNull.Value)
                    {
                        obj.Field8 = Convert.ToString(reader["Field8"]);
                    }
                    if (reader["AdressId"] != DBNull.Value)
                    {
                        obj.AdressId = Convert.ToInt32(reader["AdressId"]);
                    }
                    if (reader["Name"] != DBNull.Value)
                    {
                        obj.Name = Convert.ToString(reader["Name"]);
                    }
                    if (reader["GroupId"] != DBNull.Value)
                    {
                        obj.GroupId = Convert.ToInt32(reader["GroupId"]);
                    }
                    if (reader["FullName"] != DBNull.Value)
                    {
                        obj.FullName = Convert.ToString(reader["FullName"]);
                    }
                    if (reader["PhoneNumber"] != DBNull.Value)
                    {
                        obj.PhoneNumber = Convert.ToString(reader["PhoneNumber"]);
                    }
                    if (reader["Fax"] != DBNull.Value)
                    {
                        obj.Fax = Convert.ToString(reader["Fax"]);
                    }
                    if (reader["Street"] != DBNull.Value)
                    {
                        obj.Street = Convert.ToString(reader["Street"]);
                    }
                    if (reader["HouseNumber"] != DBNull.Value)
                    {
                        obj.HouseNumber = Convert.ToString(reader["HouseNumber"]);
                    }
                    if (reader["FlatNumber"] != DBNull.Value)
                    {
                        obj.FlatNumber = Convert.ToString(reader["FlatNumber"]);
                    }
                    if (reader["Adress"] != DBNull.Value)
                    {
                        obj.Adress = Convert.ToString(reader["Adress"]);
                    }
                    if (reader["PostCode"] != DBNull.Value)
                    {
                        obj.PostCode = Convert.ToString(reader["PostCode"]);
                    }
                    if (reader["City"] != DBNull.Value)
                    {
                        obj.City = Convert.ToString(reader["City"]);
                    }
                    if (reader["ProvinceName"] != DBNull.Value)
                    {
                        obj.ProvinceName = Convert.ToString(reader["ProvinceName"]);
                    }
                    if (reader["Country"] != DBNull.Value)
                    {
                        obj.Country = Convert.ToString(reader["Country"]);
                    }
                    if (reader["UECode"] != DBNull.Value)
                    {
                        obj.UECode = Convert.ToString(reader["UECode"]);
                    }
                    if (reader["NIP"] != DBNull.Value)
                    {
                        obj.NIP = Convert.ToString(reader["NIP"]);
                    }
                    // The column is spelled lowercase here while the others are capitalised.
                    // SqlDataReader falls back to a case-insensitive name match, so a difference
                    // in case alone does not throw.
                    if (reader["blocked"] != DBNull.Value)
                    {
                        // Convert.ToBoolean turns a bit value into a bool; a numeric value maps
                        // nonzero to true, so 1 gives true and 0 gives false.
                        obj.Blocked = Convert.ToBoolean(reader["blocked"]);
                    }
                    if (reader["Kind"] != DBNull.Value)
                    {
                        obj.Kind = Convert.ToInt32(reader["Kind"]);
                    }

                    // The entity is added only after all columns have been read. A conversion
                    // exception on any column therefore aborts the whole load instead of leaving a
                    // half-filled entry in the list.
                    lst.Add(obj);
                }
                reader.Close();
            }
            return lst;
        }

        /// <summary>
        /// Wraps the id in a new filter where only Id is set here; every other property keeps what
        /// Cl_CustomerFilter's constructor gives it. AttributeIds and CategoryIds must come out
        /// non-null for the join step to succeed. SingleOrDefault returns null when no row comes
        /// back and throws InvalidOperationException on two or more rows.
        /// </summary>
        public static ClE_Customer LoadCustomer(SqlConnection vrpConnection, int vrpCustomerId)
        {
            Cl_CustomerFilter filter = new Cl_CustomerFilter() { Id = vrpCustomerId };
            return LoadCustomer(vrpConnection, filter).SingleOrDefault();
        }

        /// <summary>
        /// Same single-customer lookup through the connection-string path. The connection is
        /// already closed when SingleOrDefault runs, which is fine because the list is already
        /// filled.
        /// </summary>
        public static ClE_Customer LoadCustomer(string vrpConnectionString, int vrpCustomerId)
        {
            Cl_CustomerFilter filter = new Cl_CustomerFilter() { Id = vrpCustomerId };
            return LoadCustomer(vrpConnectionString, filter).SingleOrDefault();
        }
        #endregion
        #region customer basic
        /// <summary>
        /// Owns its connection for this one call and disposes it after the basic-data list is
        /// built.
        /// </summary>
        public static IEnumerable<ClE_CustomerBasic> LoadCustomerBasicData(string vrpConnectionString, Cl_CustomerFilter vrpCustomerFilter)
        {
            using (SqlConnection connection = new SqlConnection(vrpConnectionString))
            {
                connection.Open();
                return LoadCustomerBasicData(connection, vrpCustomerFilter);
            }
        }

        /// <summary>
        /// Sends only the six scalar filter values to sp_cus_CustomerBasicDataLoad, so the filter's
        /// Disposable, AttributeIds and CategoryIds are ignored and no status is sent. It maps six
        /// columns into ClE_CustomerBasic, keeps SqlCommand's default 30-second timeout, and needs
        /// an already open connection.
        /// </summary>
        public static IEnumerable<ClE_CustomerBasic> LoadCustomerBasicData(SqlConnection vrpConnection, Cl_CustomerFilter vrpCustomerFilter)
        {
            List<ClE_CustomerBasic> lst = new List<ClE_CustomerBasic>();
            ClE_CustomerBasic obj = null;
            SqlCommand cmd = new SqlCommand("sp_cus_CustomerBasicDataLoad");
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter id = new SqlParameter("@id", SqlDbType.Int);
            id.Direction = ParameterDirection.Input;
            SqlParameter symbol = new SqlParameter("@symbol", SqlDbType.VarChar);
            symbol.Direction = ParameterDirection.Input;
            SqlParameter name = new SqlParameter("@name", SqlDbType.VarChar);
            name.Direction = ParameterDirection.Input;
            SqlParameter nip = new SqlParameter("@NIP", SqlDbType.VarChar);
            nip.Direction = ParameterDirection.Input;
            SqlParameter attribute = new SqlParameter("@Attributeid", SqlDbType.Int);
            attribute.Direction = ParameterDirection.Input;
            SqlParameter group = new SqlParameter("@groupid", SqlDbType.Int);
            group.Direction = ParameterDirection.Input;

            cmd.Parameters.Add(id);
            cmd.Parameters.Add(symbol);
            cmd.Parameters.Add(name);
            cmd.Parameters.Add(nip);
            cmd.Parameters.Add(attribute);
            cmd.Parameters.Add(group);
            cmd.Connection = vrpConnection;

            // As in LoadCustomer, values are forwarded unchanged. The id collections are never
            // touched here, so a filter with null collections causes no error on this path.
            id.Value = vrpCustomerFilter.Id;
            symbol.Value = vrpCustomerFilter.Symbol;
            name.Value = vrpCustomerFilter.Name;
            nip.Value = vrpCustomerFilter.NIP;
            attribute.Value = vrpCustomerFilter.AttributeId;
            group.Value = vrpCustomerFilter.GroupId;

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    obj = new ClE_CustomerBasic();
                    if (reader["Id"] != DBNull.Value)
                    {
                        obj.Id = Convert.ToInt32(reader["Id"]);
                    }
                    if (reader["Symbol"] != DBNull.Value)
                    {
                        obj.Symbol = Convert.ToString(reader["Symbol"]);
                    }
                    if (reader["Description"] != DBNull.Value)
                    {
                        obj.Description = Convert.ToString(reader["Description"]);
                    }
                    if (reader["Name"] != DBNull.Value)
                    {
                        obj.Name = Convert.ToString(reader["Name"]);
                    }
                    if (reader["FullName"] != DBNull.Value)
                    {
                        obj.FullName = Convert.ToString(reader["FullName"]);
                    }
                    if (reader["NIP"] != DBNull.Value)
                    {
                        obj.NIP = Convert.ToString(reader["NIP"]);
                    }
                    lst.Add(obj);
                }
                reader.Close();
            }
            return lst;
        }
        #endregion
        #region history

        /// <summary>
        /// Runs sp_cus_AddressHistoryGet with two integer keys and returns one ClE_AddresHistory
        /// per row, handing column mapping to GetAddressHistoryData. Both ids are always sent as
        /// values, so the procedure decides how each value narrows the selection. The connection
        /// must be open, and the list is fully built before returning.
        /// </summary>
        public static IEnumerable<ClE_AddresHistory> LoadAddressHistory(SqlConnection vrpConnection, int vrpAddressHistoryId, int vrpAddressId)
        {
            List<ClE_AddresHistory> collection = new List<ClE_AddresHistory>();
            ClE_AddresHistory address = null;
            SqlCommand cmd = new SqlCommand("sp_cus_AddressHistoryGet") { CommandType = CommandType.StoredProcedure };
            SqlParameter adrhId = new SqlParameter("@adrh_id", SqlDbType.Int) { Direction = ParameterDirection.Input };
            SqlParameter adrhIdAddress = new SqlParameter("@adrh_idaddress", SqlDbType.Int) { Direction = ParameterDirection.Input };
            cmd.Parameters.Add(adrhId);
            cmd.Parameters.Add(adrhIdAddress);
            cmd.Connection = vrpConnection;
            adrhId.Value = vrpAddressHistoryId;
            adrhIdAddress.Value = vrpAddressId;
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A fresh entity per row matters here. GetAddressHistoryData writes only
                    // non-null columns, so reusing one object would carry a previous row's values
                    // into the next.
                    address = new ClE_AddresHistory();
                    GetAddressHistoryData(reader, address);
                    collection.Add(address);
                }
                reader.Close();
            }
            return collection;
        }

        /// <summary>
        /// Opens and disposes a private connection around the worker overload; the list is complete
        /// before the connection closes.
        /// </summary>
        public static IEnumerable<ClE_AddresHistory> LoadAddressHistory(string vrpConnectionString, int vrpAddressHistoryId, int vrpAddressId)
        {
            using (SqlConnection connection = new SqlConnection(vrpConnectionString))
            {
                connection.Open();
                return LoadAddressHistory(connection, vrpAddressHistoryId, vrpAddressId);
            }
        }

        /// <summary>
        /// Uses Cl_Connection.Connection without opening or closing it.
        /// </summary>
        public static IEnumerable<ClE_AddresHistory> LoadAddressHistory(int vrpAddressHistoryId, int vrpAddressId)
        {
            return LoadAddressHistory(Cl_Connection.Connection, vrpAddressHistoryId, vrpAddressId);
        }

        /// <summary>
        /// Copies the current row's adrh_ columns onto the given entity. Call it only after Read
        /// has returned true; it neither advances the reader nor creates the entity. A DBNull
        /// column leaves the property unchanged, which is its default only because the caller
        /// passes a new object. Integer columns go through Convert.ToInt32 and text columns through
        /// Convert.ToString.
        /// </summary>
        private static void GetAddressHistoryData(SqlDataReader vrpReader, ClE_AddresHistory vrpAddressHistory)
        {
            if (vrpReader["adrh_Id"] != DBNull.Value)
            {
                vrpAddressHistory.Id = Convert.ToInt32(vrpReader["adrh_Id"]);
            }
            if (vrpReader["adrh_IdAdresu"] != DBNull.Value)
            {
                vrpAddressHistory.AddressId = Convert.ToInt32(vrpReader["adrh_IdAdresu"]);
            }
            if (vrpReader["adrh_Nazwa"] != DBNull.Value)
            {
                vrpAddressHistory.ObjectName = Convert.ToString(vrpReader["adrh_Nazwa"]);
            }
            if (vrpReader["adrh_NazwaPelna"] != DBNull.Value)
            {
                vrpAddressHistory.ObjectFullName = Convert.ToString(vrpReader["adrh_NazwaPelna"]);
            }
            if (vrpReader["adrh_Telefon"] != DBNull.Value)
            {
                vrpAddressHistory.PhoneNumber = Convert.ToString(vrpReader["adrh_Telefon"]);
            }
            if (vrpReader["adrh_Faks"] != DBNull.Value)
            {
                vrpAddressHistory.FaxNumber = Convert.ToString(vrpReader["adrh_Faks"]);
            }
            if (vrpReader["adrh_Ulica"] != DBNull.Value)
            {
                vrpAddressHistory.Street = Convert.ToString(vrpReader["adrh_Ulica"]);
            }
            if (vrpReader["adrh_NrDomu"] != DBNull.Value)
            {
                vrpAddressHistory.HouseNumber = Convert.ToString(vrpReader["adrh_NrDomu"]);
            }
            if (vrpReader["adrh_NrLokalu"] != DBNull.Value)
            {
                vrpAddressHistory.ApartmentNumber = Convert.ToString(vrpReader["adrh_NrLokalu"]);
            }
            if (vrpReader["adrh_Adres"] != DBNull.Value)
            {
                vrpAddressHistory.Address = Convert.ToString(vrpReader["adrh_Adres"]);
            }
            if (vrpReader["adrh_Kod"] != DBNull.Value)
            {
                vrpAddressHistory.PostCode = Convert.ToString(vrpReader["adrh_Kod"]);
            }
            if (vrpReader["adrh_Miejscowosc"] != DBNull.Value)
            {
                vrpAddressHistory.City = Convert.ToString(vrpReader["adrh_Miejscowosc"]);
            }
            // Integer column: a value that is not an integer type is converted by Convert.ToInt32,
            // which throws FormatException or OverflowException if it cannot fit.
            if (vrpReader["adrh_IdWojewodztwo"] != DBNull.Value)
            {
                vrpAddressHistory.RegionId = Convert.ToInt32(vrpReader["adrh_IdWojewodztwo"]);
            }
            if (vrpReader["adrh_IdPanstwo"] != DBNull.Value)
            {
                vrpAddressHistory.CountryId = Convert.ToInt32(vrpReader["adrh_IdPanstwo"]);
            }
            if (vrpReader["adrh_NIP"] != DBNull.Value)
            {
                // The adrh_NIP column is stored in the VAT property, not in a property named after
                // the column.
                vrpAddressHistory.VAT = Convert.ToString(vrpReader["adrh_NIP"]);
            }
            if (vrpReader["adrh_Poczta"] != DBNull.Value)
            {
                vrpAddressHistory.PostOffice = Convert.ToString(vrpReader["adrh_Poczta"]);
            }
            if (vrpReader["adrh_Gmina"] != DBNull.Value)
            {
                vrpAddressHistory.Commune = Convert.ToString(vrpReader["adrh_Gmina"]);
            }
            if (vrpReader["adrh_Powiat"] != DBNull.Value)
            {
                vrpAddressHistory.County = Convert.ToString(vrpReader["adrh_Powiat"]);
            }
            if (vrpReader["adrh_Skrytka"] != DBNull.Value)
            {
                vrpAddressHistory.PostOfficeBox = Convert.ToString(vrpReader["adrh_Skrytka"]);
            }
            if (vrpReader["adrh_Symbol"] != DBNull.Value)
            {
                vrpAddressHistory.Symbol = Convert.ToString(vrpReader["adrh_Symbol"]);
            }
            if (vrpReader["adrh_IdGminy"] != DBNull.Value)
            {
                vrpAddressHistory.CommuneId = Convert.ToInt32(vrpReader["adrh_IdGminy"]);
            }
            // Every adrh_ name read in this method must appear in the procedure's result set, or
            // the indexer throws IndexOutOfRangeException and LoadAddressHistory fails for the
            // whole call.
            if (vrpReader["adrh_IdWersja"] != DBNull.Value)
            {
                vrpAddressHistory.VersionId = Convert.ToInt32(vrpReader["adrh_IdWersja"]);
            }
        }
        #endregion
    }
}
