/*
 * Status values: Active is 0, Blocked is 1 and Any is 2.
 */
namespace elmeTia.Customer.Utilities
{
    public enum E_Status { Active = 0, Blocked, Any }
}
