// Stand-in for the maker's elmeTia.Controls library: a view that shows a list.
using System.Collections.Generic;

namespace elmeTia.Controls.BaseForms.Interface
{
    public interface I_BaseList<T> where T : class
    {
        List<T> DataSource { get; set; }
    }
}
