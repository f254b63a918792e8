/*
 * Fills a lookup control with customer attribute records from ClM_Customer, showing Name and
 * binding Id, and filters them by the view's ShowDefaultValue flag.
 */
using elmeTia.Customer.Business;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using System.Linq;
using System.Reflection;

namespace elmeTia.Customer.CustomerAttributeLookUp.Presenter
{
    public class ClP_CustomerAttributeLookUp : ClP_BaseLookUp<ClE_CustAttribute>
    {
        private readonly I_CustomerLookupView<ClE_CustAttribute> vrcView;
        public ClP_CustomerAttributeLookUp(I_CustomerLookupView<ClE_CustAttribute> vrpView) : base(vrpView)
        {
            vrcView = vrpView;
            this.AddColumn(GetProperty<string>(a => a.Name), "Cecha");
        }

        public override void LoadDataSource()
        {

            // False gives a threshold of 1, which drops an entry with Id 0, while true keeps Id 0;
            // negative Ids are excluded in both cases.
            int vrlInitValue = vrcView.ShowDefaultValue ? 0 : 1;

            // ToList materializes the filtered rows, so the view gets a list rather than a
            // deferred query.
            vrcView.DataSource = ClM_Customer.LoadAttributeDictionary().Where(a => a.Id >= vrlInitValue).ToList();
        }

        protected override PropertyInfo DisplayMember => GetProperty<string>(a => a.Name);

        protected override PropertyInfo ValueMember => GetProperty<int>(a => a.Id);

        protected override string NullText => "Wybierz cechę";
    }
}
