/*
 * Widens the basic customer contract with registry, contact, address, group, blocking and kind
 * data. The members marked new re-declare basic ones with identical types, so one public property
 * in an implementer satisfies both interfaces.
 */
using elmeTia.Customer.Utilities;

namespace elmeTia.Customer.Interface
{
    public interface I_CustomerEntity : I_CustomerBasic
    {
        new int Id { get; set; }
        new string Symbol { get; set; }
        string REGON { get; set; }
        string WWW { get; set; }
        string EMail { get; set; }
        new string Description { get; set; }
        string Field1 { get; set; }
        string Field2 { get; set; }
        string Field3 { get; set; }
        string Field4 { get; set; }
        string Field5 { get; set; }
        string Field6 { get; set; }
        string Field7 { get; set; }
        string Field8 { get; set; }
        int AdressId { get; set; }
        new string Name { get; set; }
        int GroupId { get; set; }
        new string FullName { get; set; }
        string PhoneNumber { get; set; }
        string Fax { get; set; }
        string Street { get; set; }
        string HouseNumber { get; set; }
        string FlatNumber { get; set; }
        string Adress { get; set; }
        string PostCode { get; set; }
        string City { get; set; }
        string ProvinceName { get; set; }
        string Country { get; set; }
        string UECode { get; set; }
        new string NIP { get; set; }
        bool Blocked { get; set; }
        /// <summary>
        /// Kind is a plain int, while KindEnum is read-only, so any mapping from Kind to
        /// E_CustomerKind is left to the implementer.
        /// </summary>
        int Kind { get; set; }
        E_CustomerKind KindEnum { get; }
    }
}
