// Stand-in for the maker's elmeTia.Controls library: the presenter of a lookup edit, with its columns,
// its display and value members and the text shown while nothing is chosen.
using elmeTia.Controls.BaseForms.Interface;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace elmeTia.Controls.BaseLookUp.Presenter
{
    public abstract class ClP_BaseLookUp<T> where T : class
    {
        protected ClP_BaseLookUp(I_BaseList<T> vrpView)
        {
        }

        public List<KeyValuePair<PropertyInfo, string>> Columns { get; } = new List<KeyValuePair<PropertyInfo, string>>();

        protected abstract PropertyInfo DisplayMember { get; }

        protected abstract PropertyInfo ValueMember { get; }

        protected abstract string NullText { get; }

        public abstract void LoadDataSource();

        protected void AddColumn(PropertyInfo vrpProperty, string vrpCaption)
        {
            Columns.Add(new KeyValuePair<PropertyInfo, string>(vrpProperty, vrpCaption));
        }

        protected PropertyInfo GetProperty<TProperty>(Expression<Func<T, TProperty>> vrpExpression)
        {
            return (PropertyInfo)((MemberExpression)vrpExpression.Body).Member;
        }

        public string GetDisplayText(T vrpItem)
        {
            return vrpItem == null ? NullText : Convert.ToString(DisplayMember.GetValue(vrpItem));
        }

        public object GetValue(T vrpItem)
        {
            return vrpItem == null ? null : ValueMember.GetValue(vrpItem);
        }
    }
}
