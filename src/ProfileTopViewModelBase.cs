/// <summary>
/// Base for profile view models, keeping the ProfileSlotEditor given at construction.
/// </summary>
internal abstract class ProfileTopViewModelBase : NotifyPropertyChangedBase
{
    private readonly ProfileSlotEditor editor;
    public ProfileSlotEditor Editor { get => editor; }

    public ProfileTopViewModelBase(ProfileSlotEditor editor)
    {
        this.editor = editor;
    }
}
