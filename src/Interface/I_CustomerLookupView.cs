/*
 * Adds a settable default-value display flag to the generic list view contract.
 */
using elmeTia.Controls.BaseForms.Interface;

namespace elmeTia.Customer.Interface
{
    public interface I_CustomerLookupView<T> : I_BaseList<T> where T : class
    {
        bool ShowDefaultValue { get; set; }
    }
}
