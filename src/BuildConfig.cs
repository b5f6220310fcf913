using System.Drawing;

/// <summary>
/// Colours that BaseForm.ApplyInputState gives to buttons.
/// </summary>
internal static class BuildConfig
{
    internal static class bzu
    {
        public static Color ov = SystemColors.ControlText;

        public static Color ou = SystemColors.Control;
    }
}
