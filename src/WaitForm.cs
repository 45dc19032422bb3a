using System;
using System.Windows.Forms;

public sealed class WaitForm : InfoForm
{
  private readonly Timer closeTimer = new Timer();

  public WaitForm()
    : base("Please wait", "Starting the hotspot, please wait...", 21)
  {
    this.closeTimer.Interval = 3000;
    this.closeTimer.Tick += new EventHandler(this.CloseTimer_Tick);
  }

  /// <summary>
  /// The caller never closes this form: it closes itself a few seconds after it loads.
  /// </summary>
  protected override void OnLoad(EventArgs e)
  {
    base.OnLoad(e);
    closeTimer.Start();
  }

  /// <summary>
  /// Mono ignores Close while a modal dialog disables the form: the timer tries again until it
  /// has closed.
  /// </summary>
  private void CloseTimer_Tick(object sender, EventArgs e)
  {
    Close();
  }

  protected override void OnFormClosed(FormClosedEventArgs e)
  {
    closeTimer.Dispose();
    base.OnFormClosed(e);
  }
}
