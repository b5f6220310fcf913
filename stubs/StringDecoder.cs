// Stand-in for the program's hidden-string decoder. It decodes nothing: each id gives a token
// ("s" + id) that stays distinct per id and never parses as a number.
internal static class StringDecoder
{
    public static string sw(int id)
    {
        return "s" + id;
    }

    public static string Decode(int id)
    {
        return sw(id);
    }
}
