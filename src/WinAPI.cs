using System;
using System.Runtime.InteropServices;

namespace mHotspot.Wlan.WinAPI
{
    /// <summary>
    /// A MAC address, one byte a field, as wlanapi.h declares DOT11_MAC_ADDRESS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DOT11_MAC_ADDRESS
    {
        public byte one;
        public byte two;
        public byte three;
        public byte four;
        public byte five;
        public byte six;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DOT11_SSID
    {
        public int uSSIDLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ucSSID;
    }

    /// <summary>
    /// 532 bytes: the stride that WlanInterfaceList reads entries with.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WLAN_INTERFACE_INFO
    {
        public Guid InterfaceGuid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strInterfaceDescription;
        public int isState;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WLAN_PROFILE_INFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strProfileName;
        public uint dwFlags;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS
    {
        public DOT11_SSID hostedNetworkSSID;
        public uint dwMaxNumberOfPeers;
    }

    /// <summary>
    /// The fixed part of the status (40 bytes); the peers, 12 bytes each, follow it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_STATUS
    {
        public WLAN_HOSTED_NETWORK_STATE HostedNetworkState;
        public Guid IPDeviceID;
        public DOT11_MAC_ADDRESS wlanHostedNetworkBSSID;
        public int dot11PhyType;
        public uint ulChannelFrequency;
        public uint dwNumberOfPeers;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_PEER_STATE
    {
        public DOT11_MAC_ADDRESS PeerMacAddress;
        public int PeerAuthState;
    }

    public enum WLAN_HOSTED_NETWORK_STATE
    {
        wlan_hosted_network_unavailable = 0,
        wlan_hosted_network_idle = 1,
        wlan_hosted_network_active = 2
    }

    public enum WLAN_HOSTED_NETWORK_OPCODE
    {
        wlan_hosted_network_opcode_connection_settings = 0,
        wlan_hosted_network_opcode_security_settings = 1,
        wlan_hosted_network_opcode_station_profile = 2,
        wlan_hosted_network_opcode_enable = 3
    }

    /// <summary>
    /// The hosted network functions of wlanapi.dll. Each but WlanFreeMemory returns a Win32 error
    /// code, zero on success.
    /// </summary>
    public static class WlanApi
    {
        [DllImport("wlanapi.dll")]
        public static extern uint WlanOpenHandle(uint dwClientVersion, IntPtr pReserved, out uint pdwNegotiatedVersion, out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkSetProperty(IntPtr hClientHandle, WLAN_HOSTED_NETWORK_OPCODE OpCode, uint dwDataSize, IntPtr pvData, out int pFailReason, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkSetSecondaryKey(IntPtr hClientHandle, uint dwKeyLength, byte[] pucKeyData, bool bIsPassPhrase, bool bPersistent, out int pFailReason, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkForceStart(IntPtr hClientHandle, out int pFailReason, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkForceStop(IntPtr hClientHandle, out int pFailReason, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkStartUsing(IntPtr hClientHandle, out int pFailReason, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkStopUsing(IntPtr hClientHandle, out int pFailReason, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern uint WlanHostedNetworkQueryStatus(IntPtr hClientHandle, out IntPtr ppWlanHostedNetworkStatus, IntPtr pvReserved);

        [DllImport("wlanapi.dll")]
        public static extern void WlanFreeMemory(IntPtr pMemory);

        /// <summary>
        /// Opens a client handle with version 2, the one the hosted network needs.
        /// </summary>
        public static IntPtr OpenHandle()
        {
            uint negotiatedVersion;
            IntPtr handle;
            WlanHelpers.ThrowOnError(WlanOpenHandle(2, IntPtr.Zero, out negotiatedVersion, out handle));
            return handle;
        }
    }
}

/// <summary>
/// Where a WLAN notification comes from, as WLAN_NOTIFICATION_SOURCE_* declares it.
/// </summary>
public enum NotificationSource
{
    ACM = 0x08,
    MSM = 0x10
}

/// <summary>
/// The code of an ACM notification; WlanNotification.GetTypedValue casts the native code to it.
/// </summary>
public enum ModeCode
{
}

/// <summary>
/// The code of an MSM notification; WlanNotification.GetTypedValue casts the native code to it.
/// </summary>
public enum ReasonCode
{
}
