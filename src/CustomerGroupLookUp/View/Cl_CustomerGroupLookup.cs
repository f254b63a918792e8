/*
 * Provides a toolbox lookup edit for customer groups that builds a ClP_CustomerGroupLookup over
 * itself, which then reads ShowDefaultValue from this control and assigns its DataSource.
 */
using elmeTia.Customer.CustomerGroupLookUp.Presenter;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using System.ComponentModel;

namespace elmeTia.Customer.CustomerGroupLookUp.View
{
    [ToolboxItem(true)]
    public class Cl_CustomerGroupLookup : Controls.BaseLookUp.View.Cl_BaseLookUpEdit<ClE_Group>, I_CustomerLookupView<ClE_Group>
    {
        /// <summary>
        /// Starts false, as DefaultValue declares, so the group list omits Id 0 until the property
        /// is set.
        /// </summary>
        private bool vrcShowDefaultValue;

        protected override ClP_BaseLookUp<ClE_Group> CreatePresenter()
        {
            return new ClP_CustomerGroupLookup(this);
        }

        [Browsable(true)]
        [Category("elmeTia - CustomerGroup"), Description("Pokazuj wartość domyślną")]
        [DefaultValue(false)]
        public bool ShowDefaultValue { get => vrcShowDefaultValue; set => vrcShowDefaultValue = value; }

    }
}
