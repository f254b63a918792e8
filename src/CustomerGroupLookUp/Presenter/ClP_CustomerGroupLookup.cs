/*
 * Fills a lookup control with customer group records from ClM_Customer, showing Name and binding
 * Id, with the view's ShowDefaultValue flag deciding whether Id 0 appears.
 */
using elmeTia.Customer.Business;
using elmeTia.Customer.Entity;
using elmeTia.Customer.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using System.Linq;
using System.Reflection;

namespace elmeTia.Customer.CustomerGroupLookUp.Presenter
{
    public class ClP_CustomerGroupLookup : ClP_BaseLookUp<ClE_Group>
    {
        private readonly I_CustomerLookupView<ClE_Group> vrcView;
        public ClP_CustomerGroupLookup(I_CustomerLookupView<ClE_Group> vrpView) : base(vrpView)
        {
            vrcView = vrpView;
            this.AddColumn(GetProperty<string>(p => p.Name), "Grupa");
        }

        public override void LoadDataSource()
        {

            // Example: with the flag false the threshold is 1, so groups with Ids 0, 1 and 2
            // become 1 and 2; with the flag true all three are kept.
            int vrlInitValue = vrcView.ShowDefaultValue ? 0 : 1;

            vrcView.DataSource = ClM_Customer.LoadGroupDictionary().Where(s => s.Id >= vrlInitValue).ToList();
        }

        protected override PropertyInfo DisplayMember => GetProperty<string>(a => a.Name);

        protected override PropertyInfo ValueMember => GetProperty<int>(a => a.Id);

        protected override string NullText => "Wybierz grupę";
    }
}
