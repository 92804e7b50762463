/*
 * Base for panel view models that own a controller device and release it when disposed. Subclasses
 * say whether they are erasable and may set a firmware update command.
 */
using System;

internal abstract class DisposableComponent : NotifyPropertyChangedBase, IDisposable
{
    private bool disposedValue;
    private DeviceBase accessory;
    private RelayCommand fwUpdate;

    public abstract bool Erasable { get; }
    public RelayCommand FwUpdate { get => fwUpdate; protected set => fwUpdate = value; }

    // The controller that the panel stands for.
    public ControllerDevice Device { get => accessory as ControllerDevice; set => accessory = value; }

    protected virtual void Dispose(bool v)
    {
        // Repeated calls do nothing once the flag is set by the first.
        if (!disposedValue)
        {
            if (v)
            {
                Device?.Dispose();
                Device = null;
            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(v: true);
        GC.SuppressFinalize(this);
    }
}
