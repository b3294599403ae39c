/*
 * Three control point modes: Free, Aligned, Mirrored; Free is default 0.
 */
namespace BezierSplines
{
    public enum BezierControlPointMode
    {
        Free,
        Aligned,
        Mirrored
    }
}
