/*
 * Three flare styles; Ghosting comes first, so it is default 0.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting,
        Anamorphic,
        Combined
    }
}
