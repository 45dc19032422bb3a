/// <summary>
/// Shows fixed help steps for creating and stopping the hotspot in InfoForm's layout, and
/// GetInstance hands out one shared instance.
/// </summary>
public sealed class HelpForm : InfoForm
{
  private static HelpForm instance;

  public HelpForm()
    : base("Help", "To create a hotspot:\r\n1. Type a network name of 1 to 32 characters.\r\n2. Type a password of 8 to 64 characters.\r\n3. Pick the internet connection to share.\r\n4. Set the maximum number of clients.\r\n5. Click Create Hotspot.\r\n\r\nClick Stop Hotspot to stop it.", 114)
  {
  }

  /// <summary>
  /// Returns one shared form until it is disposed, like SettingsForm.GetInstance.
  /// </summary>
  public static HelpForm GetInstance()
  {
    // A disposed form cannot be shown again, so a fresh one replaces it.
    if (instance == null || instance.IsDisposed)
    {
      instance = new HelpForm();
    }
    return instance;
  }
}
