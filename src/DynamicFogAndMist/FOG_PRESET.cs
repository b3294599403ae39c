/*
 * Eight fog presets in declaration order, starting at Clear, ending with Custom.
 */
namespace DynamicFogAndMist
{
    public enum FOG_PRESET
    {
        Clear,
        Mist,
        WindyMist,
        GroundFog,
        Fog,
        HeavyFog,
        SandStorm,
        Custom
    }
}
