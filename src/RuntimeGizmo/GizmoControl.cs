/*
 * Three control values; Horizontal comes first and is the default 0.
 */
namespace RuntimeGizmo
{
    public enum GizmoControl
    {
        Horizontal,
        Vertical,
        Both
    }
}
