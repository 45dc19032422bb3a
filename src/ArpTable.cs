using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

/// <summary>
/// One row of the ARP table, as `arp -a` prints it: internet address, physical address (with
/// dashes) and type.
/// </summary>
public sealed class ArpTable
  {
    private string name;
    private string macAddress;
    private string label;

    private ArpTable(string name, string macAddress, string label)
    {
      this.name = name;
      this.macAddress = macAddress;
      this.label = label;
    }

    public string GetName()
    {
      return this.name;
    }

    public string GetMacAddress()
    {
      return this.macAddress;
    }

    public string GetLabel()
    {
      return this.label;
    }

    /// <summary>
    /// Every row of every interface; headings and lines that are not a row are passed over.
    /// </summary>
    public static List<ArpTable> GetEntries()
    {
      System.Diagnostics.Process process = new System.Diagnostics.Process();
      process.StartInfo.CreateNoWindow = true; process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
      process.StartInfo.FileName = "arp"; process.StartInfo.Arguments = "-a";
      process.StartInfo.RedirectStandardOutput = true; process.StartInfo.UseShellExecute = false;
      process.Start();
      string output = process.StandardOutput.ReadToEnd(); process.WaitForExit();

      List<ArpTable> entries = new List<ArpTable>();
      IPAddress address;
      foreach (string line in output.Split('\n'))
      {
        string[] fields = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        if (fields.Length == 3 && IPAddress.TryParse(fields[0], out address))
        {
          entries.Add(new ArpTable(fields[0], fields[1], fields[2]));
        }
      }
      return entries;
    }

    /// <summary>
    /// The row with the given physical address (with dashes), or null.
    /// </summary>
    public static ArpTable Find(string mac)
    {
      return GetEntries().FirstOrDefault(entry => string.Equals(entry.GetMacAddress(), mac, StringComparison.OrdinalIgnoreCase));
    }
  }
