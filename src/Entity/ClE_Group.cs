/*
 * Plain holder pairing a customer group's numeric Id with its name.
 */
namespace elmeTia.Customer.Entity
{
    public class ClE_Group
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
