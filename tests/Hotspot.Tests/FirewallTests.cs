/*
 * Tests the firewall checks against scripts that read a firewall file in StubDir; writing OFF
 * there turns the firewall off.
 */
using System.IO;
using Xunit;

public sealed class FirewallTests : HarnessBase
{
    [Fact]
    public void TheStateComesFromNetsh()
    {
        mHotspot.FirewallHelper firewall = new mHotspot.FirewallHelper();
        Assert.True(firewall.IsFirewallInstalled && firewall.IsFirewallEnabled);
        File.WriteAllText(Path.Combine(StubDir, "firewall"), "OFF\n");
        Assert.True(firewall.IsFirewallInstalled);
        Assert.False(firewall.IsFirewallEnabled);
    }

    [Fact]
    public void CreateGrantsTheProgramOnlyWhileTheFirewallIsOn()
    {
        using (MainFormHost host = new MainFormHost())
        {
            host.Click("OnCreateClick");
            // With the firewall on, Create adds one inbound allow rule for the executable; once it
            // is off, a second Create writes no rule.
            Assert.Equal("name=mHotspot dir=in action=allow program=" + System.Windows.Forms.Application.ExecutablePath + " enable=yes\n", StubFile("rules"));
            File.WriteAllText(Path.Combine(StubDir, "firewall"), "OFF\n");
            File.Delete(Path.Combine(StubDir, "rules"));
            host.Click("OnCreateClick");
            Assert.Equal("", StubFile("rules"));
        }
    }
}
