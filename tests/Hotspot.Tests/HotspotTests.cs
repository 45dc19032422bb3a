/*
 * Tests starting and stopping the hosted network through the window and through SharingService.
 * Also tests the WLAN interop helpers on hand-built native buffers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using mHotspot.Wlan.WinAPI;
using Xunit;

public sealed class HotspotTests : HarnessBase
{
    private static void Type(MainFormHost host, string name, string password)
    {
        host.Ui(form =>
        {
            host.Control<TextBox>("networkNameTextBox").Text = name;
            host.Control<TextBox>("passwordTextBox").Text = password;
        });
    }

    [Fact]
    public void CreateStartsTheHostedNetworkAndStopStopsIt()
    {
        using (MainFormHost host = new MainFormHost())
        {
            // The up-down's 4 is expected to appear as maxpeers=4 in the recorded network.
            host.Ui(form => host.Control<NumericUpDown>("maxClientsUpDown").Value = 4);
            Type(host, "Kitchen", "secret123");
            host.Click("OnCreateClick");
            // The record holds ssid, maxpeers, key and state as lines, in that order.
            Assert.Contains("ssid=Kitchen\nmaxpeers=4\nkey=secret123\nstate=active", StubFile("hostednetwork"));
            Assert.Equal(mHotspot.Properties.Resources.hotspot_on, host.Ui(form => host.Control<Label>("statusValue").Text));
            Assert.True(host.Form.SharingService.IsRunning());

            host.Click("OnStopClick");
            Assert.Contains("state=idle", StubFile("hostednetwork"));
            Assert.Equal(mHotspot.Properties.Resources.hotspot_off, host.Ui(form => host.Control<Label>("statusValue").Text));
        }
    }

    [Fact]
    public void TheAutoSettingCreatesTheHotspotAtStart()
    {
        // With auto on, building the window alone starts the hotspot from the saved name and
        // password.
        Settings.auto = true;
        Settings.Name = "Kitchen";
        Settings.Password = "secret123";
        using (MainFormHost host = new MainFormHost())
        {
            Assert.Contains("ssid=Kitchen", StubFile("hostednetwork"));
            Assert.True(host.Form.SharingService.IsRunning());
            host.Click("OnStopClick");
        }
    }

    /// <summary>
    /// An empty name or a seven-character password must leave sharing off and the status at off.
    /// </summary>
    [Theory]
    [InlineData("", "secret123")]
    [InlineData("Kitchen", "secret1")]
    public void ANameOrPasswordOutOfRangeStartsNothing(string name, string password)
    {
        using (MainFormHost host = new MainFormHost())
        {
            Type(host, name, password);
            host.Click("OnCreateClick");
            Assert.False(host.Form.SharingService.IsRunning());
            Assert.Equal(mHotspot.Properties.Resources.hotspot_off, host.Ui(form => host.Control<Label>("statusValue").Text));
        }
    }

    [Fact]
    public void TheStatusReportsThePeersUpToTheMostAllowedAndNoneWhileStopped()
    {
        // Four lines: a malformed one, which is skipped, and three stations, one of them without
        // an address but still counted.
        WriteStations("0a:1b:2c:3d:4e:5f 192.168.137.45", "not a station", "0a:1b:2c:3d:4e:60", "0a:1b:2c:3d:4e:61 192.168.137.47");
        SharingService service = new SharingService();
        // SetNetwork caps the client list, so with 2 only the first two stations are returned.
        service.SetNetwork("Kitchen", 2);
        service.Stop();
        // While stopped, the service lists no clients, whatever the stations file holds.
        Assert.Empty(service.GetClients());
        new ConnectionController().Start();
        Assert.Equal(new[] { "0a:1b:2c:3d:4e:5f", "0a:1b:2c:3d:4e:60" }, service.GetClients().Select(client => client.GetMacAddress()));
        service.SetNetwork("Kitchen", 5);
        Assert.Equal(3, service.GetClients().Count());
        // Stopping through a fresh ConnectionController stops this service too, so the running
        // state is shared.
        new ConnectionController().Stop();
        Assert.False(service.IsRunning());
    }

    [Fact]
    public void StartSharingWithoutConnectionSharingStopsTheNetworkAgain()
    {
        SharingService service = new SharingService();
        service.SetNetwork("Kitchen", 2);
        // StartSharing returns false when sharing can't be set up, and it leaves the network
        // stopped.
        Assert.False(service.StartSharing(new SharingConfig("eth0", "{00000000-0000-0000-0000-000000000000}", "eth0")));
        Assert.False(service.IsRunning());
    }

    [Fact]
    public void NativeListsAreReadEntryByEntry()
    {
        // The buffer is an 8-byte header of item count and index, then two 532-byte interface
        // entries: 16 GUID bytes, 512 description bytes and a 4-byte state.
        IntPtr list = Marshal.AllocHGlobal(8 + 2 * 532);
        try
        {
            Marshal.WriteInt32(list, 0, 2);
            Marshal.WriteInt32(list, 4, 1);
            for (int i = 0; i < 2; i++)
            {
                Marshal.StructureToPtr(new WLAN_INTERFACE_INFO { InterfaceGuid = new Guid(i + 1, 0, 0, new byte[8]), strInterfaceDescription = "card " + i }, new IntPtr(list.ToInt64() + 8 + i * 532), false);
            }
            WlanInterfaceList interfaces = new WlanInterfaceList(list);
            Assert.Equal(new[] { "card 0", "card 1" }, interfaces.Interfaces.Select(card => card.strInterfaceDescription));
            // Guid's first int is stored little-endian, so entry 1's GUID begins with byte 2.
            Assert.Equal(2, interfaces.Interfaces[1].InterfaceGuid.ToByteArray()[0]);

            // The same buffer is reused as a profile list, whose entries are 516 bytes: a 512-byte
            // name and a 4-byte flags field.
            Marshal.WriteInt32(list, 0, 2);
            for (int i = 0; i < 2; i++)
            {
                Marshal.StructureToPtr(new WLAN_PROFILE_INFO { strProfileName = "home " + i, dwFlags = (uint)i }, new IntPtr(list.ToInt64() + 8 + i * 516), false);
            }
            WlanProfileList profiles = new WlanProfileList(list);
            Assert.Equal(new[] { "home 0", "home 1" }, profiles.Profiles.Select(profile => profile.strProfileName));
            Assert.Equal(1u, profiles.Profiles[1].dwFlags);

            // A count of zero gives an empty list without reading any entry.
            Marshal.WriteInt32(list, 0, 0);
            Assert.Empty(new WlanProfileList(list).Profiles);
        }
        finally
        {
            Marshal.FreeHGlobal(list);
        }
    }

    [Fact]
    public void WlanHelpersWriteMacAddressesAndSsidsAndRaiseErrors()
    {
        // Bytes 0, 26, 43, 60, 77 and 255 print as two-digit lowercase hex joined by colons.
        DOT11_MAC_ADDRESS mac = new DOT11_MAC_ADDRESS { one = 0, two = 26, three = 43, four = 60, five = 77, six = 255 };
        Assert.Equal("00:1a:2b:3c:4d:ff", mac.FormatMacAddress());
        DOT11_SSID ssid = WlanHelpers.ToSsid("Kitchen");
        // The length is the seven bytes of Kitchen.
        Assert.Equal(7, ssid.uSSIDLength);
        Assert.Equal("Kitchen", ssid.GetSsidText());
        WlanHelpers.ThrowOnError(0);
        // Zero returns quietly; any other code throws a Win32Exception that keeps the code.
        Assert.Equal(5039, Assert.Throws<Win32Exception>(() => WlanHelpers.ThrowOnError(5039)).NativeErrorCode);
    }

    [Fact]
    public void NotificationCodesAreTypedBySource()
    {
        // ACM codes become ModeCode and MSM codes become ReasonCode, while any other source
        // returns the raw code as an int.
        Assert.IsType<ModeCode>(new WlanNotification { Source = NotificationSource.ACM, Code = 3 }.GetTypedValue());
        Assert.IsType<ReasonCode>(new WlanNotification { Source = NotificationSource.MSM, Code = 3 }.GetTypedValue());
        Assert.Equal(3, new WlanNotification { Source = (NotificationSource)0x04, Code = 3 }.GetTypedValue());
    }
}
