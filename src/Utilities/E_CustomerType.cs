/*
 * Customer types: Any is -1, Company is 0 and Person is 1.
 */
namespace elmeTia.Customer.Utilities
{
    public enum E_CustomerType { Any=-1, Company, Person }
}
