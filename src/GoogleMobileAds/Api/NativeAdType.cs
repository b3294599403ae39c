/*
 * A single member, CustomTemplate, which is also this type's default value.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
