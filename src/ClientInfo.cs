using mHotspot.Wlan.WinAPI;

/// <summary>
/// One station connected to the hosted network.
/// </summary>
public sealed class ClientInfo
  {
    private WLAN_HOSTED_NETWORK_PEER_STATE peer;

    public ClientInfo(WLAN_HOSTED_NETWORK_PEER_STATE peer)
    {
      this.peer = peer;
    }

    /// <summary>
    /// The MAC address as WlanHelpers.FormatMacAddress writes it, e.g. "0a:1b:2c:3d:4e:5f".
    /// </summary>
    public string GetMacAddress()
    {
      return this.peer.PeerMacAddress.FormatMacAddress();
    }
  }
