/*
 * Base for observable objects: SetField stores a changed value and raises PropertyChanged, while
 * OnPropertyChanged raises it directly.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

internal class NotifyPropertyChangedBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        // Equal values are skipped, but a null field is always overwritten and raised, even when
        // the new value is also null.
        if (field != null && field.Equals(value))
        {
            return;
        }
        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
