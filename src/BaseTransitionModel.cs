#nullable enable

/// <summary>
/// ページ遷移用モデル
/// </summary>
internal class BaseTransitionModel
{
    /// <summary>
    /// Only a common base type for pages held in TargetPage.
    /// </summary>
    public BaseTransitionModel()
    {
    }
}
