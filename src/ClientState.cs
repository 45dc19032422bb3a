/// <summary>
/// User name, title and label stay null until set; setters store any value, null included.
/// </summary>
public sealed class ClientState
  {
    private ClientInfo context;
    private string userName;
    private string title;
    private string label;

    /// <summary>
    /// The name that the clients list shows.
    /// </summary>
    public string tipo;
    
    /// <summary>
    /// The context is set only here, so it stays fixed for this object's lifetime; null is stored
    /// as given.
    /// </summary>
    public ClientState(ClientInfo paramClientInfo)
    {
      SetContext(paramClientInfo);
    }
    
    public ClientInfo GetContext()
    {
      ClientInfo localClientInfo = this.context;
      return localClientInfo;
    }
    
    private void SetContext(ClientInfo paramClientInfo)
    {
      this.context = paramClientInfo;
    }
    
    public string GetUserName()
    {
      string str = this.userName;
      return str;
    }
    
    public void SetUserName(string paramString)
    {
      this.userName = paramString;
    }
    
    public string GetTitle()
    {
      string str = this.title;
      return str;
    }
    
    public void SetTitle(string paramString)
    {
      this.title = paramString;
    }
    
    public string GetLabel()
    {
      string str = this.label;
      return str;
    }
    
    public void SetLabel(string paramString)
    {
      this.label = paramString;
    }

    public string GetMacAddress()
    {
      string str = this.context.GetMacAddress();
      return str;
    }

    /// <summary>
    /// The title, which the clients list sets from the client's ARP row.
    /// </summary>
    public string GetIpAddress()
    {
      string str = this.title;
      return str;
    }

    /// <summary>
    /// The user name when one was set, else the title.
    /// </summary>
    public string GetDefaultName()
    {
      string str = this.userName ?? this.title;
      return str;
    }
  }
