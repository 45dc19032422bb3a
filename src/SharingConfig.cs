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

    public SharingConfig(string name, string guid, string connection)
    {
      SetName(name);
      SetGuid(guid);
      this.connection = connection;
    }

    public string GetName()
    {
      return this.name;
    }

    public void SetName(string name)
    {
      this.name = name;
    }

    public string GetGuid()
    {
      return this.guid;
    }

    public void SetGuid(string guid)
    {
      this.guid = guid;
    }

    public string GetConnection()
    {
      return this.connection;
    }
  }
