/*
 * Tests what the main window restores at start and what its buttons, menus and settings dialog
 * change, each against a fresh MainFormHost and the shared Settings. Several tests dispose one
 * host and build another to see what persisted.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

public sealed class StartTests : HarnessBase
{
    [Fact]
    public void TheFieldsAreSavedAndComeBackAtTheNextStart()
    {
        // Leaving the using block closes the window, and the test expects the typed values to be
        // saved by then.
        using (MainFormHost host = new MainFormHost())
        {
            host.Ui(form =>
            {
                host.Control<TextBox>("networkNameTextBox").Text = "Kitchen";
                host.Control<TextBox>("passwordTextBox").Text = "secret123";
                host.Control<NumericUpDown>("maxClientsUpDown").Value = 3;
                ComboBox adapters = host.Control<ComboBox>("adapterComboBox");
                // The last item is chosen, and it should come back as the name of the last
                // non-loopback interface.
                adapters.SelectedIndex = adapters.Items.Count - 1;
            });
        }
        // Reload drops the in-memory values, so the second window sees only what was persisted.
        Settings.Reload();
        string lastAdapter = NetworkInterface.GetAllNetworkInterfaces().Last(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback).Name;
        using (MainFormHost host = new MainFormHost())
        {
            Assert.Equal("Kitchen", host.Ui(form => host.Control<TextBox>("networkNameTextBox").Text));
            Assert.Equal("secret123", host.Ui(form => host.Control<TextBox>("passwordTextBox").Text));
            Assert.Equal(3, host.Ui(form => host.Control<NumericUpDown>("maxClientsUpDown").Value));
            Assert.Equal(lastAdapter, host.Ui(form => host.Control<ComboBox>("adapterComboBox").SelectedItem));
        }
    }

    [Fact]
    public void ShowPasswordTogglesAndClearEmptiesTheFields()
    {
        using (MainFormHost host = new MainFormHost())
        {
            TextBox password = host.Control<TextBox>("passwordTextBox");
            host.Ui(form => password.Text = "secret123");
            // Showing turns off the masking character, and the link then offers to hide the
            // password instead.
            host.Click("OnShowPasswordClick");
            Assert.False(host.Ui(form => password.UseSystemPasswordChar));
            Assert.Equal(mHotspot.Properties.Resources.hide_net_pass, host.Ui(form => host.Control<Label>("showPasswordLink").Text));
            host.Click("OnShowPasswordClick");
            Assert.True(host.Ui(form => password.UseSystemPasswordChar));

            // Clear empties both the password and the name, so their joined text is empty.
            host.Click("OnClearClick");
            Assert.Equal("", host.Ui(form => password.Text + host.Control<TextBox>("networkNameTextBox").Text));
            // An empty password stays hidden and the link keeps offering to show it.
            host.Click("OnShowPasswordClick");
            Assert.True(host.Ui(form => password.UseSystemPasswordChar));
            Assert.Equal(mHotspot.Properties.Resources.show_net_pass, host.Ui(form => host.Control<Label>("showPasswordLink").Text));
        }
    }

    [Fact]
    public void TheLogIconsOpenTheirFiles()
    {
        using (MainFormHost host = new MainFormHost())
        {
            host.Click("OnOutputLogClick");
            host.Click("OnErrorLogClick");
            // The opener records each opened path on its own line, in click order.
            Assert.Equal("output.txt\nerror.txt\n", StubFile("opened"));
        }
    }

    [Fact]
    public void RefreshListsThisMachinesInterfacesButLoopback()
    {
        using (MainFormHost host = new MainFormHost())
        {
            host.Click("OnRefreshAdaptersClick");
            // The expected order is GetAllNetworkInterfaces' order with loopback removed.
            string[] expected = NetworkInterface.GetAllNetworkInterfaces().Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback).Select(nic => nic.Name).ToArray();
            Assert.Equal(expected, host.Ui(form => host.Control<ComboBox>("adapterComboBox").Items.Cast<string>().ToArray()));
        }
    }

    [Fact]
    public void TheSettingsDialogSavesEachBoxAndResetRestoresTheDefaults()
    {
        Settings.flag_for_auto_refresh_clients_msg_box = false;
        using (MainFormHost host = new MainFormHost())
        {
            host.Click("OnSettingsClick");
            SettingsForm dialog = host.Ui(form => SettingsForm.GetInstance());
            Assert.True(host.Ui(form => dialog.Visible));
            host.Ui(form =>
            {
                // Every box flips: the four that default to false become true and the three that
                // default to true become false, each written to Settings as it changes.
                foreach (CheckBox box in Get<Panel>(dialog, "innerPanel").Controls.OfType<CheckBox>())
                {
                    box.Checked = !box.Checked;
                }
            });
            Assert.True(Settings.startup && Settings.auto && Settings.tray && Settings.auto_refresh_clients);
            Assert.False(Settings.alwaystop || Settings.show_notifications || Settings.auto_check_updates);
            // The registry key and value names come from StringResolver; ticking startup must have
            // stored the executable path there.
            using (Microsoft.Win32.RegistryKey run = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResolver.ResolveString(-527935396)))
            {
                Assert.Equal(Application.ExecutablePath, run.GetValue(StringResolver.ResolveString(-527935480)));
            }

            // Cleared first, so the reset visibly sets startupform back to true.
            Settings.startupform = false;
            host.Ui(form => Call(dialog, "ResetButton_Click", dialog, EventArgs.Empty));
            Assert.False(Settings.startup || Settings.auto || Settings.tray || Settings.auto_refresh_clients);
            Assert.True(Settings.alwaystop && Settings.show_notifications && Settings.auto_check_updates && Settings.startupform);
            using (Microsoft.Win32.RegistryKey run = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResolver.ResolveString(-527935396)))
            {
                // Reset also removes the start-up registry value.
                Assert.Null(run.GetValue(StringResolver.ResolveString(-527935480)));
            }
            host.Ui(form => dialog.Close());
        }
    }

    [Fact]
    public void MinimizeGoesToTheTrayAndTheTrayMenuShowsAndHides()
    {
        Settings.tray = true;
        using (MainFormHost host = new MainFormHost())
        {
            // With tray on, minimizing hides the window, and the tray menu's Show brings it back
            // in the normal state.
            host.Click("OnMinimizeClick");
            Assert.False(host.Ui(form => form.Visible));
            host.Click("OnShowMenuClick");
            Assert.True(host.Ui(form => form.Visible && form.WindowState == FormWindowState.Normal));
            host.Click("OnHideMenuClick");
            Assert.False(host.Ui(form => form.Visible));
        }
    }

    [Fact]
    public void TheWindowKeepsTheComputerAwakeUntilItCloses()
    {
        // SetThreadExecutionState returns the state it replaces, so each call here reads the
        // previous state while it sets a new one.
        uint before = MainForm.NativeMethods.SetThreadExecutionState(0x80000000u);
        MainFormHost host = new MainFormHost();
        // Reading back 0x80000001 proves that the open window had set that state.
        Assert.Equal(0x80000001u, MainForm.NativeMethods.SetThreadExecutionState(0x80000001u));
        host.Click("OnCloseClick");
        // Join waits up to 30 seconds for the host to finish closing.
        Assert.True(host.Join(30000));
        // After closing, the state has returned to 0x80000000, and passing before restores what
        // the test found at its start.
        Assert.Equal(0x80000000u, MainForm.NativeMethods.SetThreadExecutionState(before));
    }
}
