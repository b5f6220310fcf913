using System.Drawing;

/// <summary>
/// Colours that BaseForm.ApplyInputState gives to buttons.
/// </summary>
internal static class BuildConfig
{
    internal static class ButtonColors
    {
        public static Color ForeColor = SystemColors.ControlText;

        public static Color BackColor = SystemColors.Control;
    }
}
