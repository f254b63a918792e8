/*
 * Declares the minimal customer fields: numeric id, symbol, description, name, full name and NIP,
 * all settable.
 */
namespace elmeTia.Customer.Interface
{
    public interface I_CustomerBasic
    {
        int Id { get; set; }
        string Symbol { get; set; }
        string Description { get; set; }
        string Name { get; set; }
        string FullName { get; set; }
        string NIP { get; set; }
    }
}
