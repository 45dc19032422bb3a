/*
 * Tests the update check against a local HTTP server that answers every request with the current
 * manifest text. The modal update dialog is answered from the test thread.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public sealed class UpdateTests : HarnessBase
{
    private readonly HttpListener server = new HttpListener();
    private readonly string url;
    private string manifest;

    public UpdateTests()
    {
        // Binding port 0 lets the system pick a free port, which is then released for the
        // HttpListener to take.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        url = "http://127.0.0.1:" + port + "/";
        server.Prefixes.Add(url);
        server.Start();
        new Thread(() =>
        {
            while (server.IsListening)
            {
                try
                {
                    // GetContext throws once Dispose closes the server, and that ends this loop.
                    HttpListenerContext context = server.GetContext();
                    // manifest is read on each request, so each Check can change what is served.
                    byte[] body = Encoding.UTF8.GetBytes(manifest);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }) { IsBackground = true }.Start();
    }

    private static string Manifest(string version, string debug)
    {
        return "<Update><version>" + version + "</version><changelog>Faster start</changelog><news>false</news><download>https://downloads.example/setup.exe</download><debug>" + debug + "</debug></Update>";
    }

    /// <summary>
    /// Runs the check on a thread of its own, as the window's load does, and answers Yes to the
    /// update dialog when one shows. Returns the dialog's caption, or null.
    /// </summary>
    private string Check(MainFormHost host, string served)
    {
        manifest = served;
        Settings.UpdateUrl = url + "Update.xml";
        // CheckForUpdates blocks on a modal dialog, so it runs on its own thread while this loop
        // answers the dialog.
        Thread check = new Thread(() => Call(host.Form, "CheckForUpdates"));
        check.Start();
        string caption = null;
        while (!check.Join(100))
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
            if (dialog != null)
            {
                caption = (string)dialog.Invoke(new Func<string>(() => dialog.Text));
                // Setting DialogResult to Yes closes the modal dialog and returns Yes to the
                // check.
                dialog.Invoke(new Action(() => dialog.DialogResult = DialogResult.Yes));
            }
        }
        return caption;
    }

    [Fact]
    public void ANewerVersionIsOfferedAndYesOpensTheDownload()
    {
        using (MainFormHost host = new MainFormHost())
        {
            Assert.Equal(mHotspot.Properties.Resources.available_updates_title, Check(host, Manifest("2.0", "true")));
            // Yes makes the check open the download link, which the opener records.
            Assert.True(MainFormHost.WaitFor(() => StubFile("opened") == "https://downloads.example/setup.exe\n"));
            Assert.Equal("false", Get<string>(host.Form, "newsSetting"));
        }
    }

    [Fact]
    public void TheSameVersionOrChecksTurnedOffOfferNothingUnlessDebugIsOn()
    {
        using (MainFormHost host = new MainFormHost())
        {
            // The product version is 1.0, so 2.0 counts as newer and 1.0 as equal.
            Assert.Equal("1.0", host.Form.ProductVersion);
            Assert.Null(Check(host, Manifest("1.0", "true")));
            Settings.auto_check_updates = false;
            // With checks off, a manifest with debug true gives no dialog, while one with debug
            // false still does.
            Assert.Null(Check(host, Manifest("2.0", "true")));
            Assert.NotNull(Check(host, Manifest("2.0", "false")));
        }
    }

    public override void Dispose()
    {
        server.Close();
        base.Dispose();
    }
}
