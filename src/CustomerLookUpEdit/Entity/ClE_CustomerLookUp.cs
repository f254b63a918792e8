/*
 * Carries one customer found by a word search, with its rank and street, as plain settable
 * properties.
 */
namespace elmeTia.Customer.CustomerLookUpEdit.Entity
{
    public class ClE_CustomerLookUp
    {
        public int Id { get; set; }
        public int Rank { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Street { get; set; }
    }
}
