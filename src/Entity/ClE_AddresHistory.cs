/*
 * A plain data holder for one address record. It has only get/set properties: the postal fields,
 * phone and fax, VAT, symbol, and the numeric ids for region, country, commune and version.
 */
namespace elmeTia.Customer.Entity
{
    public class ClE_AddresHistory
    {
        public int Id { get; set; }
        public int AddressId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectFullName { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string ApartmentNumber { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Unset int ids stay 0, while unset string fields stay null.
        /// </summary>
        public int RegionId { get; set; }
        public int CountryId { get; set; }
        public string VAT { get; set; }
        public string PostOffice { get; set; }
        public string Commune { get; set; }
        public string County { get; set; }
        public string PostOfficeBox { get; set; }
        public string Symbol { get; set; }
        public int CommuneId { get; set; }
        public int VersionId { get; set; }
    }
}
