/// <summary>
/// Looks up the texts that the code keeps hidden behind numeric keys. The hidden texts are not
/// part of this source: every key resolves to an empty string, the way the forms already show
/// their hidden texts.
/// </summary>
public static class StringResolver
{
    public static string ResolveString(int key)
    {
        return string.Empty;
    }
}
