/// <summary>
/// A network connection that can be shared: its name, its interface GUID and its connection
/// (the adapter's description).
/// </summary>
public sealed class SharingConfig
  {
    private string name;
    private string guid;
    private string connection;

    public SharingConfig()
    {
    }

    public SharingConfig(string paramName, string paramGuid, string paramConnection)
    {
      SetName(paramName);
      SetGuid(paramGuid);
      this.connection = paramConnection;
    }

    public string GetName()
    {
      string str = this.name;
      return str;
    }

    public void SetName(string paramString)
    {
      this.name = paramString;
    }

    public string GetGuid()
    {
      string str = this.guid;
      return str;
    }

    public void SetGuid(string paramString)
    {
      this.guid = paramString;
    }

    public string GetConnection()
    {
      string str = this.connection;
      return str;
    }
  }
