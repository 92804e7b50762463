using System;
using System.ComponentModel;

internal static class BindingHelpers
{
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
            if (NameValidator.AreEqual(e.PropertyName, propertyName))
            {
                callback.Invoke(target);
            }
        }
    }
}
