/*
 * Extends ClE_CustomerBasic with contact details, an address, a blocked flag, a kind and eight
 * free text fields, and implements I_CustomerEntity. Every member is a plain auto-property except
 * KindEnum, which reads Kind as E_CustomerKind.
 */
using elmeTia.Customer.Interface;
using elmeTia.Customer.Utilities;

namespace elmeTia.Customer.Entity
{
    public class ClE_Customer : ClE_CustomerBasic, I_CustomerEntity
    {
        public string REGON { get; set; }
        public string WWW { get; set; }
        public string EMail { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public int AdressId { get; set; }
        public int GroupId { get; set; }
        public string PhoneNumber { get; set; }
        public string Fax { get; set; }
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string FlatNumber { get; set; }
        public string Adress { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string ProvinceName { get; set; }
        public string Country { get; set; }
        public string UECode { get; set; }
        public bool Blocked { get; set; }
        public int Kind { get; set; }
        /// <summary>
        /// The cast does no range check. A Kind with no matching E_CustomerKind member still
        /// converts, to an unnamed enum value, so KindEnum isn't always a defined member.
        /// </summary>
        public E_CustomerKind KindEnum => (E_CustomerKind)Kind;
    }
}
