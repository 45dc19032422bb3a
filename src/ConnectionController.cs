using System;
using mHotspot.Wlan.WinAPI;

/// <summary>
/// Starts and stops the hosted network through its own WLAN client handle.
/// </summary>
public sealed class ConnectionController
{
    private readonly IntPtr handle = WlanApi.OpenHandle();

    public void Start()
    {
        int failReason;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkStartUsing(handle, out failReason, IntPtr.Zero));
    }

    public void Stop()
    {
        int failReason;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkStopUsing(handle, out failReason, IntPtr.Zero));
    }

    public void ForceStop()
    {
        int failReason;
        WlanHelpers.ThrowOnError(WlanApi.WlanHostedNetworkForceStop(handle, out failReason, IntPtr.Zero));
    }
}
