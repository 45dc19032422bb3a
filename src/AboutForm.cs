using System.Windows.Forms;

public sealed class AboutForm : InfoForm
{
  private static AboutForm instance;

  public AboutForm()
    : base("About", Application.ProductName + "\r\nVersion " + Application.ProductVersion, 34)
  {
  }

  /// <summary>
  /// Returns one shared form until it is disposed, like SettingsForm.GetInstance.
  /// </summary>
  public static AboutForm GetInstance()
  {
    if (instance == null || instance.IsDisposed)
    {
      instance = new AboutForm();
    }
    return instance;
  }
}
