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
    public string displayName;
    
    /// <summary>
    /// The context is set only here, so it stays fixed for this object's lifetime; null is stored
    /// as given.
    /// </summary>
    public ClientState(ClientInfo context)
    {
      SetContext(context);
    }
    
    public ClientInfo GetContext()
    {
      return this.context;
    }
    
    private void SetContext(ClientInfo context)
    {
      this.context = context;
    }
    
    public string GetUserName()
    {
      return this.userName;
    }
    
    public void SetUserName(string userName)
    {
      this.userName = userName;
    }
    
    public string GetTitle()
    {
      return this.title;
    }
    
    public void SetTitle(string title)
    {
      this.title = title;
    }
    
    public string GetLabel()
    {
      return this.label;
    }
    
    public void SetLabel(string label)
    {
      this.label = label;
    }

    public string GetMacAddress()
    {
      return this.context.GetMacAddress();
    }

    /// <summary>
    /// The title, which the clients list sets from the client's ARP row.
    /// </summary>
    public string GetIpAddress()
    {
      return this.title;
    }

    /// <summary>
    /// The user name when one was set, else the title.
    /// </summary>
    public string GetDefaultName()
    {
      return this.userName ?? this.title;
    }
  }
