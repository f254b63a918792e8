/*
 * Customer selection view contract. Group and attribute lists are write-only inputs, and the
 * selected customer, filter and status are read-only results.
 */
using elmeTia.Customer.Entity;
using elmeTia.Customer.Utilities;
using System;
using System.Collections.Generic;

namespace elmeTia.Customer.Presenter.Interface
{
    public interface I_CustomerChoice
    {
        List<ClE_Customer> SelectedCustomerDataSource { get; set; }
        List<ClE_Customer> CustomerDataSource { get; set; }
        List<ClE_Group> GroupDataSource { set; }
        List<ClE_CustAttribute> AttributeDataSource { set; }
        ClE_Customer SelectedCustomer { get; }
        Cl_CustomerFilter CustomerFiltr { get; }
        /// <summary>
        /// Status is a 16-bit integer here, not E_Status.
        /// </summary>
        Int16 Status { get; }
        void ShowForm();
    }
}
