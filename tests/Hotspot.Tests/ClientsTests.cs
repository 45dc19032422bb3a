/*
 * Tests the main window's clients scan and statistics tick, and the arp parser. Stations come from
 * WriteStations, and the arp output comes from a script placed on PATH.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

public sealed class ClientsTests : HarnessBase
{
    /// <summary>
    /// Types a valid name and password and clicks Create, so the scan and the tick run with the
    /// hotspot on.
    /// </summary>
    private static void StartHotspot(MainFormHost host)
    {
        host.Ui(form =>
        {
            host.Control<TextBox>("networkNameTextBox").Text = "Kitchen";
            host.Control<TextBox>("passwordTextBox").Text = "secret123";
        });
        host.Click("OnCreateClick");
    }

    [Fact]
    public void ScanListsEachConnectedStationThatHasAnArpRow()
    {
        // The third station has no address, and only two rows are expected.
        WriteStations("0a:1b:2c:3d:4e:5f 127.0.0.1", "0a:1b:2c:3d:4e:60 192.168.137.46", "0a:1b:2c:3d:4e:61");
        using (MainFormHost host = new MainFormHost())
        {
            StartHotspot(host);
            host.Click("OnScanClientsClick");
            ListView list = host.Control<ListView>("clientsListView");
            Assert.True(MainFormHost.WaitFor(() => host.Ui(form => list.Items.Count) == 2));
            string[][] rows = host.Ui(form => list.Items.Cast<ListViewItem>().Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).ToArray());
            // Columns are name, address and MAC; the loopback address is listed under the name
            // localhost, and the other address stands as its own name.
            Assert.Equal(new[] { "localhost", "127.0.0.1", "0a:1b:2c:3d:4e:5f" }, rows[0]);
            Assert.Equal(new[] { "192.168.137.46", "192.168.137.46", "0a:1b:2c:3d:4e:60" }, rows[1]);
            // The scan also switches the statistics tabs to the clients page.
            Assert.Equal(host.Control<TabPage>("clientsTab"), host.Ui(form => host.Control<TabControl>("statsTabControl").SelectedTab));
            host.Click("OnStopClick");
        }
    }

    [Fact]
    public void TheStatisticsTickCountsClientsAndTraffic()
    {
        WriteStations("0a:1b:2c:3d:4e:5f 127.0.0.1", "0a:1b:2c:3d:4e:60 192.168.137.46");
        // The interface with the most received bytes makes the downloaded value above zero.
        NetworkInterface busiest = NetworkInterface.GetAllNetworkInterfaces().OrderByDescending(nic => nic.GetIPv4Statistics().BytesReceived).First();
        using (MainFormHost host = new MainFormHost())
        {
            StartHotspot(host);
            // Sets the private field by reflection, so UpdateStatistics reads this interface
            // instead of the hotspot's.
            host.Ui(form => form.GetType().GetField("hostedInterface", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, busiest));
            host.Ui(form => Call(form, "UpdateStatistics"));
            Assert.Equal("2", host.Ui(form => host.Control<Label>("clientCountValue").Text));
            Assert.Equal(2, Get<int>(host.Form, "lastClientCount"));
            double received = host.Ui(form => double.Parse(host.Control<Label>("lastBytesReceivedLabel").Text));
            // The counters keep rising between the tick and this read, so 10 percent either way is
            // allowed.
            Assert.InRange(received, busiest.GetIPv4Statistics().BytesReceived * 0.9, busiest.GetIPv4Statistics().BytesReceived * 1.1);
            Assert.True(double.Parse(host.Ui(form => host.Control<Label>("downloadedValue").Text)) > 0);
            host.Click("OnStopClick");
        }
    }

    [Fact]
    public void ArpTableReadsTheRowsOfEveryInterface()
    {
        string bin = Path.Combine(StubDir, "bin");
        Directory.CreateDirectory(bin);
        // A shell script prints arp output for two interfaces, with headers, a garbage line and a
        // row that lacks its type.
        File.WriteAllText(Path.Combine(bin, "arp"), "#!/bin/sh\ncat <<'END'\n\nInterface: 192.168.137.1 --- 0x1b\n  Internet Address      Physical Address      Type\n  192.168.137.45        0a-1b-2c-3d-4e-5f     dynamic\n  192.168.137.255       ff-ff-ff-ff-ff-ff     static\n\nInterface: 10.0.0.2 --- 0x4\n  Internet Address      Physical Address      Type\n  10.0.0.1              00-11-22-33-44-55     dynamic\n  garbage line\n  10.0.0.9 00-11-22-33-44-66\nEND\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "arp")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // Prepending makes the script win over any arp already on PATH; the finally block restores
        // PATH.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            // Rows from both interfaces are kept, the broadcast row included, while the headers,
            // the garbage line and the two-column row are dropped.
            Assert.Equal(new[] { "192.168.137.45 0a-1b-2c-3d-4e-5f dynamic", "192.168.137.255 ff-ff-ff-ff-ff-ff static", "10.0.0.1 00-11-22-33-44-55 dynamic" },
                ArpTable.GetEntries().Select(entry => entry.GetName() + " " + entry.GetMacAddress() + " " + entry.GetLabel()));
            Assert.Equal("10.0.0.1", ArpTable.Find("00-11-22-33-44-55").GetName());
            // The MAC appears only in the dropped row, so Find returns null.
            Assert.Null(ArpTable.Find("00-11-22-33-44-66"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }
}
