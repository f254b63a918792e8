/*
 * Customer kinds numbered from 0, with Unknown set to -1.
 */
namespace elmeTia.Customer.Utilities
{
    public enum E_CustomerKind
    {
        Unknown = -1,
        SupplierRecipient = 0,
        Supplier,
        Recipient,
        Other
    }
}
