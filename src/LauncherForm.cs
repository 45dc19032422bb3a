using System.Windows.Forms;

public sealed class LauncherForm : InfoForm
{
  private Form ownerForm;

  public LauncherForm()
    : base("Launcher", "The hotspot is stopped. Close this window to return to the main window.", 34)
  {
  }

  /// <summary>
  /// The caller hides itself before showing the launcher; closing the launcher shows it again.
  /// </summary>
  public void SetOwnerForm(Form form)
  {
    ownerForm = form;
  }

  protected override void OnFormClosed(FormClosedEventArgs e)
  {
    base.OnFormClosed(e);
    if (ownerForm != null && !ownerForm.IsDisposed)
    {
      ownerForm.Show();
    }
  }
}
