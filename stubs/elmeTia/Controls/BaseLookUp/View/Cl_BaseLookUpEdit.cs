// Stand-in for the maker's elmeTia.Controls library: a lookup edit on plain Windows Forms. Its box shows the display
// member of the chosen item, or the null text; its drop-down lists the items in the presenter's columns.
using elmeTia.Controls.BaseForms.Interface;
using elmeTia.Controls.BaseLookUp.Presenter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace elmeTia.Controls.BaseLookUp.View
{
    public abstract class Cl_BaseLookUpEdit<T> : UserControl, I_BaseList<T> where T : class
    {
        #region fields
        private readonly TextBox vrcBox = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly ListView vrcList = new ListView { View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false };
        private readonly ToolStripDropDown vrcDropDown = new ToolStripDropDown();
        private ClP_BaseLookUp<T> vrcPresenter;
        private List<T> vrcDataSource = new List<T>();
        private T vrcSelectedItem;
        #endregion

        protected Cl_BaseLookUpEdit()
        {
            Button vrlButton = new Button { Dock = DockStyle.Right, Width = 18 };
            ToolStripControlHost vrlHost = new ToolStripControlHost(vrcList) { AutoSize = false };
            EventHandler vrlOpen = (vrpSender, vrpArgs) =>
            {
                vrlHost.Size = new Size(Width, 150);
                vrcDropDown.Show(this, 0, Height);
            };
            Controls.Add(vrcBox);
            Controls.Add(vrlButton);
            Height = vrcBox.Height;
            vrcDropDown.Items.Add(vrlHost);
            vrlButton.Paint += (vrpSender, vrpArgs) => ControlPaint.DrawComboButton(vrpArgs.Graphics, vrlButton.ClientRectangle, ButtonState.Normal);
            vrlButton.Click += vrlOpen;
            vrcBox.Click += vrlOpen;
            vrcList.Click += (vrpSender, vrpArgs) =>
            {
                ShowItem((T)vrcList.SelectedItems[0].Tag);
                vrcDropDown.Close();
            };
        }

        protected abstract ClP_BaseLookUp<T> CreatePresenter();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DesignMode)
            {
                return;
            }
            vrcPresenter = CreatePresenter();
            foreach (KeyValuePair<PropertyInfo, string> vrlColumn in vrcPresenter.Columns)
            {
                vrcList.Columns.Add(vrlColumn.Value, -2);
            }
            vrcPresenter.LoadDataSource();
        }

        public List<T> DataSource
        {
            get => vrcDataSource;
            set
            {
                vrcDataSource = value;
                vrcList.Items.Clear();
                foreach (T vrlItem in value)
                {
                    string[] vrlCells = vrcPresenter.Columns.Select(c => Convert.ToString(c.Key.GetValue(vrlItem))).ToArray();
                    vrcList.Items.Add(new ListViewItem(vrlCells) { Tag = vrlItem });
                }
                ShowItem(null);
            }
        }

        public object SelectedValue
        {
            get => vrcPresenter.GetValue(vrcSelectedItem);
            set => ShowItem(vrcDataSource.FirstOrDefault(i => Equals(vrcPresenter.GetValue(i), value)));
        }

        public override string Text => vrcBox.Text;

        private void ShowItem(T vrpItem)
        {
            vrcSelectedItem = vrpItem;
            vrcBox.Text = vrcPresenter.GetDisplayText(vrpItem);
            vrcBox.ForeColor = vrpItem == null ? SystemColors.GrayText : SystemColors.WindowText;
        }
    }
}
