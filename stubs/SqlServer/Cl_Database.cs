// Stand-in for the ERP's SQL Server database: its tables are the tab-separated files in data/, with a header row of
// name:type (int, bit, else nvarchar), and its stored procedures are computed from them here.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace SqlServer
{
    public class Cl_Database
    {
        private readonly Dictionary<string, DataTable> vrcTables = new Dictionary<string, DataTable>();

        public Cl_Database()
        {
            string vrlFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (string vrlFile in Directory.GetFiles(vrlFolder, "*.tsv"))
            {
                string[] vrlLines = File.ReadAllLines(vrlFile);
                DataTable vrlTable = new DataTable();
                foreach (string[] vrlColumn in vrlLines[0].Split('\t').Select(c => (c + ":").Split(':')))
                {
                    vrlTable.Columns.Add(vrlColumn[0], vrlColumn[1] == "int" ? typeof(int) : vrlColumn[1] == "bit" ? typeof(bool) : typeof(string));
                }
                foreach (string vrlLine in vrlLines.Skip(1))
                {
                    vrlTable.Rows.Add(vrlLine.Split('\t').Select((v, i) => v == "" ? DBNull.Value : vrlTable.Columns[i].DataType == typeof(bool) ? (object)(v == "1") : v).ToArray());
                }
                vrcTables[Path.GetFileNameWithoutExtension(vrlFile)] = vrlTable;
            }
        }

        // The rows of a stored procedure; null for a procedure that the database doesn't have.
        public DataTable Execute(string vrpProcedure, Dictionary<string, object> vrpParameters)
        {
            DataTable vrlCustomers = vrcTables["customers"];
            switch (vrpProcedure.ToLowerInvariant())
            {
                case "sp_cus_attributedictionaryload":
                    return Select(vrcTables["attributes"], vrcTables["attributes"].Select("", "Id"), "Id", "Name");
                case "sp_cus_groupdictionaryload":
                    return Select(vrcTables["groups"], vrcTables["groups"].Select("", "Id"), "Id", "Name");
                case "sp_cus_customerload":
                    string[] vrlExtra = { "Disposable", "Person", "CategoryId", "AttributeIds" };
                    return Select(vrlCustomers, Customers(vrpParameters), vrlCustomers.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Except(vrlExtra).ToArray());
                case "sp_cus_customerbasicdataload":
                    return Select(vrlCustomers, Customers(vrpParameters), "Id", "Symbol", "Description", "Name", "FullName", "NIP");
                case "sp_doc_customermodellist":
                    return Select(vrlCustomers, Customers(vrpParameters), "Id", "Symbol", "Name", "Address=Adress", "PostCode", "City", "VatNumber=NIP");
                case "sp_cus_addresshistoryget":
                    DataTable vrlHistory = vrcTables["addresshistory"];
                    int vrlHistoryId = Number(vrpParameters, "adrh_id", 0), vrlAddressId = Number(vrpParameters, "adrh_idaddress", 0);
                    IEnumerable<DataRow> vrlVersions = vrlHistory.Select().Where(r => Any(vrlHistoryId, r["adrh_Id"]) && Any(vrlAddressId, r["adrh_IdAdresu"]));
                    return Select(vrlHistory, vrlVersions, vrlHistory.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                case "spxkhewid_select":
                    return InstinctSearch(vrlCustomers, vrpParameters);
                default:
                    // A real SQL Server rejects a call to a stored procedure it does not have with
                    // an error, while this stub returns null.
                    return null;
            }
        }

        // The customers that pass the filter of sp_cus_CustomerLoad; a parameter that is not given filters nothing.
        private IEnumerable<DataRow> Customers(Dictionary<string, object> vrpParameters)
        {
            int vrlId = Number(vrpParameters, "id", 0), vrlAttribute = Number(vrpParameters, "attributeid", 0), vrlGroup = Number(vrpParameters, "groupid", 0);
            int vrlStatus = Number(vrpParameters, "status", 2);
            bool vrlDisposable = Number(vrpParameters, "disposable", 1) == 1;
            string vrlSymbol = Text(vrpParameters, "symbol"), vrlName = Text(vrpParameters, "name"), vrlNip = Text(vrpParameters, "NIP") ?? Text(vrpParameters, "VatNumber");
            int[] vrlAttributes = Ids(Text(vrpParameters, "AttributeIdSet")), vrlCategories = Ids(Text(vrpParameters, "CategoryIdSet"));
            return vrcTables["customers"].Select().Where(r => Any(vrlId, r["Id"]) && Any(vrlGroup, r["GroupId"])
                && (vrlSymbol == null || Contains(r["Symbol"], vrlSymbol)) && (vrlName == null || Contains(r["Name"], vrlName)) && (vrlNip == null || Contains(r["NIP"], vrlNip))
                && (vrlAttribute == 0 || Ids(r["AttributeIds"]).Contains(vrlAttribute))
                && (vrlStatus == 2 || Equals(r["Blocked"], vrlStatus == 1))
                && (vrlDisposable || !Equals(r["Disposable"], true))
                && (vrlAttributes.Length == 0 || vrlAttributes.Intersect(Ids(r["AttributeIds"])).Any())
                && (vrlCategories.Length == 0 || vrlCategories.Contains(r["CategoryId"] as int? ?? 0)));
        }

        // spxKhEwid_Select: Rank is the number of the search's words found in the customer's texts.
        private static DataTable InstinctSearch(DataTable vrpCustomers, Dictionary<string, object> vrpParameters)
        {
            string[] vrlWords = (Text(vrpParameters, "search") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string[] vrlSearched = { "Symbol", "Name", "NIP", "Street", "City" };
            bool vrlEveryWord = Number(vrpParameters, "warand", 0) == 1;
            int vrlKind = Number(vrpParameters, "rodzaj", -1), vrlPerson = Number(vrpParameters, "khOsoba", -1);
            var vrlFound = vrpCustomers.Select()
                .Where(r => (vrlKind == -1 || Equals(r["Kind"], vrlKind)) && (vrlPerson == -1 || Equals(r["Person"], vrlPerson == 1)))
                .Select(r => new { Row = r, Rank = vrlWords.Count(w => vrlSearched.Any(c => Contains(r[c], w))) })
                .Where(f => vrlEveryWord ? f.Rank == vrlWords.Length : f.Rank > 0)
                .OrderByDescending(f => f.Rank).Take(Number(vrpParameters, "count", int.MaxValue)).ToList();
            DataTable vrlResult = Select(vrpCustomers, vrlFound.Select(f => f.Row), "kh_Id=Id", "kh_Symbol=Symbol", "adr_Nazwa=Name", "kh_Descr=Description", "adr_Ulica=Street");
            vrlResult.Columns.Add("Rank", typeof(int));
            for (int vrlIndex = 0; vrlIndex < vrlFound.Count; vrlIndex++)
            {
                vrlResult.Rows[vrlIndex]["Rank"] = vrlFound[vrlIndex].Rank;
            }
            return vrlResult;
        }

        // The given columns of the rows, each "Name" or "Name=column of the table".
        private static DataTable Select(DataTable vrpTable, IEnumerable<DataRow> vrpRows, params string[] vrpColumns)
        {
            DataTable vrlResult = new DataTable();
            string[] vrlSources = vrpColumns.Select(c => c.Split('=').Last()).ToArray();
            for (int vrlIndex = 0; vrlIndex < vrpColumns.Length; vrlIndex++)
            {
                vrlResult.Columns.Add(vrpColumns[vrlIndex].Split('=')[0], vrpTable.Columns[vrlSources[vrlIndex]].DataType);
            }
            foreach (DataRow vrlRow in vrpRows)
            {
                vrlResult.Rows.Add(vrlSources.Select(s => vrlRow[s]).ToArray());
            }
            return vrlResult;
        }

        private static int Number(Dictionary<string, object> vrpParameters, string vrpName, int vrpDefault)
        {
            return vrpParameters.TryGetValue(vrpName, out object vrlValue) ? Convert.ToInt32(vrlValue) : vrpDefault;
        }

        private static string Text(Dictionary<string, object> vrpParameters, string vrpName)
        {
            return vrpParameters.TryGetValue(vrpName, out object vrlValue) ? Convert.ToString(vrlValue) : null;
        }

        private static bool Any(int vrpWanted, object vrpValue)
        {
            return vrpWanted == 0 || Equals(vrpValue, vrpWanted);
        }

        private static bool Contains(object vrpValue, string vrpPart)
        {
            return (vrpValue as string ?? "").IndexOf(vrpPart, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static int[] Ids(object vrpList)
        {
            return (vrpList as string ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }
    }
}
