/*
 * Keeps program-wide state in static fields that any code can read or change without an instance:
 * text, path, message and token strings, flags, a retry count, a scale factor, and dictionaries
 * for cache entries, lookup rules and aliases.
 */
using System.Collections.Generic;
using System.Collections;

internal sealed class AppState
{
    /// <summary>
    /// Starts null, and BaseForm.ApplyInputState copies it into a read-only text box for two of the
    /// inputState values.
    /// </summary>
    public static string savedText;

    public static string currentPath;

    public static string currentName;

    public static string selectedItem;

    public static string mailAddress;

    public static string userName;

    public static int retryCount;

    public static string sessionToken;

    /// <summary>
    /// BaseForm.ApplyInputState reads this to decide whether a text box shows savedText, becomes
    /// editable or is cleared; any value it does not list clears the box.
    /// </summary>
    public static string inputState = string.Empty;

    /// <summary>
    /// Set from StringDecoder.sw when the class is first used, unlike the empty-string defaults
    /// around it.
    /// </summary>
    public static string fallbackTitle = StringDecoder.sw(-2060332106);

    public static string pendingText = string.Empty;

    public static string lastError = string.Empty;

    public static string lastResponse = string.Empty;

    public static string lastRequestId = string.Empty;

    public static string statusMessage = string.Empty;

    public static string searchTerm = string.Empty;

    public static double scaleFactor = 0.0;

    public static bool isBusy = false;

    public static bool isDirty = false;

    public static Hashtable cache = new Hashtable();

    public static Dictionary<string, CacheEntry> pageEntries = new Dictionary<string, CacheEntry>();

    public static Dictionary<string, LookupRule> lookupRules = new Dictionary<string, LookupRule>();

    public static Dictionary<string, LookupRule> pendingRules = new Dictionary<string, LookupRule>();

    public static Dictionary<string, string> aliases = new Dictionary<string, string>();

    public static Dictionary<string, string> reverseAliases = new Dictionary<string, string>();

    public static string clipboardText = string.Empty;

    public static string exportPath = string.Empty;

    public static string importPath = string.Empty;

    public static string defaultTheme = StringDecoder.sw(-2060332125);

    public static bool isVerbose = false;

    public static bool isOffline = false;

    public static bool isLocked = false;

    public static bool isFirstRun = false;
}
