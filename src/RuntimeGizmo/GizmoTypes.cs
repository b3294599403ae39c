/*
 * Three gizmo kinds, Position, Rotation, Scale; Position is default 0.
 */
namespace RuntimeGizmo
{
    public enum GizmoTypes
    {
        Position,
        Rotation,
        Scale
    }
}
