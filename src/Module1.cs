// Stand-in for Module1.SERT: the real one reveals the program's hidden strings. None is revealed here:
// it hands its text back unchanged.
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
