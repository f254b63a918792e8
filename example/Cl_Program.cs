// The host's part: `mono Example.exe "<connection string>"` opens the connection into Cl_Connection.Connection and
// shows a form with the attribute and group lookups.
using elmeTia.Customer.CustomerAttributeLookUp.View;
using elmeTia.Customer.CustomerGroupLookUp.View;
using elmeTia.Utilities;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace elmeTia.Customer.Example
{
    public static class Cl_Program
    {
        [STAThread]
        public static void Main(string[] vrpArgs)
        {
            Cl_Connection.Connection = new SqlConnection(vrpArgs[0]);
            Cl_Connection.Connection.Open();
            Form vrlForm = new Form { Text = "elmeTia.Customer", ClientSize = new Size(280, 80) };
            vrlForm.Controls.Add(new Cl_CustomerAttributeLookUpEdit { ShowDefaultValue = true, Location = new Point(12, 12), Width = 256 });
            vrlForm.Controls.Add(new Cl_CustomerGroupLookup { Location = new Point(12, 44), Width = 256 });
            Application.Run(vrlForm);
        }
    }
}
