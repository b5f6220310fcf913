/// <summary>
/// Entry of AppState.pageEntries.
/// </summary>
public sealed class CacheEntry
{
}
