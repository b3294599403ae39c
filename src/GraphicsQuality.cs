/// <summary>
/// Values are the quality level indices; the saved default 1 means Medium.
/// </summary>
public enum GraphicsQuality
{
    Low,
    Medium,
    High
}
