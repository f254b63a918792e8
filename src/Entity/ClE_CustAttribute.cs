/*
 * Plain holder pairing a customer attribute's numeric Id with its name.
 */
namespace elmeTia.Customer.Entity
{
    public class ClE_CustAttribute
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
