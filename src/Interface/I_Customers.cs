/*
 * Customer list view contract that carries two settable filtering inputs: a prefilter object and a
 * predicate over customer models.
 */
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Customer.Model;
using elmeTia.Customer.Utilities;
using System;

namespace elmeTia.Customer.Interface
{
    public interface I_Customers : I_BaseList<Cl_CustomerModel>
    {
        Cl_CustomerFilter Prefilter
        {
            get;
            set;
        }

        Func<Cl_CustomerModel, bool> Filter
        {
            get;
            set;
        }
    }
}
