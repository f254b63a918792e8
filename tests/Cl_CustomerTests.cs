/*
 * Checks the customer loaders end to end against the local test server that Cl_StandIn starts,
 * asserting exact Ids, symbols, names and orders taken from its fixed rows. Some calls pass the
 * connection string explicitly and others pass none, and Cl_StandIn also opens the shared
 * Cl_Connection.Connection.
 */
using elmeTia.Customer.Business;
using elmeTia.Customer.CustomerLookUpEdit.Business;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Utilities;
using System.Linq;
using Xunit;

namespace elmeTia.Customer.Tests
{
    public class Cl_CustomerTests
    {
        /// <summary>
        /// Reading this field first runs Cl_StandIn's static constructor, so the server is
        /// listening and the shared connection is open before any test body runs.
        /// </summary>
        private readonly string vrcConnectionString = Cl_StandIn.ConnectionString;

        [Fact]
        public void LoadAttributeDictionary_ListsEveryEntryById()
        {
            // The entries are expected in ascending Id order, including the entry with Id 0.
            Assert.Equal(new[] { "0 (brak)", "1 Hurtownia", "2 Detal", "3 Eksport" }, ClM_Customer.LoadAttributeDictionary().Select(a => $"{a.Id} {a.Name}"));
        }

        [Fact]
        public void LoadGroupDictionary_ListsEveryEntryById()
        {
            Assert.Equal(new[] { "0 (brak)", "1 Odbiorcy krajowi", "2 Dostawcy", "3 Kontrahenci zagraniczni" }, ClM_Customer.LoadGroupDictionary().Select(g => $"{g.Id} {g.Name}"));
        }

        [Fact]
        public void LoadCustomer_ByFilterAndStatus_OrById()
        {
            Cl_CustomerFilter vrlFilter = new Cl_CustomerFilter { AttributeIds = { 1 } };
            // The same one-attribute filter is expected to give ABC among active customers and
            // STAL among blocked ones, so the status argument alone separates them.
            Assert.Equal(new[] { "ABC" }, ClM_Customer.LoadCustomer(vrlFilter, E_Status.Active).Select(c => c.Symbol));
            Assert.Equal(new[] { "STAL" }, ClM_Customer.LoadCustomer(vrlFilter, E_Status.Blocked).Select(c => c.Symbol));
            // Twenty-five Ids, 1000 to 1024, are expected to match nothing, and with Id 2 they
            // make a 26-entry set, so a long set must still be applied in full to bring back
            // KOWALSKI.
            Cl_CustomerFilter vrlLongIdSet = new Cl_CustomerFilter { CategoryIds = Enumerable.Range(1000, 25).Append(2).ToList() };
            Assert.Equal(new[] { "KOWALSKI" }, ClM_Customer.LoadCustomer(vrlLongIdSet).Select(c => c.Symbol));

            // This loads by Id with an explicit connection string, and customer 3 is expected to
            // be blocked, with Kind 1 read as E_CustomerKind.Supplier.
            ClE_Customer vrlCustomer = ClM_Customer.LoadCustomer(vrcConnectionString, 3);
            Assert.Equal("Stal Dostawca S.A.", vrlCustomer.Name);
            Assert.True(vrlCustomer.Blocked);
            Assert.Equal(1, vrlCustomer.Kind);
            Assert.Equal(E_CustomerKind.Supplier, vrlCustomer.KindEnum);
            // An Id that has no row is expected to give null rather than throw.
            Assert.Null(ClM_Customer.LoadCustomer(vrcConnectionString, 99));
        }

        [Fact]
        public void LoadCustomer_LeavesMembersOfNullColumnsUnset()
        {
            // Customer 6 has empty columns, and the assertions expect those members to keep their
            // defaults: null for strings and 0 for AdressId.
            ClE_Customer vrlCustomer = ClM_Customer.LoadCustomer(Cl_StandIn.ConnectionString, 6);
            Assert.Equal("Pusty", vrlCustomer.Name);
            Assert.Null(vrlCustomer.NIP);
            Assert.Null(vrlCustomer.Street);
            Assert.Equal(0, vrlCustomer.AdressId);
        }

        [Fact]
        public void LoadCustomer_WithNewFilter_ListsAllButOneTimeCustomers()
        {
            // An empty filter is expected to give exactly these Ids in ascending order, with Id 4
            // left out.
            Assert.Equal(new[] { 1, 2, 3, 5, 6 }, ClM_Customer.LoadCustomer(new Cl_CustomerFilter()).Select(c => c.Id));
        }

        [Fact]
        public void LoadCustomerBasicData_ByNip()
        {
            // The NIP fragment 526 is expected to match exactly one customer, because Single fails
            // the test on zero matches or on several.
            ClE_CustomerBasic vrlCustomer = ClM_Customer.LoadCustomerBasicData(vrcConnectionString, new Cl_CustomerFilter { NIP = "526" }).Single();
            Assert.Equal("ABC", vrlCustomer.Symbol);
            Assert.Equal("ABC Hurt Spółka z ograniczoną odpowiedzialnością", vrlCustomer.FullName);
        }

        [Fact]
        public void LoadAddressHistory_ListsVersionsOfAddress()
        {
            // Both versions of address 11, with history Ids 101 and 102, are expected in version
            // order.
            Assert.Equal(new[] { "101 1 Krótka 1", "102 2 Długa 5/2" }, ClM_Customer.LoadAddressHistory(0, 11).Select(a => $"{a.Id} {a.VersionId} {a.Address}"));
        }

        [Fact]
        public void LoadCustomerModel_BySymbolOrAttributeIds()
        {
            // Lower-case abc is expected to find ABC, so symbol matching ignores case.
            Model.Cl_CustomerModel vrlCustomer = new ClM_CustomerModel().LoadCustomerModel(new Cl_CustomerFilter { Symbol = "abc" }, E_Status.Any).Single();
            Assert.Equal("Długa 5/2, 00-950 Warszawa, 5260250995", $"{vrlCustomer.Address}, {vrlCustomer.PostCode} {vrlCustomer.City}, {vrlCustomer.VatNumber}");
            Cl_CustomerFilter vrlLongIdSet = new Cl_CustomerFilter { AttributeIds = Enumerable.Range(1000, 25).Append(2).ToList() };
            // As with categories, 25 unmatched attribute Ids plus Id 2 should still bring back
            // only KOWALSKI.
            Assert.Equal(new[] { "KOWALSKI" }, new ClM_CustomerModel().LoadCustomerModel(vrlLongIdSet, E_Status.Any).Select(c => c.Symbol));
        }

        [Fact]
        public void LoadCustomerList_RanksByWordsFound()
        {
            var vrlFound = ClM_LookUpCustomer.LoadCustomerList("jan kraków hurt", 10, false, (int)E_CustomerKind.Unknown, (int)E_CustomerType.Any);
            // Each expected string ends with the rank: 2 for customer 2 and 1 for customer 1,
            // listed with the higher rank first.
            Assert.Equal(new[] { "2 Jan Kowalski Floriańska 2", "1 ABC Hurt Sp. z o.o. Długa 1" }, vrlFound.Select(c => $"{c.Id} {c.Name} {c.Street} {c.Rank}"));
        }
    }
}
