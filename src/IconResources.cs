using System.Drawing;

/// <summary>
/// The grid and header icons. The art is missing: each is a blank 16x16 placeholder.
/// </summary>
internal static class IconResources
{
    public static Image FirstKpiIcon()
    {
        return new Bitmap(16, 16);
    }

    public static Image SecondKpiIcon()
    {
        return new Bitmap(16, 16);
    }

    public static Image ScrollIcon()
    {
        return new Bitmap(16, 16);
    }

    public static Image PauseIcon()
    {
        return new Bitmap(16, 16);
    }
}
