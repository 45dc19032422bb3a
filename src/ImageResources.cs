/*
 * Loads the program's images and icon from resources embedded in the assembly. Every image getter
 * goes through LoadImage, so each returns a new picture decoded from the same embedded resource.
 */
using System.Drawing;

/// <summary>
/// The program's own art, embedded in the assembly. Each call gives a new object.
/// </summary>
public static class ImageResources
{
    public static Image GetCloseImage()
    {
        return LoadImage();
    }

    public static Image GetMinimizeImage()
    {
        return LoadImage();
    }

    public static Image GetRefreshImage()
    {
        return LoadImage();
    }

    public static Image GetHelpImage()
    {
        return LoadImage();
    }

    public static Image GetLoadingImage()
    {
        return LoadImage();
    }

    public static Icon GetAppIcon()
    {
        return new Icon(typeof(ImageResources).Assembly.GetManifestResourceStream("placeholder.ico"));
    }

    private static Image LoadImage()
    {
        // The stream stays open here, which Image.FromStream needs for as long as the image is in
        // use.
        return Image.FromStream(typeof(ImageResources).Assembly.GetManifestResourceStream("placeholder.png"));
    }
}
