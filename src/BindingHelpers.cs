using System;
using System.ComponentModel;
using System.Linq.Expressions;

internal static class BindingHelpers
{
    /// <summary>
    /// Runs the callback with the source each time the source reports a change of the property
    /// that the selector reads.
    /// </summary>
    public static void WhenChanged<TSource, TValue>(TSource source, Expression<Func<TSource, TValue>> property, Action<TSource> callback) where TSource : INotifyPropertyChanged
    {
        var binding = new PropertyBinding<TSource, TValue> { propertyName = ((MemberExpression)property.Body).Member.Name, callback = callback, target = source };
        source.PropertyChanged += binding.OnSourcePropertyChanged;
    }

    /// <summary>
    /// Holds the state a PropertyChanged subscription needs, so the handler can run the callback on
    /// the bound target.
    /// </summary>
    private sealed class PropertyBinding<TSource, TValue> where TSource : INotifyPropertyChanged
    {
        public string propertyName;
        public Action<TSource> callback;
        public TSource target;

        internal void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the one watched property run the callback; others are ignored.
            if (string.Equals(e.PropertyName, propertyName))
            {
                callback.Invoke(target);
            }
        }
    }
}
