/*
 * Extends the generic lookup contract for customer lookup entities with two settable enum
 * properties: the customer kind and the customer type.
 */
using elmeTia.Customer.CustomerLookUpEdit.Entity;
using elmeTia.Controls.BaseInstinctLookUp.Interface;
using elmeTia.Customer.Utilities;

namespace elmeTia.Customer.CustomerLookUpEdit.Interface
{
    public interface I_CustomerLookUpEdit : I_BaseInstinctLookUp<ClE_CustomerLookUp>
    {
        E_CustomerKind CustomerKind { get; set; }
        E_CustomerType CustomerType { get; set; }
    }
}
