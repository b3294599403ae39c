/*
 * Basic or Complex setting; Basic, with value 0, is the default.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex
    }
}
