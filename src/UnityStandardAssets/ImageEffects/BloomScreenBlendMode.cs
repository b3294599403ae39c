/*
 * Two blend choices, Screen and Add; Screen is default value 0.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen,
        Add
    }
}
