namespace mHotspot
{
    /// <summary>
    /// The state of Windows Firewall and its allow rules, through `netsh advfirewall`.
    /// </summary>
    public sealed class FirewallHelper
    {
        /// <summary>
        /// True when netsh reports a state for the current profile.
        /// </summary>
        public bool IsFirewallInstalled
        {
            get { return GetStateLine() != null; }
        }

        public bool IsFirewallEnabled
        {
            get
            {
                string state = GetStateLine();
                return state != null && state.EndsWith("ON", System.StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Adds an inbound rule that allows the program at path.
        /// </summary>
        public void GrantAuthorization(string path, string name)
        {
            RunNetsh("advfirewall firewall add rule name=\"" + name + "\" dir=in action=allow program=\"" + path + "\" enable=yes");
        }

        private static string GetStateLine()
        {
            foreach (string line in RunNetsh("advfirewall show currentprofile state").Split('\n'))
            {
                if (line.TrimStart().StartsWith("State"))
                {
                    return line.Trim();
                }
            }
            return null;
        }

        private static string RunNetsh(string arguments)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true; process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            process.StartInfo.FileName = "netsh"; process.StartInfo.Arguments = arguments;
            process.StartInfo.RedirectStandardOutput = true; process.StartInfo.UseShellExecute = false;
            process.Start();
            string output = process.StandardOutput.ReadToEnd(); process.WaitForExit();
            return output;
        }
    }
}
