/// <summary>
/// What MainForm.LookupSite gives for a site key.
/// </summary>
public sealed class LookupRule
{
    public string Title;
    public string Caption;
}
