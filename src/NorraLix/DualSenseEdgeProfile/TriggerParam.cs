/*
 * Holds one trigger's two deadband bytes, packed into exactly two bytes.
 */
using System.Runtime.InteropServices;

namespace NorraLix.DualSenseEdgeProfile;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TriggerParam
{
    public byte releaseDeadband;
    public byte fullStrokeDeadband;
}
