/*
 * Values Auto, On and Off; an unset field defaults to Auto.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off
    }
}
