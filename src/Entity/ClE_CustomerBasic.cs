/*
 * Plain settable implementation of I_CustomerBasic that carries a customer's Id, symbol, names,
 * description and NIP, with no logic of its own.
 */
using elmeTia.Customer.Interface;

namespace elmeTia.Customer.Entity
{
    public class ClE_CustomerBasic : I_CustomerBasic
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string NIP { get; set; }
    }
}
