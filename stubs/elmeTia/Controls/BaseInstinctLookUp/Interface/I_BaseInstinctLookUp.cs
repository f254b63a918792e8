// Stand-in for the maker's elmeTia.Controls library: the instinct search lookup, of which the module uses no member.
namespace elmeTia.Controls.BaseInstinctLookUp.Interface
{
    public interface I_BaseInstinctLookUp<T>
    {
    }
}
