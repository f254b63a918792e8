/*
 * Offers a toolbox lookup edit for customer attributes that builds its presenter over itself, so
 * the presenter reads ShowDefaultValue from this control and writes DataSource back onto it.
 */
using elmeTia.Customer.CustomerAttributeLookUp.Presenter;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Interface;
using elmeTia.Controls;
using elmeTia.Controls.BaseLookUp.Presenter;
using System.ComponentModel;

namespace elmeTia.Customer.CustomerAttributeLookUp.View
{
    [ToolboxItem(true)]
    public class Cl_CustomerAttributeLookUpEdit : Controls.BaseLookUp.View.Cl_BaseLookUpEdit<ClE_CustAttribute>, I_CustomerLookupView<ClE_CustAttribute>
    {
        /// <summary>
        /// Starts false, as DefaultValue declares, so the presenter's filter hides an attribute
        /// with Id 0 until the property is turned on.
        /// </summary>
        private bool vrcShowDefaultValue;

        protected override ClP_BaseLookUp<ClE_CustAttribute> CreatePresenter()
        {
            return new ClP_CustomerAttributeLookUp(this);
        }

        [Browsable(true)]
        [Category("elmeTia - CustomerAttributes"), Description("Pokazuj wartość domyślną'")]
        [DefaultValue(false)]
        public bool ShowDefaultValue { get => vrcShowDefaultValue; set => vrcShowDefaultValue = value; }
    }
}
