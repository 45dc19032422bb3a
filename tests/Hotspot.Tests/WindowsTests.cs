/*
 * Tests the small windows: ticking the splash's box must keep it away at the next start, and
 * WaitForm must dispose itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public sealed class WindowsTests : HarnessBase
{
    [Fact]
    public void TheSplashShowsUntilItsBoxIsTicked()
    {
        Settings.startupform = true;
        using (MainFormHost host = new MainFormHost())
        {
            SplashForm splash = host.Ui(form => Application.OpenForms.OfType<SplashForm>().Single());
            CheckBox box = Get<CheckBox>(splash, "dontShowCheckBox");
            host.Ui(form => box.Checked = true);
            // Ticking saves at once, so the value holds before the splash closes.
            Assert.False(Settings.startupform);
            host.Ui(form => splash.Close());
        }
        // Reload makes the second window read the saved false.
        Settings.Reload();
        using (MainFormHost host = new MainFormHost())
        {
            Assert.Empty(host.Ui(form => Application.OpenForms.OfType<SplashForm>().ToArray()));
        }
    }

    [Fact]
    public void WaitFormClosesItself()
    {
        using (MainFormHost host = new MainFormHost())
        {
            WaitForm wait = host.Ui(form => { WaitForm shown = new WaitForm(); shown.Show(); return shown; });
            // The test never closes the WaitForm, so it must dispose itself within 15 seconds.
            Assert.True(MainFormHost.WaitFor(() => wait.IsDisposed, 15000));
        }
    }
}
