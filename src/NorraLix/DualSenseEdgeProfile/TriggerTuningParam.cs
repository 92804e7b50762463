/*
 * Places the left and then the right trigger settings back to back, giving four unpadded bytes.
 */
using System.Runtime.InteropServices;

namespace NorraLix.DualSenseEdgeProfile;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TriggerTuningParam
{
    public TriggerParam left;
    public TriggerParam right;
}
