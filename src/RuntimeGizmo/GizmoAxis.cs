/*
 * Four axis choices with Center first, so a default GizmoAxis is Center.
 */
namespace RuntimeGizmo
{
    public enum GizmoAxis
    {
        Center,
        X,
        Y,
        Z
    }
}
