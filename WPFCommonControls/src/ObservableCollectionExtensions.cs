/*
 * An extension that copies any sequence into a new ObservableCollection, so LINQ results can be
 * bound to WPF views.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WPFCommonControls.ExtensionMethods
{
    public static class ObservableCollectionExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}
