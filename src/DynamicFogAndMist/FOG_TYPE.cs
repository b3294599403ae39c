/*
 * Eight fog type variants; declaration order numbers them 0 to 7, so reordering renumbers them.
 */
namespace DynamicFogAndMist
{
    public enum FOG_TYPE
    {
        DesktopFogWithSkyHaze,
        MobileFogWithSkyHaze,
        MobileFogOnlyGround,
        DesktopFogPlusWithSkyHaze,
        MobileFogSimple,
        MobileFogBasic,
        MobileFogOrthogonal,
        DesktopFogPlusOrthogonal
    }
}
