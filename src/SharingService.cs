using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using mHotspot.Wlan.WinAPI;

/// <summary>
/// Sets up the hosted network, starts and stops it, shares an internet connection to it through
/// Internet Connection Sharing, and lists its clients.
/// </summary>
public sealed class SharingService
{
    private readonly IntPtr handle = WlanApi.OpenHandle();

    // The sharing configurations that StartSharing turned on, so that Stop turns them off again.
    private readonly List<dynamic> enabledSharing = new List<dynamic>();

    /// <summary>
    /// One entry a network interface, loopback left out: its name, its id and its description.
    /// </summary>
    public IEnumerable<SharingConfig> GetAdapters()
    {
        return NetworkInterface.GetAllNetworkInterfaces()
            .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(nic => new SharingConfig(nic.Name, nic.Id, nic.Description))
            .ToList();
    }

    /// <summary>
    /// Allows the hosted network mode and sets the network's name and the most peers it takes.
    /// </summary>
    public void SetNetwork(string ssid, int maxClients)
    {
        WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS settings = new WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS
        {
            hostedNetworkSSID = WlanHelpers.ToSsid(ssid),
            dwMaxNumberOfPeers = (uint)maxClients
        };
        SetProperty(WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_enable, 1);
        SetProperty(WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings, settings);
    }

    /// <summary>
    /// Sets the network's pass phrase, kept across restarts.
    /// </summary>
    public void SetPassword(string key)
    {
        byte[] keyData = Encoding.ASCII.GetBytes(key + "\0");
        int failReason;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkSetSecondaryKey(handle, (uint)keyData.Length, keyData, true, true, out failReason, IntPtr.Zero));
    }

    /// <summary>
    /// Starts the hosted network and shares the connection of config to it. Returns false, with
    /// the network stopped again, when the sharing cannot be turned on.
    /// </summary>
    public bool StartSharing(SharingConfig config)
    {
        int failReason;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkForceStart(handle, out failReason, IntPtr.Zero));
        try
        {
            string hostedGuid = QueryStatus().IPDeviceID.ToString("B").ToUpperInvariant();
            bool publicOn = false;
            bool privateOn = false;
            dynamic manager = Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.HNetShare"));
            foreach (dynamic connection in manager.EnumEveryConnection)
            {
                string guid = manager.NetConnectionProps[connection].Guid;
                dynamic sharing = manager.INetSharingConfigurationForINetConnection[connection];
                if (guid == config.GetGuid() || guid == hostedGuid)
                {
                    bool isPublic = guid == config.GetGuid();
                    sharing.EnableSharing(isPublic ? 0 : 1);
                    enabledSharing.Add(sharing);
                    publicOn |= isPublic;
                    privateOn |= !isPublic;
                }
            }
            if (publicOn && privateOn)
            {
                return true;
            }
        }
        catch (Exception)
        {
        }
        Stop();
        return false;
    }

    public bool IsRunning()
    {
        return QueryStatus().HostedNetworkState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active;
    }

    public IEnumerable<ClientInfo> GetClients()
    {
        List<ClientInfo> clients = new List<ClientInfo>();
        QueryStatus(clients);
        return clients;
    }

    /// <summary>
    /// Stops the hosted network and turns off the sharing that StartSharing turned on.
    /// </summary>
    public void Stop()
    {
        foreach (dynamic sharing in enabledSharing)
        {
            sharing.DisableSharing();
        }
        enabledSharing.Clear();
        int failReason;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkForceStop(handle, out failReason, IntPtr.Zero));
    }

    /// <summary>
    /// The internet address that the ARP table gives for a MAC address written with dashes, or
    /// null.
    /// </summary>
    public string MacToIP(string mac)
    {
        ArpTable entry = ArpTable.Find(mac);
        return entry == null ? null : entry.GetName();
    }

    /// <summary>
    /// The host name that DNS gives for an address, or the address itself when it has none.
    /// </summary>
    public string CanonicalGetHostEntryForIp(string ip)
    {
        try
        {
            return Dns.GetHostEntry(IPAddress.Parse(ip)).HostName;
        }
        catch (Exception)
        {
            return ip;
        }
    }

    /// <summary>
    /// This computer's IPv4 address on the hosted network, or null.
    /// </summary>
    public string GetGatewayAddress()
    {
        string hostedId = QueryStatus().IPDeviceID.ToString("B");
        return NetworkInterface.GetAllNetworkInterfaces()
            .Where(nic => string.Equals(nic.Id, hostedId, StringComparison.OrdinalIgnoreCase))
            .SelectMany(nic => nic.GetIPProperties().UnicastAddresses)
            .Where(address => address.Address.AddressFamily == AddressFamily.InterNetwork)
            .Select(address => address.Address.ToString())
            .FirstOrDefault();
    }

    private void SetProperty(WLAN_HOSTED_NETWORK_OPCODE opCode, object data)
    {
        int size = Marshal.SizeOf(data);
        IntPtr buffer = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.StructureToPtr(data, buffer, false);
            int failReason;
            WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkSetProperty(handle, opCode, (uint)size, buffer, out failReason, IntPtr.Zero));
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

    /// <summary>
    /// Reads the hosted network's status; with a list, adds a ClientInfo to it for each peer.
    /// </summary>
    private WLAN_HOSTED_NETWORK_STATUS QueryStatus(List<ClientInfo> clients = null)
    {
        IntPtr status;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkQueryStatus(handle, out status, IntPtr.Zero));
        try
        {
            WLAN_HOSTED_NETWORK_STATUS result = (WLAN_HOSTED_NETWORK_STATUS)Marshal.PtrToStructure(status, typeof(WLAN_HOSTED_NETWORK_STATUS));
            int peerSize = Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_PEER_STATE));
            for (int i = 0; clients != null && i < result.dwNumberOfPeers; i++)
            {
                IntPtr peer = new IntPtr(status.ToInt64() + Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_STATUS)) + i * peerSize);
                clients.Add(new ClientInfo((WLAN_HOSTED_NETWORK_PEER_STATE)Marshal.PtrToStructure(peer, typeof(WLAN_HOSTED_NETWORK_PEER_STATE))));
            }
            return result;
        }
        finally
        {
            WlanApi.WlanFreeMemory(status);
        }
    }
}
