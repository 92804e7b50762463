/// <summary>
/// Base for welcome-flow profile pages. It keeps the editor passed to the constructor, and that
/// editor is never replaced afterwards.
/// </summary>
internal abstract class ProfileTopViewModelBase : NotifyPropertyChangedBase
{
    private readonly ProfileSlotEditor rootEdgeProfileTopViewModel;
    public ProfileSlotEditor RootEdgeProfileTopViewModel { get => rootEdgeProfileTopViewModel; }

    // The same editor under the names the pages use.
    public ProfileSlotEditor Editor => rootEdgeProfileTopViewModel;
    public ProfileSlotEditor SlotEditor => rootEdgeProfileTopViewModel;
    public ProfileSlotEditor ParentSlot => rootEdgeProfileTopViewModel;
    public ProfileSlotEditor TargetProfile => rootEdgeProfileTopViewModel;

    public ProfileTopViewModelBase(ProfileSlotEditor rootEdgeProfileTopViewModel)
    {
        this.rootEdgeProfileTopViewModel = rootEdgeProfileTopViewModel;
    }
}
