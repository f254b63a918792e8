/*
 * Attribute selection contract exposing a settable attribute list, an Any flag and a read-only
 * connection string.
 */
using elmeTia.Customer.Entity;
using System.Collections.Generic;

namespace elmeTia.Customer.Presenter.Interface
{
    public interface I_SelectAttribute
    {
        List<ClE_CustAttribute> AttributeDataSource { set; get; }
        bool Any { get; }
        string ConnectionString { get; }
    }
}
