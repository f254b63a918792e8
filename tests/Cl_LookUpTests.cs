/*
 * Creates each lookup on a shown form and checks the items it loads, its text before anything is
 * chosen, and its text and value after SelectedValue is set. The attribute lookup with
 * ShowDefaultValue is expected to list Id 0, and the group lookup is not.
 */
using elmeTia.Customer.CustomerAttributeLookUp.View;
using elmeTia.Customer.CustomerGroupLookUp.View;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace elmeTia.Customer.Tests
{
    // The lookups created as the example creates them, on a form shown under Xvfb.
    public class Cl_LookUpTests
    {
        public Cl_LookUpTests()
        {
            // Discarding the read only forces Cl_StandIn's static constructor, so the server and
            // the shared connection exist before the controls load.
            _ = Cl_StandIn.ConnectionString;
        }

        [Fact]
        public void AttributeLookUp_WithShowDefaultValue_ListsDefaultEntry()
        {
            using (Form vrlForm = new Form())
            {
                Cl_CustomerAttributeLookUpEdit vrlLookUp = new Cl_CustomerAttributeLookUpEdit { ShowDefaultValue = true };
                vrlForm.Controls.Add(vrlLookUp);
                // Showing the form creates the control, and the base lookup builds its presenter
                // and loads its items only at that point, so DataSource is empty before this call.
                vrlForm.Show();
                Assert.Equal(new[] { 0, 1, 2, 3 }, vrlLookUp.DataSource.Select(a => a.Id));
                Assert.Equal("Wybierz cechę", vrlLookUp.Text);
                vrlLookUp.SelectedValue = 2;
                Assert.Equal("Detal", vrlLookUp.Text);
                Assert.Equal(2, vrlLookUp.SelectedValue);
            }
        }

        [Fact]
        public void GroupLookup_LeavesDefaultEntryOut()
        {
            using (Form vrlForm = new Form())
            {
                Cl_CustomerGroupLookup vrlLookUp = new Cl_CustomerGroupLookup();
                vrlForm.Controls.Add(vrlLookUp);
                vrlForm.Show();
                Assert.Equal(new[] { 1, 2, 3 }, vrlLookUp.DataSource.Select(g => g.Id));
                Assert.Equal("Wybierz grupę", vrlLookUp.Text);
                vrlLookUp.SelectedValue = 3;
                Assert.Equal("Kontrahenci zagraniczni", vrlLookUp.Text);
                Assert.Equal(3, vrlLookUp.SelectedValue);
            }
        }
    }
}
