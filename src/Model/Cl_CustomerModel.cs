/*
 * Plain settable holder of a customer's Id, symbol, name, postal address parts and VAT number,
 * with no logic.
 */
namespace elmeTia.Customer.Model
{
    public class Cl_CustomerModel
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string VatNumber { get; set; }
    }
}
