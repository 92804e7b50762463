/*
 * Packs stick tuning into nine unpadded bytes: one leading byte, then four point and gain byte
 * pairs, in order.
 */
using System.Runtime.InteropServices;

namespace NorraLix.DualSenseEdgeProfile;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct StickTuningParam
{
    public byte pointNum;
    public byte point1;
    public byte gain1;
    public byte point2;
    public byte gain2;
    public byte point3;
    public byte gain3;
    public byte point4;
    public byte gain4;
}
