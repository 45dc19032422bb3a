/*
 * Provides a borderless Windows Forms window that configures and runs a Wi-Fi hosted network
 * sharing a chosen adapter's connection, then shows traffic statistics and connected clients. The
 * constructor builds the controls, makes sure the process is elevated, and restores the saved
 * name, password, client limit and adapter from application settings. The Load handler then
 * positions the window, keeps the machine awake, checks for updates on a background thread and can
 * start the hotspot automatically. Starting goes through SharingService, sometimes with
 * ConnectionController; the flag controllerStarted records which path was used so stopping takes
 * the same one. While running, a timer reads the hosted interface's IPv4 counters, and
 * client-count changes trigger background client-list refreshes that add rows through the UI
 * thread.
 */
using System;
using System.Linq;

/// <summary>
/// Holds both the window layout and all hotspot control logic. Most state lives in instance fields
/// shared between UI handlers, the statistics timer and background threads.
/// </summary>
public sealed class MainForm : System.Windows.Forms.Form
{
		#region Private constants, fields and properties
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Label nameCaption;
		private System.Windows.Forms.Label passwordCaption;
		private System.Windows.Forms.NumericUpDown maxClientsUpDown;
		private System.Windows.Forms.PictureBox refreshAdaptersPicture;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.ComboBox adapterComboBox;
		private System.Windows.Forms.TextBox networkNameTextBox;
		private System.Windows.Forms.Label adapterCaption;
		private System.Windows.Forms.Label showPasswordLink;
		private System.Windows.Forms.Label maxClientsCaption;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Button createButton;
		private System.Windows.Forms.Panel hotspotPanel;
		private System.Windows.Forms.Panel newsPanel;
		private System.Windows.Forms.Label clientsCaption;
		private System.Windows.Forms.Label downloadSpeedCaption;
		private System.Windows.Forms.Label uploadSpeedCaption;
		private System.Windows.Forms.Label totalTrafficCaption;
		private System.Windows.Forms.Label downloadedCaption;
		private System.Windows.Forms.Label uploadedCaption;
		private System.Windows.Forms.Panel toolsPanel;
		private System.Windows.Forms.Label newsLabel;
		private System.Windows.Forms.Label totalTrafficValue;
		private System.Windows.Forms.Label uploadSpeedValue;
		private System.Windows.Forms.Label downloadedValue;
		private System.Windows.Forms.Label uploadedValue;
		private System.Windows.Forms.Label downloadSpeedValue;
		private System.Windows.Forms.Label clientCountValue;
		private System.Windows.Forms.PictureBox aboutIcon;
		private System.Windows.Forms.PictureBox errorLogIcon;
		private System.Windows.Forms.PictureBox outputLogIcon;
		private System.Windows.Forms.PictureBox settingsIcon;
		private System.Windows.Forms.Label networksLink;
		private System.Windows.Forms.PictureBox networksIcon;
		private System.Windows.Forms.Label settingsLink;
		private System.Windows.Forms.Label scanClientsLink;
		private System.Windows.Forms.WebBrowser newsBrowser;
		private System.Windows.Forms.Label separatorLabel;
		private System.Windows.Forms.Label helpLink;
		private System.Windows.Forms.PictureBox helpIcon;
		private System.Windows.Forms.Label newsLink;
		private System.Windows.Forms.Button launcherButton;
		private System.Windows.Forms.Label lastBytesSentLabel;
		private System.Windows.Forms.Label lastBytesReceivedLabel;
		private System.Windows.Forms.TabControl statsTabControl;
		private System.Windows.Forms.TabPage statisticsTab;
		private System.Windows.Forms.TabPage clientsTab;
		private System.Windows.Forms.ListView clientsListView;
		private System.Windows.Forms.ColumnHeader nameColumnHeader;
		private System.Windows.Forms.ColumnHeader addressColumnHeader;
		private System.Windows.Forms.ColumnHeader macColumnHeader;
		private System.Windows.Forms.Panel clientsPanel;
		private System.Windows.Forms.Label clearLink;
		private System.Windows.Forms.Label statusValue;
		private System.Windows.Forms.Label statusCaption;
		private System.Windows.Forms.PictureBox loadingPicture;
		private System.Windows.Forms.NotifyIcon trayIcon;
		private System.Windows.Forms.ContextMenuStrip trayMenu;
		private System.Windows.Forms.ToolStripMenuItem showMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideMenuItem;
		private System.Windows.Forms.PictureBox minimizePicture;
		private System.Windows.Forms.PictureBox closePicture;
		/// <summary>
		/// Snapshot of the machine's interfaces, taken by LoadNetworkState. SelectHostedInterface
		/// and HasMatchingAdapter search only this array, so an adapter created later is seen only
		/// after LoadNetworkState runs again, as OnCreateClick does before starting.
		/// </summary>
		private System.Net.NetworkInformation.NetworkInterface[] networkInterfaces;
		/// <summary>
		/// Set only by SelectHostedInterface and read by UpdateStatistics on every tick. It stays
		/// null until a start finds exactly one matching interface, so the statistics timer is
		/// started only after that selection.
		/// </summary>
		private System.Net.NetworkInformation.NetworkInterface hostedInterface;
		/// <summary>
		/// A Windows Forms timer, so its Tick runs on the UI thread. StartStatisticsTimer replaces
		/// it on every successful start.
		/// </summary>
		private System.Windows.Forms.Timer statisticsTimer;
		/// <summary>
		/// The exact interface description the hosted adapter is expected to have. It is chosen by
		/// OS version in LoadNetworkState and compared by equality in IsHostedInterface, but by
		/// substring in HasMatchingAdapter.
		/// </summary>
		private string virtualAdapterDescription;
		/// <summary>
		/// The client count from the previous statistics tick. It starts at 0, so clients already
		/// connected on the first tick count as joins.
		/// </summary>
		private int lastClientCount;
		private bool refreshFinished;
		/// <summary>
		/// Holds the value returned by SetThreadExecutionState in Load. A 0 means the call failed;
		/// otherwise OnCloseClick passes it back to restore the earlier state.
		/// </summary>
		private uint previousExecutionState;
		
		#endregion
		
    #region Imports
    /// <summary>
    /// Returns the result code as a plain int. Both wrappers below ignore it, so a failed call goes
    /// unnoticed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("urlmon.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    [System.Runtime.InteropServices.PreserveSig()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]

    private static extern int CoInternetSetFeatureEnabled(int FeatureEntry, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] int
	dwFlags, bool fEnable);
	/// <summary>
	/// Only the boolean result is used; the connection flags written to the out parameter are
	/// discarded.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("wininet.dll")]
    private static extern bool InternetGetConnectedState(out int flags, int reserved);
	/// <summary>
	/// Backs OpenUrl. The returned instance handle is ignored, so a file or URL that cannot be
	/// opened fails silently.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    private static extern System.IntPtr ShellExecute(System.IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		#endregion
	/// <summary>
	/// Called once in Load with this form's handle so the window comes to the front after start-up.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(System.IntPtr hWnd);
    /// <summary>
    /// Called once from Load. RestoreNavigationSounds passes the same two arguments with the enable
    /// flag reversed, and only OnCloseClick calls it.
    /// </summary>
    private static void DisableNavigationSounds()
    {
        CoInternetSetFeatureEnabled(21, 2, true);

    }
    private static void RestoreNavigationSounds()
    {
        CoInternetSetFeatureEnabled(21, 2, false);
    }
    /// <summary>
    /// Owns trayIcon and trayMenu, which InitializeComponent creates with this container, so
    /// Dispose releases them together.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Written only by CheckForUpdates from the feed's debug element. When true, the update prompt
    /// appears even if automatic update checks are turned off.
    /// </summary>
    private bool debugMode = false;

    /// <summary>
    /// Entry point for adapter listing, network name and password, start, stop and the
    /// connected-client list. Nearly every handler in the form goes through this instance.
    /// </summary>
    public SharingService SharingService = new SharingService();
    public SharingService BackupSharingService = new SharingService();

    // Private attributes
    private ConnectionController spareController = new ConnectionController();
    /// <summary>
    /// Started instead of, or after, a direct SharingService start; controllerStarted records that
    /// it was used so stopping calls its Stop.
    /// </summary>
    private ConnectionController connectionController = new ConnectionController();

    #region Private constants, fields and properties
	
    private readonly System.Collections.Generic.List<ClientState> clientStates = new System.Collections.Generic.List<ClientState>();
    private System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
    /// <summary>
    /// Reused for every start: ToggleHotspot and OnCreateClick refill it from the selected adapter
    /// just before passing it to StartSharing.
    /// </summary>
    private SharingConfig sharingConfig = new SharingConfig();
    /// <summary>
    /// Decides how stopping works: true sends the stop through connectionController, false calls
    /// SharingService.Stop directly.
    /// </summary>
    private bool controllerStarted = false;
	    /// <summary>
	    /// Replaced by the third child of the update feed in CheckForUpdates; UpdateNewsPanel reads
	    /// it to decide whether the news browser is shown.
	    /// </summary>
	    private string newsSetting = "https://project.example/hotspot";
    private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
    private readonly object syncRoot = new object();

		#endregion

    /// <summary>
    /// The order matters: controls must exist before anything touches them, elevation is handled
    /// before any network work, and saved settings are applied last so their change events see a
    /// fully built form.
    /// </summary>
    public MainForm()
    {
        // Must come first, because every following step reads or writes controls created here.
        InitializeComponent();

        // Without administrator rights the tray icon is not kept.
        if (!IsRunningAsAdministrator())
        {
            // When not elevated, RestartAsAdministrator kills this process right after, which
            // skips normal disposal, so the icon is removed here to keep the notification area
            // free of a stale entry.
            trayIcon.Dispose();
        }
        try
        {
            // Returns at once when already elevated; otherwise it starts an elevated copy and
            // kills this process, so the rest of the constructor runs only in an elevated
            // instance. If the elevated start throws, for example because the elevation prompt is
            // declined, the catch shows a message box and ends the process.
            RestartAsAdministrator();
        }
        catch
        {
            System.Windows.Forms.MessageBox.Show("");
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
        // Must run before LoadAdapters and any start, because it fills networkInterfaces and
        // virtualAdapterDescription.
        LoadNetworkState();
        AttachTrayMenu();
        // Selecting an item here raises SelectedIndexChanged, so OnAdapterChanged writes the
        // selection back to the NetworkCard setting.
        LoadAdapters();
        SetupToolTips();
        // Setting Text raises TextChanged, so OnNetworkNameChanged saves the same value straight
        // back; the password line below does the same through OnPasswordChanged.
        networkNameTextBox.Text = mHotspot.Properties.Settings.Default.Name;
        passwordTextBox.Text = mHotspot.Properties.Settings.Default.Password;
        try
        {
            // The setting is stored as a string. A non-numeric value makes Convert throw a
            // FormatException, and a number outside the spinner's range of 1 to 10 makes the Value
            // setter throw; either way only the message is shown. A value other than the current
            // 5, for example "7", also raises ValueChanged and so runs OnMaxClientsChanged.
            maxClientsUpDown.Value = Convert.ToInt32(mHotspot.Properties.Settings.Default.maxclients);
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Standard designer disposal: only the components container is released here, which covers the
    /// tray icon and its menu.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed 284 by 560 borderless layout and wires every control event to its handler.
    /// The clients tab is added second, which is why OnScanClientsClick selects TabPages[1]. The
    /// client-limit spinner is read-only with range 1 to 10 and default 5, so only its arrows
    /// change it. The two last-bytes labels sit outside toolsPanel's visible height and serve only
    /// as storage for UpdateStatistics. Because there is no title bar, WndProc supplies dragging
    /// and the close and minimize pictures act as the caption buttons.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.titleLabel = new System.Windows.Forms.Label();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.statsTabControl = new System.Windows.Forms.TabControl();
        this.statisticsTab = new System.Windows.Forms.TabPage();
        this.clientCountValue = new System.Windows.Forms.Label();
        this.clientsCaption = new System.Windows.Forms.Label();
        this.totalTrafficValue = new System.Windows.Forms.Label();
        this.uploadedCaption = new System.Windows.Forms.Label();
        this.uploadSpeedValue = new System.Windows.Forms.Label();
        this.downloadedCaption = new System.Windows.Forms.Label();
        this.downloadedValue = new System.Windows.Forms.Label();
        this.totalTrafficCaption = new System.Windows.Forms.Label();
        this.uploadedValue = new System.Windows.Forms.Label();
        this.uploadSpeedCaption = new System.Windows.Forms.Label();
        this.downloadSpeedValue = new System.Windows.Forms.Label();
        this.downloadSpeedCaption = new System.Windows.Forms.Label();
        this.clientsTab = new System.Windows.Forms.TabPage();
        this.clientsPanel = new System.Windows.Forms.Panel();
        this.loadingPicture = new System.Windows.Forms.PictureBox();
        this.clientsListView = new System.Windows.Forms.ListView();
        this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.addressColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.macColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.toolsPanel = new System.Windows.Forms.Panel();
        this.lastBytesSentLabel = new System.Windows.Forms.Label();
        this.lastBytesReceivedLabel = new System.Windows.Forms.Label();
        this.launcherButton = new System.Windows.Forms.Button();
        this.helpIcon = new System.Windows.Forms.PictureBox();
        this.helpLink = new System.Windows.Forms.Label();
        this.settingsIcon = new System.Windows.Forms.PictureBox();
        this.networksLink = new System.Windows.Forms.Label();
        this.networksIcon = new System.Windows.Forms.PictureBox();
        this.settingsLink = new System.Windows.Forms.Label();
        this.scanClientsLink = new System.Windows.Forms.Label();
        this.aboutIcon = new System.Windows.Forms.PictureBox();
        this.errorLogIcon = new System.Windows.Forms.PictureBox();
        this.outputLogIcon = new System.Windows.Forms.PictureBox();
        this.separatorLabel = new System.Windows.Forms.Label();
        this.newsPanel = new System.Windows.Forms.Panel();
        this.newsBrowser = new System.Windows.Forms.WebBrowser();
        this.newsLink = new System.Windows.Forms.Label();
        this.newsLabel = new System.Windows.Forms.Label();
        this.hotspotPanel = new System.Windows.Forms.Panel();
        this.statusCaption = new System.Windows.Forms.Label();
        this.statusValue = new System.Windows.Forms.Label();
        this.clearLink = new System.Windows.Forms.Label();
        this.createButton = new System.Windows.Forms.Button();
        this.stopButton = new System.Windows.Forms.Button();
        this.nameCaption = new System.Windows.Forms.Label();
        this.passwordCaption = new System.Windows.Forms.Label();
        this.maxClientsCaption = new System.Windows.Forms.Label();
        this.maxClientsUpDown = new System.Windows.Forms.NumericUpDown();
        this.showPasswordLink = new System.Windows.Forms.Label();
        this.networkNameTextBox = new System.Windows.Forms.TextBox();
        this.refreshAdaptersPicture = new System.Windows.Forms.PictureBox();
        this.adapterComboBox = new System.Windows.Forms.ComboBox();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.adapterCaption = new System.Windows.Forms.Label();
        this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
        this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.hideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.minimizePicture = new System.Windows.Forms.PictureBox();
        this.closePicture = new System.Windows.Forms.PictureBox();
        this.mainPanel.SuspendLayout();
        this.statsTabControl.SuspendLayout();
        this.statisticsTab.SuspendLayout();
        this.clientsTab.SuspendLayout();
        this.clientsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.loadingPicture)).BeginInit();
        this.toolsPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.settingsIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.networksIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.aboutIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorLogIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.outputLogIcon)).BeginInit();
        this.newsPanel.SuspendLayout();
        this.hotspotPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.maxClientsUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.refreshAdaptersPicture)).BeginInit();
        this.trayMenu.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.minimizePicture)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.closePicture)).BeginInit();
        this.SuspendLayout();
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.titleLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        this.titleLabel.Location = new System.Drawing.Point(5, 1);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new System.Drawing.Size(79, 20);
        this.titleLabel.TabIndex = 11;
        this.titleLabel.Text = "mHotspot";
        // 
        // mainPanel
        // 
        this.mainPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.mainPanel.Controls.Add(this.statsTabControl);
        this.mainPanel.Controls.Add(this.toolsPanel);
        this.mainPanel.Controls.Add(this.newsPanel);
        this.mainPanel.Controls.Add(this.hotspotPanel);
        this.mainPanel.Location = new System.Drawing.Point(0, 24);
        this.mainPanel.Name = "mainPanel";
        this.mainPanel.Size = new System.Drawing.Size(284, 511);
        this.mainPanel.TabIndex = 12;
        // 
        // statsTabControl
        // 
        this.statsTabControl.Controls.Add(this.statisticsTab);
        this.statsTabControl.Controls.Add(this.clientsTab);
        this.statsTabControl.Location = new System.Drawing.Point(5, 278);
        this.statsTabControl.Name = "statsTabControl";
        this.statsTabControl.SelectedIndex = 0;
        this.statsTabControl.Size = new System.Drawing.Size(272, 160);
        this.statsTabControl.TabIndex = 34;
        // 
        // statisticsTab
        // 
        this.statisticsTab.Controls.Add(this.clientCountValue);
        this.statisticsTab.Controls.Add(this.clientsCaption);
        this.statisticsTab.Controls.Add(this.totalTrafficValue);
        this.statisticsTab.Controls.Add(this.uploadedCaption);
        this.statisticsTab.Controls.Add(this.uploadSpeedValue);
        this.statisticsTab.Controls.Add(this.downloadedCaption);
        this.statisticsTab.Controls.Add(this.downloadedValue);
        this.statisticsTab.Controls.Add(this.totalTrafficCaption);
        this.statisticsTab.Controls.Add(this.uploadedValue);
        this.statisticsTab.Controls.Add(this.uploadSpeedCaption);
        this.statisticsTab.Controls.Add(this.downloadSpeedValue);
        this.statisticsTab.Controls.Add(this.downloadSpeedCaption);
        this.statisticsTab.Location = new System.Drawing.Point(4, 22);
        this.statisticsTab.Name = "statisticsTab";
        this.statisticsTab.Padding = new System.Windows.Forms.Padding(3);
        this.statisticsTab.Size = new System.Drawing.Size(264, 134);
        this.statisticsTab.TabIndex = 0;
        this.statisticsTab.Text = "";
        this.statisticsTab.UseVisualStyleBackColor = true;
        // 
        // clientCountValue
        // 
        this.clientCountValue.AutoSize = true;
        this.clientCountValue.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.clientCountValue.Location = new System.Drawing.Point(229, 8);
        this.clientCountValue.Name = "clientCountValue";
        this.clientCountValue.Size = new System.Drawing.Size(13, 13);
        this.clientCountValue.TabIndex = 33;
        this.clientCountValue.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // clientsCaption
        // 
        this.clientsCaption.AutoSize = true;
        this.clientsCaption.Location = new System.Drawing.Point(13, 8);
        this.clientsCaption.Name = "clientsCaption";
        this.clientsCaption.Size = new System.Drawing.Size(92, 13);
        this.clientsCaption.TabIndex = 0;
        this.clientsCaption.Text = "";
        // 
        // totalTrafficValue
        // 
        this.totalTrafficValue.AutoSize = true;
        this.totalTrafficValue.Location = new System.Drawing.Point(229, 71);
        this.totalTrafficValue.Name = "totalTrafficValue";
        this.totalTrafficValue.Size = new System.Drawing.Size(13, 13);
        this.totalTrafficValue.TabIndex = 32;
        this.totalTrafficValue.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // uploadedCaption
        // 
        this.uploadedCaption.AutoSize = true;
        this.uploadedCaption.Location = new System.Drawing.Point(13, 28);
        this.uploadedCaption.Name = "uploadedCaption";
        this.uploadedCaption.Size = new System.Drawing.Size(80, 13);
        this.uploadedCaption.TabIndex = 1;
        this.uploadedCaption.Text = "";
        // 
        // uploadSpeedValue
        // 
        this.uploadSpeedValue.AutoSize = true;
        this.uploadSpeedValue.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F);
        this.uploadSpeedValue.Location = new System.Drawing.Point(229, 91);
        this.uploadSpeedValue.Name = "uploadSpeedValue";
        this.uploadSpeedValue.Size = new System.Drawing.Size(13, 13);
        this.uploadSpeedValue.TabIndex = 30;
        this.uploadSpeedValue.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // downloadedCaption
        // 
        this.downloadedCaption.AutoSize = true;
        this.downloadedCaption.Location = new System.Drawing.Point(13, 49);
        this.downloadedCaption.Name = "downloadedCaption";
        this.downloadedCaption.Size = new System.Drawing.Size(104, 13);
        this.downloadedCaption.TabIndex = 2;
        this.downloadedCaption.Text = "";
        // 
        // downloadedValue
        // 
        this.downloadedValue.AutoSize = true;
        this.downloadedValue.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F);
        this.downloadedValue.Location = new System.Drawing.Point(229, 49);
        this.downloadedValue.Name = "downloadedValue";
        this.downloadedValue.Size = new System.Drawing.Size(13, 13);
        this.downloadedValue.TabIndex = 29;
        this.downloadedValue.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // totalTrafficCaption
        // 
        this.totalTrafficCaption.AutoSize = true;
        this.totalTrafficCaption.Location = new System.Drawing.Point(13, 71);
        this.totalTrafficCaption.Name = "totalTrafficCaption";
        this.totalTrafficCaption.Size = new System.Drawing.Size(140, 13);
        this.totalTrafficCaption.TabIndex = 3;
        this.totalTrafficCaption.Text = "";
        // 
        // uploadedValue
        // 
        this.uploadedValue.AutoSize = true;
        this.uploadedValue.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.uploadedValue.Location = new System.Drawing.Point(229, 28);
        this.uploadedValue.Name = "uploadedValue";
        this.uploadedValue.Size = new System.Drawing.Size(13, 13);
        this.uploadedValue.TabIndex = 28;
        this.uploadedValue.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // uploadSpeedCaption
        // 
        this.uploadSpeedCaption.AutoSize = true;
        this.uploadSpeedCaption.Location = new System.Drawing.Point(13, 91);
        this.uploadSpeedCaption.Name = "uploadSpeedCaption";
        this.uploadSpeedCaption.Size = new System.Drawing.Size(108, 13);
        this.uploadSpeedCaption.TabIndex = 4;
        this.uploadSpeedCaption.Text = "";
        // 
        // downloadSpeedValue
        // 
        this.downloadSpeedValue.AutoSize = true;
        this.downloadSpeedValue.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F);
        this.downloadSpeedValue.Location = new System.Drawing.Point(229, 112);
        this.downloadSpeedValue.Name = "downloadSpeedValue";
        this.downloadSpeedValue.Size = new System.Drawing.Size(13, 13);
        this.downloadSpeedValue.TabIndex = 31;
        this.downloadSpeedValue.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // downloadSpeedCaption
        // 
        this.downloadSpeedCaption.AutoSize = true;
        this.downloadSpeedCaption.Location = new System.Drawing.Point(13, 112);
        this.downloadSpeedCaption.Name = "downloadSpeedCaption";
        this.downloadSpeedCaption.Size = new System.Drawing.Size(122, 13);
        this.downloadSpeedCaption.TabIndex = 5;
        this.downloadSpeedCaption.Text = "";
        // 
        // clientsTab
        // 
        this.clientsTab.Controls.Add(this.clientsPanel);
        this.clientsTab.Location = new System.Drawing.Point(4, 22);
        this.clientsTab.Name = "clientsTab";
        this.clientsTab.Padding = new System.Windows.Forms.Padding(3);
        this.clientsTab.Size = new System.Drawing.Size(264, 134);
        this.clientsTab.TabIndex = 1;
        this.clientsTab.Text = "";
        this.clientsTab.UseVisualStyleBackColor = true;
        // 
        // clientsPanel
        // 
        this.clientsPanel.Controls.Add(this.loadingPicture);
        this.clientsPanel.Controls.Add(this.clientsListView);
        this.clientsPanel.Location = new System.Drawing.Point(0, 0);
        this.clientsPanel.Name = "clientsPanel";
        this.clientsPanel.Size = new System.Drawing.Size(264, 133);
        this.clientsPanel.TabIndex = 0;
        // 
        // loadingPicture
        // 
        this.loadingPicture.Cursor = System.Windows.Forms.Cursors.Hand;
        this.loadingPicture.Image = ImageResources.GetLoadingImage();
        this.loadingPicture.Location = new System.Drawing.Point(90, 48);
        this.loadingPicture.Name = "loadingPicture";
        this.loadingPicture.Size = new System.Drawing.Size(73, 55);
        this.loadingPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.loadingPicture.TabIndex = 25;
        this.loadingPicture.TabStop = false;
        // 
        // clientsListView
        // 
        this.clientsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.addressColumnHeader,
            this.macColumnHeader});
        this.clientsListView.GridLines = true;
        this.clientsListView.Location = new System.Drawing.Point(-1, -2);
        this.clientsListView.Name = "clientsListView";
        this.clientsListView.Size = new System.Drawing.Size(269, 164);
        this.clientsListView.TabIndex = 24;
        this.clientsListView.UseCompatibleStateImageBehavior = false;
        this.clientsListView.View = System.Windows.Forms.View.Details;
        // 
        // nameColumnHeader
        // 
        this.nameColumnHeader.Text = "";
        this.nameColumnHeader.Width = 68;
        // 
        // addressColumnHeader
        // 
        this.addressColumnHeader.Text = "";
        this.addressColumnHeader.Width = 98;
        // 
        // macColumnHeader
        // 
        this.macColumnHeader.Text = "";
        this.macColumnHeader.Width = 113;
        // 
        // toolsPanel
        // 
        this.toolsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.toolsPanel.Controls.Add(this.lastBytesSentLabel);
        this.toolsPanel.Controls.Add(this.lastBytesReceivedLabel);
        this.toolsPanel.Controls.Add(this.launcherButton);
        this.toolsPanel.Controls.Add(this.helpIcon);
        this.toolsPanel.Controls.Add(this.helpLink);
        this.toolsPanel.Controls.Add(this.settingsIcon);
        this.toolsPanel.Controls.Add(this.networksLink);
        this.toolsPanel.Controls.Add(this.networksIcon);
        this.toolsPanel.Controls.Add(this.settingsLink);
        this.toolsPanel.Controls.Add(this.scanClientsLink);
        this.toolsPanel.Controls.Add(this.aboutIcon);
        this.toolsPanel.Controls.Add(this.errorLogIcon);
        this.toolsPanel.Controls.Add(this.outputLogIcon);
        this.toolsPanel.Controls.Add(this.separatorLabel);
        this.toolsPanel.Location = new System.Drawing.Point(5, 195);
        this.toolsPanel.Name = "toolsPanel";
        this.toolsPanel.Size = new System.Drawing.Size(272, 78);
        this.toolsPanel.TabIndex = 34;
        // 
        // lastBytesSentLabel
        // 
        this.lastBytesSentLabel.AutoSize = true;
        this.lastBytesSentLabel.Location = new System.Drawing.Point(80, 86);
        this.lastBytesSentLabel.Name = "lastBytesSentLabel";
        this.lastBytesSentLabel.Size = new System.Drawing.Size(13, 13);
        this.lastBytesSentLabel.TabIndex = 31;
        this.lastBytesSentLabel.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // lastBytesReceivedLabel
        // 
        this.lastBytesReceivedLabel.AutoSize = true;
        this.lastBytesReceivedLabel.Location = new System.Drawing.Point(33, 86);
        this.lastBytesReceivedLabel.Name = "lastBytesReceivedLabel";
        this.lastBytesReceivedLabel.Size = new System.Drawing.Size(13, 13);
        this.lastBytesReceivedLabel.TabIndex = 32;
        this.lastBytesReceivedLabel.Text = mHotspot.Properties.Resources.upinfo;
        // 
        // launcherButton
        // 
        this.launcherButton.BackColor = System.Drawing.Color.Red;
        this.launcherButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.launcherButton.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
        this.launcherButton.Location = new System.Drawing.Point(99, 47);
        this.launcherButton.Name = "launcherButton";
        this.launcherButton.Size = new System.Drawing.Size(25, 25);
        this.launcherButton.TabIndex = 40;
        this.launcherButton.Text = "";
        this.launcherButton.UseVisualStyleBackColor = false;
        this.launcherButton.Click += new System.EventHandler(this.OnLauncherClick);
        // 
        // helpIcon
        // 
        this.helpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
        this.helpIcon.Image = ImageResources.GetHelpImage();
        this.helpIcon.Location = new System.Drawing.Point(99, 7);
        this.helpIcon.Name = "helpIcon";
        this.helpIcon.Size = new System.Drawing.Size(24, 24);
        this.helpIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.helpIcon.TabIndex = 39;
        this.helpIcon.TabStop = false;
        // 
        // helpLink
        // 
        this.helpLink.AutoSize = true;
        this.helpLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.helpLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.helpLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.helpLink.Location = new System.Drawing.Point(125, 13);
        this.helpLink.Name = "helpLink";
        this.helpLink.Size = new System.Drawing.Size(35, 13);
        this.helpLink.TabIndex = 38;
        this.helpLink.Text = "";
        this.helpLink.Click += new System.EventHandler(this.OnHelpClick);
        // 
        // settingsIcon
        // 
        this.settingsIcon.Cursor = System.Windows.Forms.Cursors.Hand;
        this.settingsIcon.Image = ((System.Drawing.Image)(resources.GetObject("settingsIcon.Image")));
        this.settingsIcon.Location = new System.Drawing.Point(13, 7);
        this.settingsIcon.Name = "settingsIcon";
        this.settingsIcon.Size = new System.Drawing.Size(24, 24);
        this.settingsIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.settingsIcon.TabIndex = 36;
        this.settingsIcon.TabStop = false;
        // 
        // networksLink
        // 
        this.networksLink.AutoSize = true;
        this.networksLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.networksLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.networksLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.networksLink.Location = new System.Drawing.Point(201, 13);
        this.networksLink.Name = "networksLink";
        this.networksLink.Size = new System.Drawing.Size(48, 13);
        this.networksLink.TabIndex = 35;
        this.networksLink.Text = "";
        this.networksLink.Click += new System.EventHandler(this.OnNetworksClick);
        // 
        // networksIcon
        // 
        this.networksIcon.Cursor = System.Windows.Forms.Cursors.Hand;
        this.networksIcon.Image = ((System.Drawing.Image)(resources.GetObject("networksIcon.Image")));
        this.networksIcon.Location = new System.Drawing.Point(175, 7);
        this.networksIcon.Name = "networksIcon";
        this.networksIcon.Size = new System.Drawing.Size(24, 24);
        this.networksIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.networksIcon.TabIndex = 34;
        this.networksIcon.TabStop = false;
        // 
        // settingsLink
        // 
        this.settingsLink.AutoSize = true;
        this.settingsLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.settingsLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.settingsLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.settingsLink.Location = new System.Drawing.Point(39, 13);
        this.settingsLink.Name = "settingsLink";
        this.settingsLink.Size = new System.Drawing.Size(45, 13);
        this.settingsLink.TabIndex = 33;
        this.settingsLink.Text = "";
        this.settingsLink.Click += new System.EventHandler(this.OnSettingsClick);
        // 
        // scanClientsLink
        // 
        this.scanClientsLink.AutoSize = true;
        this.scanClientsLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.scanClientsLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.scanClientsLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.scanClientsLink.Location = new System.Drawing.Point(177, 59);
        this.scanClientsLink.Name = "scanClientsLink";
        this.scanClientsLink.Size = new System.Drawing.Size(81, 13);
        this.scanClientsLink.TabIndex = 32;
        this.scanClientsLink.Text = "";
        this.scanClientsLink.Click += new System.EventHandler(this.OnScanClientsClick);
        // 
        // aboutIcon
        // 
        this.aboutIcon.Cursor = System.Windows.Forms.Cursors.Hand;
        this.aboutIcon.Image = ((System.Drawing.Image)(resources.GetObject("aboutIcon.Image")));
        this.aboutIcon.Location = new System.Drawing.Point(72, 47);
        this.aboutIcon.Name = "aboutIcon";
        this.aboutIcon.Size = new System.Drawing.Size(24, 24);
        this.aboutIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.aboutIcon.TabIndex = 19;
        this.aboutIcon.TabStop = false;
        this.aboutIcon.Click += new System.EventHandler(this.OnAboutClick);
        // 
        // errorLogIcon
        // 
        this.errorLogIcon.Cursor = System.Windows.Forms.Cursors.Hand;
        this.errorLogIcon.Image = ((System.Drawing.Image)(resources.GetObject("errorLogIcon.Image")));
        this.errorLogIcon.Location = new System.Drawing.Point(42, 47);
        this.errorLogIcon.Name = "errorLogIcon";
        this.errorLogIcon.Size = new System.Drawing.Size(24, 24);
        this.errorLogIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.errorLogIcon.TabIndex = 18;
        this.errorLogIcon.TabStop = false;
        this.errorLogIcon.Click += new System.EventHandler(this.OnErrorLogClick);
        // 
        // outputLogIcon
        // 
        this.outputLogIcon.Cursor = System.Windows.Forms.Cursors.Hand;
        this.outputLogIcon.Image = ((System.Drawing.Image)(resources.GetObject("outputLogIcon.Image")));
        this.outputLogIcon.Location = new System.Drawing.Point(12, 47);
        this.outputLogIcon.Name = "outputLogIcon";
        this.outputLogIcon.Size = new System.Drawing.Size(24, 24);
        this.outputLogIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.outputLogIcon.TabIndex = 17;
        this.outputLogIcon.TabStop = false;
        this.outputLogIcon.Click += new System.EventHandler(this.OnOutputLogClick);
        // 
        // separatorLabel
        // 
        this.separatorLabel.AutoSize = true;
        this.separatorLabel.ForeColor = System.Drawing.Color.DodgerBlue;
        this.separatorLabel.Location = new System.Drawing.Point(245, 13);
        this.separatorLabel.Name = "separatorLabel";
        this.separatorLabel.Size = new System.Drawing.Size(13, 13);
        this.separatorLabel.TabIndex = 37;
        this.separatorLabel.Text = "";
        // 
        // newsPanel
        // 
        this.newsPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        this.newsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.newsPanel.Controls.Add(this.newsBrowser);
        this.newsPanel.Controls.Add(this.newsLink);
        this.newsPanel.Controls.Add(this.newsLabel);
        this.newsPanel.Location = new System.Drawing.Point(5, 440);
        this.newsPanel.Name = "newsPanel";
        this.newsPanel.Size = new System.Drawing.Size(272, 64);
        this.newsPanel.TabIndex = 33;
        // 
        // newsBrowser
        // 
        this.newsBrowser.Location = new System.Drawing.Point(-5, -8);
        this.newsBrowser.MinimumSize = new System.Drawing.Size(20, 20);
        this.newsBrowser.Name = "newsBrowser";
        this.newsBrowser.ScriptErrorsSuppressed = true;
        this.newsBrowser.ScrollBarsEnabled = false;
        this.newsBrowser.Size = new System.Drawing.Size(284, 67);
        this.newsBrowser.TabIndex = 1;
        // 
        // newsLink
        // 
        this.newsLink.AutoSize = true;
        this.newsLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.newsLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.newsLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.newsLink.Location = new System.Drawing.Point(108, 27);
        this.newsLink.Name = "newsLink";
        this.newsLink.Size = new System.Drawing.Size(42, 13);
        this.newsLink.TabIndex = 31;
        this.newsLink.Text = "";
        this.newsLink.Click += new System.EventHandler(this.OnNewsLinkClick);
        // 
        // newsLabel
        // 
        this.newsLabel.AutoSize = true;
        this.newsLabel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        this.newsLabel.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.newsLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.newsLabel.Location = new System.Drawing.Point(22, 8);
        this.newsLabel.Name = "newsLabel";
        this.newsLabel.Size = new System.Drawing.Size(212, 34);
        this.newsLabel.TabIndex = 0;
        this.newsLabel.Text = "";
        this.newsLabel.Click += new System.EventHandler(this.OnNewsLabelClick);
        // 
        // hotspotPanel
        // 
        this.hotspotPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.hotspotPanel.Controls.Add(this.statusCaption);
        this.hotspotPanel.Controls.Add(this.statusValue);
        this.hotspotPanel.Controls.Add(this.clearLink);
        this.hotspotPanel.Controls.Add(this.createButton);
        this.hotspotPanel.Controls.Add(this.stopButton);
        this.hotspotPanel.Controls.Add(this.nameCaption);
        this.hotspotPanel.Controls.Add(this.passwordCaption);
        this.hotspotPanel.Controls.Add(this.maxClientsCaption);
        this.hotspotPanel.Controls.Add(this.maxClientsUpDown);
        this.hotspotPanel.Controls.Add(this.showPasswordLink);
        this.hotspotPanel.Controls.Add(this.networkNameTextBox);
        this.hotspotPanel.Controls.Add(this.refreshAdaptersPicture);
        this.hotspotPanel.Controls.Add(this.adapterComboBox);
        this.hotspotPanel.Controls.Add(this.passwordTextBox);
        this.hotspotPanel.Controls.Add(this.adapterCaption);
        this.hotspotPanel.Location = new System.Drawing.Point(5, 6);
        this.hotspotPanel.Name = "hotspotPanel";
        this.hotspotPanel.Size = new System.Drawing.Size(272, 185);
        this.hotspotPanel.TabIndex = 31;
        // 
        // statusCaption
        // 
        this.statusCaption.AutoSize = true;
        this.statusCaption.Location = new System.Drawing.Point(161, 114);
        this.statusCaption.Name = "statusCaption";
        this.statusCaption.Size = new System.Drawing.Size(80, 13);
        this.statusCaption.TabIndex = 33;
        this.statusCaption.Text = "";
        // 
        // statusValue
        // 
        this.statusValue.AutoSize = true;
        this.statusValue.ForeColor = System.Drawing.Color.Red;
        this.statusValue.Location = new System.Drawing.Point(238, 114);
        this.statusValue.Name = "statusValue";
        this.statusValue.Size = new System.Drawing.Size(27, 13);
        this.statusValue.TabIndex = 32;
        this.statusValue.Text = mHotspot.Properties.Resources.hotspot_off;
        // 
        // clearLink
        // 
        this.clearLink.AutoSize = true;
        this.clearLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.clearLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.clearLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.clearLink.Location = new System.Drawing.Point(204, 61);
        this.clearLink.Name = "clearLink";
        this.clearLink.Size = new System.Drawing.Size(61, 13);
        this.clearLink.TabIndex = 31;
        this.clearLink.Text = "";
        this.clearLink.Click += new System.EventHandler(this.OnClearClick);
        // 
        // createButton
        // 
        this.createButton.BackColor = System.Drawing.Color.DodgerBlue;
        this.createButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.createButton.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.createButton.ForeColor = System.Drawing.Color.White;
        this.createButton.Location = new System.Drawing.Point(6, 142);
        this.createButton.Name = "createButton";
        this.createButton.Size = new System.Drawing.Size(125, 30);
        this.createButton.TabIndex = 29;
        this.createButton.Text = mHotspot.Properties.Resources.create_hotspot;
        this.createButton.UseVisualStyleBackColor = false;
        this.createButton.Click += new System.EventHandler(this.OnCreateClick);
        // 
        // stopButton
        // 
        this.stopButton.BackColor = System.Drawing.Color.DodgerBlue;
        this.stopButton.Cursor = System.Windows.Forms.Cursors.Hand;
        this.stopButton.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.stopButton.ForeColor = System.Drawing.Color.White;
        this.stopButton.Location = new System.Drawing.Point(140, 142);
        this.stopButton.Name = "stopButton";
        this.stopButton.Size = new System.Drawing.Size(125, 30);
        this.stopButton.TabIndex = 30;
        this.stopButton.Text = mHotspot.Properties.Resources.stop_hotspot;
        this.stopButton.UseVisualStyleBackColor = false;
        this.stopButton.Click += new System.EventHandler(this.OnStopClick);
        // 
        // nameCaption
        // 
        this.nameCaption.AutoSize = true;
        this.nameCaption.Location = new System.Drawing.Point(7, 15);
        this.nameCaption.Name = "nameCaption";
        this.nameCaption.Size = new System.Drawing.Size(78, 13);
        this.nameCaption.TabIndex = 13;
        this.nameCaption.Text = "";
        // 
        // passwordCaption
        // 
        this.passwordCaption.AutoSize = true;
        this.passwordCaption.Location = new System.Drawing.Point(7, 41);
        this.passwordCaption.Name = "passwordCaption";
        this.passwordCaption.Size = new System.Drawing.Size(56, 13);
        this.passwordCaption.TabIndex = 14;
        this.passwordCaption.Text = "";
        // 
        // maxClientsCaption
        // 
        this.maxClientsCaption.AutoSize = true;
        this.maxClientsCaption.Location = new System.Drawing.Point(7, 114);
        this.maxClientsCaption.Name = "maxClientsCaption";
        this.maxClientsCaption.Size = new System.Drawing.Size(64, 13);
        this.maxClientsCaption.TabIndex = 28;
        this.maxClientsCaption.Text = "";
        // 
        // maxClientsUpDown
        // 
        this.maxClientsUpDown.BackColor = System.Drawing.Color.White;
        this.maxClientsUpDown.Location = new System.Drawing.Point(93, 112);
        this.maxClientsUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.maxClientsUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.maxClientsUpDown.Name = "maxClientsUpDown";
        this.maxClientsUpDown.ReadOnly = true;
        this.maxClientsUpDown.Size = new System.Drawing.Size(39, 20);
        this.maxClientsUpDown.TabIndex = 21;
        this.maxClientsUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
        this.maxClientsUpDown.ValueChanged += new System.EventHandler(this.OnMaxClientsChanged);
        // 
        // showPasswordLink
        // 
        this.showPasswordLink.AutoSize = true;
        this.showPasswordLink.Cursor = System.Windows.Forms.Cursors.Hand;
        this.showPasswordLink.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.showPasswordLink.ForeColor = System.Drawing.Color.DodgerBlue;
        this.showPasswordLink.Location = new System.Drawing.Point(90, 61);
        this.showPasswordLink.Name = "showPasswordLink";
        this.showPasswordLink.Size = new System.Drawing.Size(83, 13);
        this.showPasswordLink.TabIndex = 27;
        this.showPasswordLink.Text = mHotspot.Properties.Resources.show_net_pass;
        this.showPasswordLink.Click += new System.EventHandler(this.OnShowPasswordClick);
        // 
        // networkNameTextBox
        // 
        this.networkNameTextBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.networkNameTextBox.Location = new System.Drawing.Point(93, 12);
        this.networkNameTextBox.Name = "networkNameTextBox";
        this.networkNameTextBox.Size = new System.Drawing.Size(172, 20);
        this.networkNameTextBox.TabIndex = 22;
        this.networkNameTextBox.TextChanged += new System.EventHandler(this.OnNetworkNameChanged);
        // 
        // refreshAdaptersPicture
        // 
        this.refreshAdaptersPicture.Cursor = System.Windows.Forms.Cursors.Hand;
        this.refreshAdaptersPicture.Image = ImageResources.GetRefreshImage();
        this.refreshAdaptersPicture.Location = new System.Drawing.Point(244, 83);
        this.refreshAdaptersPicture.Name = "refreshAdaptersPicture";
        this.refreshAdaptersPicture.Size = new System.Drawing.Size(21, 21);
        this.refreshAdaptersPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.refreshAdaptersPicture.TabIndex = 25;
        this.refreshAdaptersPicture.TabStop = false;
        this.refreshAdaptersPicture.Click += new System.EventHandler(this.OnRefreshAdaptersClick);
        // 
        // adapterComboBox
        // 
        this.adapterComboBox.BackColor = System.Drawing.Color.White;
        this.adapterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.adapterComboBox.FormattingEnabled = true;
        this.adapterComboBox.Location = new System.Drawing.Point(93, 83);
        this.adapterComboBox.Name = "adapterComboBox";
        this.adapterComboBox.Size = new System.Drawing.Size(145, 21);
        this.adapterComboBox.TabIndex = 24;
        this.adapterComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAdapterChanged);
        // 
        // passwordTextBox
        // 
        this.passwordTextBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.passwordTextBox.Location = new System.Drawing.Point(93, 38);
        this.passwordTextBox.Name = "passwordTextBox";
        this.passwordTextBox.Size = new System.Drawing.Size(172, 20);
        this.passwordTextBox.TabIndex = 23;
        this.passwordTextBox.UseSystemPasswordChar = true;
        this.passwordTextBox.TextChanged += new System.EventHandler(this.OnPasswordChanged);
        // 
        // adapterCaption
        // 
        this.adapterCaption.AutoSize = true;
        this.adapterCaption.Location = new System.Drawing.Point(7, 86);
        this.adapterCaption.Name = "adapterCaption";
        this.adapterCaption.Size = new System.Drawing.Size(83, 13);
        this.adapterCaption.TabIndex = 26;
        this.adapterCaption.Text = "";
        // 
        // trayIcon
        // 
        this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
        this.trayIcon.Text = "mHotspot";
        this.trayIcon.Visible = true;
        this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnTrayDoubleClick);
        // 
        // trayMenu
        // 
        this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMenuItem,
            this.hideMenuItem,
            this.exitMenuItem});
        this.trayMenu.Name = "trayMenu";
        this.trayMenu.Size = new System.Drawing.Size(164, 70);
        // 
        // showMenuItem
        // 
        this.showMenuItem.Name = "showMenuItem";
        this.showMenuItem.Size = new System.Drawing.Size(163, 22);
        this.showMenuItem.Text = "";
        this.showMenuItem.Click += new System.EventHandler(this.OnShowMenuClick);
        // 
        // hideMenuItem
        // 
        this.hideMenuItem.Name = "hideMenuItem";
        this.hideMenuItem.Size = new System.Drawing.Size(163, 22);
        this.hideMenuItem.Text = "";
        this.hideMenuItem.Click += new System.EventHandler(this.OnHideMenuClick);
        // 
        // exitMenuItem
        // 
        this.exitMenuItem.Name = "exitMenuItem";
        this.exitMenuItem.Size = new System.Drawing.Size(163, 22);
        this.exitMenuItem.Text = "";
        this.exitMenuItem.Click += new System.EventHandler(this.OnExitMenuClick);
        // 
        // minimizePicture
        // 
        this.minimizePicture.Image = ImageResources.GetMinimizeImage();
        this.minimizePicture.Location = new System.Drawing.Point(242, 5);
        this.minimizePicture.Name = "minimizePicture";
        this.minimizePicture.Size = new System.Drawing.Size(16, 16);
        this.minimizePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.minimizePicture.TabIndex = 13;
        this.minimizePicture.TabStop = false;
        this.minimizePicture.Click += new System.EventHandler(this.OnMinimizeClick);
        // 
        // closePicture
        // 
        this.closePicture.Image = ImageResources.GetCloseImage();
        this.closePicture.Location = new System.Drawing.Point(262, 5);
        this.closePicture.Name = "closePicture";
        this.closePicture.Size = new System.Drawing.Size(16, 16);
        this.closePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.closePicture.TabIndex = 14;
        this.closePicture.TabStop = false;
        this.closePicture.Click += new System.EventHandler(this.OnCloseClick);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DodgerBlue;
        this.ClientSize = new System.Drawing.Size(284, 560);
        this.Controls.Add(this.closePicture);
        this.Controls.Add(this.minimizePicture);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.mainPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximumSize = new System.Drawing.Size(284, 560);
        this.MinimumSize = new System.Drawing.Size(284, 560);
        this.Name = "MainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "mHotspot";
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.mainPanel.ResumeLayout(false);
        this.statsTabControl.ResumeLayout(false);
        this.statisticsTab.ResumeLayout(false);
        this.statisticsTab.PerformLayout();
        this.clientsTab.ResumeLayout(false);
        this.clientsPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.loadingPicture)).EndInit();
        this.toolsPanel.ResumeLayout(false);
        this.toolsPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.settingsIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.networksIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.aboutIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorLogIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.outputLogIcon)).EndInit();
        this.newsPanel.ResumeLayout(false);
        this.newsPanel.PerformLayout();
        this.hotspotPanel.ResumeLayout(false);
        this.hotspotPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.maxClientsUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.refreshAdaptersPicture)).EndInit();
        this.trayMenu.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.minimizePicture)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.closePicture)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

		/// <summary>
		/// Used to skip the update check and hide the news browser when the system reports no
		/// connection.
		/// </summary>
		public static bool IsInternetConnected()
    {
        int flags;
        return InternetGetConnectedState(out flags, 0);
    }
    /// <summary>
    /// Uses the shell's "open" verb with show command 1, so URLs open in the default browser and
    /// file names in their associated program. Relative names such as "output.txt" resolve against
    /// the process's current directory.
    /// </summary>
    public void OpenUrl(string url)
    {
        ShellExecute(System.IntPtr.Zero, "open", url, null, null, 1);
    }

		/// <summary>
		/// After this, right-clicking the tray icon shows the show, hide and exit items.
		/// </summary>
		private void AttachTrayMenu()
    {

        trayIcon.ContextMenuStrip = trayMenu;
    }
    /// <summary>
    /// Mirrors the show_notifications setting; every balloon tip in the form checks it first, so
    /// turning it off silences all tray notifications.
    /// </summary>
    public bool AreNotificationsEnabled()
    {
        if (mHotspot.Properties.Settings.Default.show_notifications == true)
        {
            return true;
        }
        {
            return false;
        }
    }
    #region Functions of the clients list
		/// <summary>
		/// Runs on a worker thread started by RefreshClientsWithTimeout. For each client reported
		/// by SharingService, it scans the entries from ArpTable until one has the same MAC
		/// address. It then builds a ClientState with that entry's name and label and, unless
		/// IsClientBlocked says otherwise, adds a list row through the UI thread. Clients with no
		/// matching entry never appear in the list.
		/// </summary>
		private void RefreshClients()
    {
        try
        {
            // Works on a copy of the client sequence, so the slow name lookups below do not
            // enumerate SharingService's collection while it may change.
            System.Collections.Generic.List<ClientInfo> clients = new System.Collections.Generic.List<ClientInfo>();
            clientsListView.Items.Clear();

            foreach (ClientInfo client in SharingService.GetClients())
            {
                clients.Add(client);
            }

            foreach (ClientInfo client in clients)
            {
                bool listed = false;

                foreach (ArpTable entry in ArpTable.GetEntries())
                {
                    // The two sources format MAC addresses differently, so colons are turned into
                    // dashes before comparing. For example, "AA:BB:CC:00:11:22" becomes
                    // "AA-BB-CC-00-11-22". The comparison is case-sensitive string equality.
                    if (entry.GetMacAddress() == client.GetMacAddress().Replace(':', '-'))
                    {
                        string name = String.Empty;
                        System.Windows.Forms.MethodInvoker invoker = null;

                        ClientState state = new ClientState(client);

                        // Looks the entry up again by the same dashed key, and its name and label
                        // become the state's title and label.
                        ArpTable arpEntry = ArpTable.Find(client.GetMacAddress().Replace(':', '-'));
                        state.SetTitle(arpEntry.GetName());
                        state.SetLabel(arpEntry.GetLabel());

                        if (!IsClientBlocked(state.GetTitle()))
                        {
                            // Always true here, because invoker was declared null just above; each
                            // matching client gets its own delegate capturing its own state and
                            // name.
                            if (invoker == null)
                                invoker = new System.Windows.Forms.MethodInvoker(
                                   delegate ()
                                   {
                                       // Runs on the UI thread. The reverse lookup of the client's
                                       // address happens there and, while it runs, blocks both the
                                       // UI and the worker waiting in EndInvoke.
                                       string defaultName = state.GetDefaultName();
                                       if ((string.IsNullOrEmpty(name)))
                                       {
                                           // Resolve the host name from the client's address.
                                           name = SharingService.CanonicalGetHostEntryForIp(SharingService.MacToIP(client.GetMacAddress().Replace(':', '-')));

                                       }

                                       // The gateway keeps its own name.
                                       if (SharingService.MacToIP(client.GetMacAddress().Replace(':', '-')) == SharingService.GetGatewayAddress())
                                           state.displayName = defaultName;
                                       else
                                           state.displayName = name;

                                       // The three values fill the name, address and MAC columns
                                       // in the order the headers were added.
                                       clientsListView.Items.Add(new System.Windows.Forms.ListViewItem(new[] { state.displayName, state.GetIpAddress(), state.GetMacAddress() }));
                                   });
                            // BeginInvoke followed at once by EndInvoke waits until the UI thread
                            // has run the delegate. Rows therefore arrive one at a time in client
                            // order, and any exception thrown inside the delegate is rethrown here
                            // into the catch below.
                            this.EndInvoke(this.BeginInvoke(invoker));
                            // Stops the scan of further address-table entries for this client once
                            // a row was added; a client whose title is reported as blocked keeps
                            // being compared against the remaining entries.
                            listed = true;
                        }


                    }

                    if (listed)
                        break;
                }
            }


            foreach (ClientInfo client in SharingService.GetClients())
            {
                clients.Remove(client);
            }

        }
        catch (Exception ex)
        {
            // Any failure ends the whole refresh; the spinner is hidden so it does not stay
            // visible, and the message is shown.
            loadingPicture.Visible = false;
            System.Windows.Forms.MessageBox.Show(ex.Message);
        }
    }
    private bool IsClientBlocked(string title)
    {



        System.Windows.Forms.MethodInvoker invoker = null;

        bool done = false;
        try
        {
            if (!string.IsNullOrEmpty(title))
            {
                if (invoker == null)
                    invoker = new System.Windows.Forms.MethodInvoker(
                        delegate ()
                        {
                            done = false;



                        });
                this.EndInvoke(this.BeginInvoke(invoker));

            }
            else
                done = false;



            return done;
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message);
            return done;
        }
    }

    #endregion Functions of the clients list



    /// <summary>
    /// Enumerates every Win32_NetworkAdapter over WMI and returns true at the first adapter that
    /// matches one of the name or description strings, is not excluded by the final description
    /// test, and reports NetEnabled as true. It returns false when no match is enabled.
    /// </summary>
    public bool FindMiniportAdapter()
    {
        // Looks for an enabled virtual adapter
        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if (((((string)adapter["Name"] == "Microsoft Hosted Network Virtual Adapter") || ((string)adapter["Name"] == "Rede Hospedada do Microsoft Virtual Adapter")) || (adapter["Description"].ToString().Contains("TP-LINK mHotspot Virtual Miniport Adapter")) || (adapter["Description"].ToString().Contains("mHotspot Virtual Miniport Adapter"))) && !adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))
            {
                if ((bool)adapter["NetEnabled"] == true)
                {
                    return true;
                }
            }

        }

        return false;
    }

    // Disables the virtual adapter
    public void DisableAdapters()
    {
        // Uses the same match as FindMiniportAdapter and calls the WMI Disable method on every
        // matching adapter, not just the first. That method needs administrator rights, which the
        // constructor arranges, and its result is ignored.
        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if ((((string)adapter["Name"] == "Microsoft Hosted Network Virtual Adapter") || ((string)adapter["Name"] == "Rede Hospedada do Microsoft Virtual Adapter") || (adapter["Description"].ToString().Contains("TP-LINK mHotspot Virtual Miniport Adapter")) || (adapter["Description"].ToString().Contains("mHotspot Virtual Miniport Adapter"))) && !adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))
            { adapter.InvokeMethod("Disable", null); }

        }


    }
    // Enables the virtual adapter
    public void EnableAdapters()
    {
        // Same match as DisableAdapters with the Enable method. OnCreateClick calls the two in
        // sequence with a pause between them to reset the adapter.
        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if ((((string)adapter["Name"] == "Microsoft Hosted Network Virtual Adapter") || ((string)adapter["Name"] == "Rede Hospedada do Microsoft Virtual Adapter") || (adapter["Description"].ToString().Contains("TP-LINK mHotspot Virtual Miniport Adapter")) || (adapter["Description"].ToString().Contains("mHotspot Virtual Miniport Adapter"))) && !adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))
            { adapter.InvokeMethod("Enable", null); }

        }


    }
    // Enables the hosted network adapter
    public void EnableOtherAdapters()
    {
        // Matches only on description substrings, a wider test than the name-based match above,
        // and enables every hit. OnCreateClick uses it as a fallback when the re-enabled adapter
        // still reports as disabled.
        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if ((adapter["Description"].ToString().Contains("Hosted Network Virtual Adapter") || (adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))))
            {
                adapter.InvokeMethod("Enable", null);
            }
        }


    }

    /// <summary>
    /// Disables the hosted network adapter
    /// </summary>
    public void DisableOtherAdapters()
    {
        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if ((adapter["Description"].ToString().Contains("Hosted Network Virtual Adapter") || (adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))))
            {
                adapter.InvokeMethod("Disable", null);
            }
        }


    }

    /// <summary>
    /// Checks whether the hosted network adapter exists
    /// </summary>
    public bool HasMiniportAdapter()
    {

        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if ((adapter["Description"].ToString().Contains("Hosted Network Virtual Adapter") || (adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))))
            {

                return true;

            }

        }
        return false;

    }

    /// <summary>
    /// Checks whether the hosted network adapter is enabled
    /// </summary>
    public bool IsMiniportAdapterEnabled()
    {
        // Uses the same wide description match and returns true only if a matching adapter reports
        // NetEnabled. The first match found decides nothing on its own: if it is disabled, the
        // search goes on to later matches.
        System.Management.SelectQuery query = new System.Management.SelectQuery("Select * from Win32_NetworkAdapter");
        System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
        foreach (System.Management.ManagementObject adapter in searcher.Get())
        {
            if ((adapter["Description"].ToString().Contains("Hosted Network Virtual Adapter") || (adapter["Description"].ToString().Contains("Rede Hospedada do Microsoft Virtual Adapter"))))
            {

                if ((bool)adapter["NetEnabled"] == true)
                {
                    return true;
                }
            }
        }
        return false;

    }


    /// <summary>
    /// Sets the expected hosted adapter description from the OS version and refreshes the interface
    /// snapshot. It then asks HasWlanService and runs EnableHostedNetworkMode only when that
    /// returns false. It runs once in the constructor and again at the start of every create click.
    /// </summary>
    public void LoadNetworkState()
    {
        int major = System.Environment.OSVersion.Version.Major;
        int minor = System.Environment.OSVersion.Version.Minor;

        //If the OS is Windows 7
        if (major == 6 && minor == 1)
        {
            // Only version 6.1 gets this description; every other version gets the one below.
            // IsHostedInterface then requires an exact match with it.
            virtualAdapterDescription = "Microsoft Virtual WiFi Miniport Adapter";
        }
        else
        {
            virtualAdapterDescription = "Microsoft Hosted Network Virtual Adapter";
        }
        // Replaces the whole array, so references to interfaces taken from an earlier snapshot,
        // such as hostedInterface, stay on the old objects.
        networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

        if (HasWlanService() == true)
        {

        }
        else
        {
            EnableHostedNetworkMode();
        }
    }

    /// <summary>
    /// Runs netsh hidden and reads its whole standard output before waiting for exit. Reading first
    /// keeps the child from blocking on a full output pipe. It returns false only when the
    /// lowercased output contains "inactive"; any other output, including none, counts as present.
    /// </summary>
    public bool HasWlanService()
    {
        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.EnableRaisingEvents = false; string arg = "error";
        process.StartInfo.CreateNoWindow = true; process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
        process.StartInfo.FileName = "netsh"; process.StartInfo.Arguments = arg;
        process.StartInfo.RedirectStandardOutput = true; process.StartInfo.UseShellExecute = false;
        process.Start();

        string output = process.StandardOutput.ReadToEnd(); process.WaitForExit();



        if (output.ToLower().Contains("inactive"))
        {
            return false;

        }
        return true;
    }

    /// <summary>
    /// Fire-and-forget: netsh is started hidden, and the method neither waits for it to finish nor
    /// checks its output or exit code, so the calls that follow may run before it completes.
    /// </summary>
    public void EnableHostedNetworkMode()
    {
        System.Diagnostics.Process process = new System.Diagnostics.Process(); process.EnableRaisingEvents = false;
        string arg = "start service sppsvc";


        process.StartInfo.CreateNoWindow = true; process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
        process.StartInfo.FileName = "netsh";
        process.StartInfo.Arguments = arg; process.Start();
    }

    /// <summary>
    /// Also fire-and-forget. OnStopClick calls it last, after the controls already show the stopped
    /// state.
    /// </summary>
    public void StopHostedNetwork()
    {
        System.Diagnostics.Process process = new System.Diagnostics.Process(); process.EnableRaisingEvents = false;

        string arg = @"wlan stop hostednetwork";


        process.StartInfo.CreateNoWindow = true; process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
        process.StartInfo.FileName = "netsh";
        process.StartInfo.Arguments = arg; process.Start();
    }

    // Picks the interface of the virtual adapter
    private void SelectHostedInterface()
    {
        // Single throws when no interface, or more than one, has exactly the expected description.
        // In that case a FallbackForm is shown and hostedInterface keeps its previous value, which
        // is null on the first start.
        try
        {
            hostedInterface = networkInterfaces.Single(IsHostedInterface);
        }
        catch (System.Exception)
        {
            FallbackForm fallback = new FallbackForm();
            fallback.Show();
        }
    }
    // Shows the details of every network interface
    public void ShowAdapterDetails()
    {
        for (int index = 0; index < networkInterfaces.Length; index++)
        {
            System.Windows.Forms.MessageBox.Show("Description: " + networkInterfaces[index].Description + " | Name: " + networkInterfaces[index].Name + " | ID: " + networkInterfaces[index].Id);
        }
    }

    // Checks whether an interface matches the virtual adapter
    public bool HasMatchingAdapter()
    {
        // Uses a substring test, looser than IsHostedInterface's equality. A description such as
        // "Microsoft Hosted Network Virtual Adapter #2" passes here, yet SelectHostedInterface
        // will not select it.
        for (int index = 0; index < networkInterfaces.Length; index++)
        {
            if (networkInterfaces[index].Description.Contains(virtualAdapterDescription))
            {
                return true;
            }
        }
        return false;

    }

    // Starts the statistics timer
    private void StartStatisticsTimer()
    {

        // Disposing the old timer also stops it, so starting again never leaves two timers
        // updating the labels.
        if (statisticsTimer != null) statisticsTimer.Dispose();
        statisticsTimer = new System.Windows.Forms.Timer();
        // Each tick's rates are byte differences over this one interval, so a displayed rate
        // covers about two seconds of traffic divided by 1024.
        statisticsTimer.Interval = 2000; //This sets the timer to 2s
        statisticsTimer.Tick += OnStatisticsTick; statisticsTimer.Start();

    }

    // Refreshes the client list until the timeout elapses
    public void RunRefreshLoop()
    {
        loadingPicture.Visible = true;
        refreshFinished = false;


        System.Timers.Timer timeout = new System.Timers.Timer(15000);

        timeout.Elapsed += OnRefreshTimeout;
        timeout.Start();

        while (true)
        {
            if (refreshFinished)
                break;

            RefreshClients();
            refreshFinished = true;
        }
        timeout.Stop();
        loadingPicture.Visible = false;
    }

    private void OnRefreshTimeout(object sender, System.Timers.ElapsedEventArgs e)
    {
        refreshFinished = true;
    }

    // Refreshes the client list on a separate thread with a time limit
    private void RefreshClientsWithTimeout()
    {
        // Blocks the calling thread for up to 20 seconds in Join, so callers always start it on
        // its own thread. That leaves the UI thread free to run the BeginInvoke delegates that
        // RefreshClients waits on. A worker still running after the limit is aborted.
        loadingPicture.Visible = true;
        System.Threading.Thread worker = new System.Threading.Thread(RefreshClients);
        worker.Start();
        bool finished = worker.Join(20000);
        if (!finished) worker.Abort();
        loadingPicture.Visible = false;
    }

    /// <summary>
    /// Reads the hosted interface's cumulative IPv4 byte counters and derives per-tick rates from
    /// the previous counters stored as text in two hidden labels. For example, if
    /// lastBytesSentLabel holds "1048576" and BytesSent is now 1150976, the send rate is 102400 /
    /// 1024 = 100. It also raises join or leave notifications when the client count changes, then
    /// shows the totals in MiB, each cut to at most five characters.
    /// </summary>
    private void UpdateStatistics()
    {
        System.Net.NetworkInformation.IPv4InterfaceStatistics stats = hostedInterface.GetIPv4Statistics();
        float sent = stats.BytesSent;
        float received = stats.BytesReceived;
        float total = sent + received;
        // The stored text was written with float.ToString under the current culture, and
        // double.Parse reads it back under the same culture, so the decimal separator round-trips.
        float sendRate = (float)(stats.BytesSent - double.Parse(lastBytesSentLabel.Text)) / 1024f;
        float receiveRate = (float)(stats.BytesReceived - double.Parse(lastBytesReceivedLabel.Text)) / 1024f;

        // Counts by enumerating the whole client sequence on the UI thread on every tick.
        int clientCount = SharingService.GetClients().Count();
        clientCountValue.Text = clientCount.ToString();

        // Refreshes the client list when the number of connected clients changes.
        if (lastClientCount < clientCount)
        {
            // A higher count than on the last tick counts as a join and a lower one as a leave,
            // each with its own balloon; an unchanged count does nothing. For example, 2 then 3
            // shows the join balloon, and 3 then 1 shows the leave balloon once.
            if (AreNotificationsEnabled() == true)
            {
                trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.client_notification, System.Windows.Forms.ToolTipIcon.Info);
            }
            try
            {
                if (mHotspot.Properties.Settings.Default.auto_refresh_clients == true)
                {
                    // A new thread is used because RefreshClientsWithTimeout can block for 20
                    // seconds, which must not happen on the timer's UI thread.
                    System.Threading.Thread refreshThread = new System.Threading.Thread(RefreshClientsWithTimeout);
                    refreshThread.Start();
                }
            }
            catch (System.Exception)
            {


            }
        }

        else if (lastClientCount > clientCount)
        {
            if (AreNotificationsEnabled() == true)
            {
                trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.client_left_notification, System.Windows.Forms.ToolTipIcon.Info);
            }
            try
            {
                if (mHotspot.Properties.Settings.Default.auto_refresh_clients == true)
                {
                    System.Threading.Thread refreshThread = new System.Threading.Thread(RefreshClientsWithTimeout);
                    refreshThread.Start();
                }
            }
            catch (System.Exception)
            {


            }
        }

        // Must be updated after both comparisons, so the next tick detects only changes that
        // happen after this one.
        lastClientCount = clientCount;


        // Stores the byte counters for the next rate calculation.
        try
        {

            // These hidden labels serve as the only storage for the previous counters; the next
            // tick parses them back for the rate calculation.
            lastBytesReceivedLabel.Text = received.ToString();
            lastBytesSentLabel.Text = sent.ToString();
        }
        catch (System.Exception)
        {


        }


        // Hidden again on every tick, because the labels only store values and are never meant to
        // be seen.
        lastBytesReceivedLabel.Visible = false;
        lastBytesSentLabel.Visible = false;

        // Dividing by 1048576 (1024 × 1024) turns bytes into MiB, so the values shown below are
        // MiB, not bytes.
        sent /= 1048576;
        received /= 1048576;

        string receivedText = received.ToString();
        string sentText = sent.ToString();

        // Display cap in characters, applied to the text and not the number. For example,
        // 1.2345678 MiB is shown as "1.234".
        int length = 5;

        try
        {
            if (receivedText.Length > length)
            {
                downloadedValue.Text = receivedText.Substring(0, length);
            }
            else
            {
                downloadedValue.Text = receivedText;
            }
            if (sentText.Length > length)
            {
                uploadedValue.Text = sentText.Substring(0, length);
            }
            else
            {
                uploadedValue.Text = sentText;
            }
        }
        catch
        {

        }

        // The sum of the two converted values, so this total is also in MiB and replaces the byte
        // total computed at the top.
        total = received + sent;

        // Updates the total traffic.
        string totalText = total.ToString();
        if (totalText.Length > length)
        {
            totalTrafficValue.Text = totalText.Substring(0, length);
        }
        else
        {
            totalTrafficValue.Text = totalText;
        }



        // Updates the send rate
        if (sendRate.ToString().Length > length)
        {
            // The send rate in KiB per tick, capped at five characters like the totals.
            uploadSpeedValue.Text = sendRate.ToString().Substring(0, length);
        }
        else
        {
            uploadSpeedValue.Text = sendRate.ToString();
        }

        // Updates the receive rate
        if (receiveRate.ToString().Length > length)
        {
            downloadSpeedValue.Text = receiveRate.ToString().Substring(0, length);
        }
        else
        {
            downloadSpeedValue.Text = receiveRate.ToString();
        }
    }

    /// <summary>
    /// Swallows every exception, so a missing hostedInterface or an unparsable stored counter
    /// leaves the labels as they were and the timer keeps ticking.
    /// </summary>
    private void OnStatisticsTick(object sender, System.EventArgs e)
    {
        try
        {
            UpdateStatistics();
        }
        catch (System.Exception)
        {


        }
    }

    // Reads the text of a web page
    public static string FetchText(string url)
    {
        // Sends a plain GET and decodes the body as UTF-8. It returns the empty string on any
        // failure, for example an unreachable host, which makes the XML load in CheckForUpdates
        // throw and be caught there.
        System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));
        request.Method = "GET";
        // The request follows at most four redirects; one more makes GetResponse throw, which ends
        // in the empty-string result.
        request.MaximumAutomaticRedirections = 4;
        // This limit is measured in kilobytes, so responses whose headers exceed 4 KB also fail
        // and yield the empty string.
        request.MaximumResponseHeadersLength = 4;

        request.ContentLength = 0;

        System.IO.StreamReader reader = null;
        System.Net.HttpWebResponse response = null;
        string text = string.Empty;

        try
        {
            response = (System.Net.HttpWebResponse)request.GetResponse();
            var streamResponse = response.GetResponseStream();
            reader = new System.IO.StreamReader(streamResponse, System.Text.Encoding.UTF8);

            text = reader.ReadToEnd();

            // On success both objects are closed here; the catch closes whichever of them were
            // created before the failure.
            response.Close();
            reader.Close();
        }
        catch (System.Exception)
        {
            text = string.Empty;
            if (reader != null) reader.Close();
            if (response != null) response.Close();

        }

        return text;
    }

    /// <summary>
    /// The product version as Windows reads it, from the informational version; Mono's Control
    /// gives "1.0.0.0" for every assembly, which does not parse as the update check compares it.
    /// </summary>
    public new string ProductVersion
    {
        // Requires the assembly to carry an AssemblyInformationalVersionAttribute; without one,
        // the lookup returns null and reading InformationalVersion throws a
        // NullReferenceException.
        get { return ((System.Reflection.AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(GetType().Assembly, typeof(System.Reflection.AssemblyInformationalVersionAttribute))).InformationalVersion; }
    }

    // Checks for new versions
    private void CheckForUpdates()
    {
        // Runs on a background thread started from Load. It loads the update feed and reads its
        // first four children by position: latest version, changelog, news setting and download
        // URL. It reads the debug flag by element name. Any failure, from the network, the XML or
        // a missing node, is swallowed, and UpdateNewsPanel still runs at the end.
        string currentVersion = this.ProductVersion;
        try
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.LoadXml(FetchText(mHotspot.Properties.Settings.Default.UpdateUrl));

            string latestVersion = document.SelectSingleNode("/Update/*[1]").InnerText;
            string changelog = document.SelectSingleNode("/Update/*[2]").InnerText;
            newsSetting = document.SelectSingleNode("/Update/*[3]").InnerText; var downloadUrl = document.SelectSingleNode("/Update/*[4]").InnerText;
            string debugFlag = document.SelectSingleNode("/Update/debug").InnerText;

            // Check for debug
            if (debugFlag.Equals("false"))
            {
                debugMode = true;
            }
            else
                debugMode = false;
            mHotspot.Properties.Settings.Default.Save();

            // Hyphens are removed and the rest is parsed as a double, so "1.5-2" becomes 1.52. A
            // failed parse leaves the number at 0: an unparsable latest version never triggers a
            // prompt, while an unparsable current version is always lower than a valid latest one.
            var current = currentVersion.Replace("-", "");
            var latest = latestVersion.Replace("-", "");


            // Both versions are compared as numbers
            double currentNumber, latestNumber; double.TryParse(current, out currentNumber);
            double.TryParse(latest, out latestNumber);

            // Checks for updates
            if ((mHotspot.Properties.Settings.Default.auto_check_updates == true || debugMode == true))
            {
                // Only a strictly higher feed version prompts; equal versions do nothing.
                if (currentNumber < latestNumber)
                {
                    System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.update_availabe + latestVersion + Environment.NewLine + mHotspot.Properties.Resources.current_version + currentVersion + Environment.NewLine + Environment.NewLine + mHotspot.Properties.Resources.changelog + changelog + Environment.NewLine + Environment.NewLine + mHotspot.Properties.Resources.dowload_question, mHotspot.Properties.Resources.available_updates_title, System.Windows.Forms.MessageBoxButtons.YesNo);

                    if (answer == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The download address from the feed is opened with the shell, so it goes
                        // to whatever handles that address type.
                        OpenUrl(downloadUrl);

                    }

                    if (answer == System.Windows.Forms.DialogResult.No)
                    { }
                }
            }


        }

        catch (System.Exception)
        {

        }
        UpdateNewsPanel();
    }
    /// <summary>
    /// Shows or hides the news panel
    /// </summary>
    private void UpdateNewsPanel()
    {
        // With no connection the browser is always hidden; otherwise newsSetting, taken from the
        // feed or its default, decides visibility. It is called from many handlers, so the panel
        // is re-evaluated often.
        if (IsInternetConnected() == true)
        {
            if (newsSetting.Equals("false"))
            {
                newsBrowser.Show();
                newsBrowser.Refresh();

            }
            else
                newsBrowser.Hide();

        }
        else
        {
            newsBrowser.Hide();
        }
    }


    /// <summary>
    /// Starts or stops the hotspot
    	///</summary>
    private void ToggleHotspot()
    {
        // Used only by Load when the auto setting is on. It validates the inputs, then either
        // starts sharing on the adapter whose name equals the combo selection, or stops the
        // running hotspot through the same path used to start it. If no adapter name matches the
        // selection, nothing starts and no message appears.
        if (ValidateInputs() == true)
        {

            if (SharingService.IsRunning() == false)
            {

                foreach (SharingConfig adapter in SharingService.GetAdapters())
                {
                    if (adapter.GetName() == adapterComboBox.SelectedItem.ToString())
                    {
                        // The inputs are locked before starting, so the name, password and adapter
                        // sent to SharingService cannot change while the start is in progress.
                        networkNameTextBox.Enabled = false;
                        passwordTextBox.Enabled = false;
                        adapterComboBox.Enabled = false;
                        createButton.Enabled = false;
                        stopButton.Enabled = false;
                        refreshAdaptersPicture.Enabled = false;
                        createButton.Text = mHotspot.Properties.Resources.process_creating_hotspot;

                        // Stores the selected network adapter.
                        sharingConfig.SetName(adapter.GetName());
                        sharingConfig.SetGuid(adapter.GetGuid());
                        sharingConfig.SetName(adapter.GetConnection());

                        // The spinner's decimal value becomes the client limit; its range of 1 to
                        // 10 keeps the conversion in bounds.
                        SharingService.SetNetwork(networkNameTextBox.Text, Convert.ToInt32(maxClientsUpDown.Value));
                        SharingService.SetPassword(passwordTextBox.Text);

                        // The return value selects the branch: false starts connectionController,
                        // records that in controllerStarted and opens a WaitForm; true shows the
                        // started controls with the error_when_creating tip.
                        if (SharingService.StartSharing(sharingConfig) == false)
                        {
                            controllerStarted = true;
                            connectionController.Start();
                            ShowStartedState();
                            WaitForm waitForm = new WaitForm();

                            waitForm.Show();
                            waitForm.ShowInTaskbar = false;
                        }


                        else
                        {

                            ShowStartedState();
                            System.Windows.Forms.ToolTip errorTip = new System.Windows.Forms.ToolTip();


                            errorTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                            // 810 is the tip's display time in milliseconds; the same duration is
                            // used by every inline tip in this form.
                            errorTip.Show(mHotspot.Properties.Resources.error_when_creating, this.createButton, 810);
                        }
                    }
                }

            }
            else
            {
                createButton.Enabled = false;
                createButton.Text = mHotspot.Properties.Resources.stopping_mhotspot;
                // Stopping must use the same path that started sharing, and controllerStarted is
                // the only record of which one that was.
                if (controllerStarted)
                    connectionController.Stop();
                else
                    SharingService.Stop();

                System.Windows.Forms.ToolTip stoppedTip = new System.Windows.Forms.ToolTip();
                stoppedTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;

                stoppedTip.Show(mHotspot.Properties.Resources.stopped, this.createButton, 810);

                ShowStoppedState();


            }

        }
    }

    /// <summary>
    /// Sets the tooltips of the input fields
    /// </summary>
    private void SetupToolTips()
    {

        // Each control gets its own balloon ToolTip with its text from resources; two-line tips
        // are joined with Environment.NewLine.
        System.Windows.Forms.ToolTip nameTip = new System.Windows.Forms.ToolTip();
        nameTip.IsBalloon = true;
        nameTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        nameTip.SetToolTip(this.networkNameTextBox, mHotspot.Properties.Resources.network_name_tip + Environment.NewLine + mHotspot.Properties.Resources.network_name_tip2);

        System.Windows.Forms.ToolTip passwordTip = new System.Windows.Forms.ToolTip();
        passwordTip.IsBalloon = true;
        passwordTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        passwordTip.SetToolTip(this.passwordTextBox, mHotspot.Properties.Resources.network_pass_tip + Environment.NewLine + mHotspot.Properties.Resources.network_pass_tip2);

        System.Windows.Forms.ToolTip adapterTip = new System.Windows.Forms.ToolTip();
        adapterTip.IsBalloon = true;
        adapterTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        adapterTip.SetToolTip(this.adapterComboBox, mHotspot.Properties.Resources.network_adapter_tip);

        System.Windows.Forms.ToolTip refreshTip = new System.Windows.Forms.ToolTip();
        refreshTip.IsBalloon = true;
        refreshTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        refreshTip.SetToolTip(this.refreshAdaptersPicture, mHotspot.Properties.Resources.pwd_visibility);

        System.Windows.Forms.ToolTip errorLogTip = new System.Windows.Forms.ToolTip();
        errorLogTip.IsBalloon = true;
        errorLogTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        errorLogTip.SetToolTip(this.errorLogIcon, mHotspot.Properties.Resources.open_output_tip);

        System.Windows.Forms.ToolTip outputLogTip = new System.Windows.Forms.ToolTip();
        outputLogTip.IsBalloon = true;
        outputLogTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        outputLogTip.SetToolTip(this.outputLogIcon, mHotspot.Properties.Resources.open_error_tip);

        System.Windows.Forms.ToolTip aboutTip = new System.Windows.Forms.ToolTip();
        aboutTip.IsBalloon = true;
        aboutTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        aboutTip.SetToolTip(this.aboutIcon, mHotspot.Properties.Resources.open_input_tip);

        System.Windows.Forms.ToolTip maxClientsTip = new System.Windows.Forms.ToolTip();
        maxClientsTip.IsBalloon = true;
        maxClientsTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.None;

        maxClientsTip.SetToolTip(this.maxClientsUpDown, mHotspot.Properties.Resources.max_clients_tip);

    }
    /// <summary>
    /// Checks the network name and password fields
    /// </summary>
    private bool ValidateInputs()
    {
        // Collects every failed rule before answering, so all problems show at once in one error
        // tip beside the name box. The network name must be 1 to 32 characters and the password 8
        // to 64. For example, an empty name with password "abc" produces two lines and returns
        // false.
        string errors = string.Empty;
        if (networkNameTextBox.Text.Length < 1)
        {
            errors = errors + mHotspot.Properties.Resources.network_name_empty + Environment.NewLine;
        }
        if (networkNameTextBox.Text.Length > 32)
        {
            errors = errors + mHotspot.Properties.Resources.network_lenname_big + Environment.NewLine;
        }
        if (passwordTextBox.Text.Length < 8)
        {
            errors = errors + mHotspot.Properties.Resources.network_lenpwd_small + Environment.NewLine;
        }

        if (passwordTextBox.Text.Length > 64)
        {
            errors = errors + mHotspot.Properties.Resources.network_lenpwd_big + Environment.NewLine;
        }
        if (!(string.IsNullOrEmpty(errors)))
        {
            System.Windows.Forms.ToolTip errorTip = new System.Windows.Forms.ToolTip();
            errorTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;

            errorTip.Show(errors, this.networkNameTextBox, 810);
            return false;


        }
        else
        {

            return true;
        }
    }

    /// <summary>
    /// The form has no border, so after default processing any hit test that lands on the form's
    /// own client area is reported as the caption. This lets dragging on empty areas move the
    /// window. Child controls get their own hit tests, so clicks on them are unaffected.
    /// </summary>
    protected override void WndProc(ref System.Windows.Forms.Message message)
    {
        base.WndProc(ref message);

        // Code to allow the move of the borderless form.
        if (message.Msg == SettingsForm.WM_NCHITTEST && ((int)message.Result == SettingsForm.HTCLIENT))
        {
            message.Result = (System.IntPtr)SettingsForm.HTCAPTION;
        }
    }


    // Brings the form to the front
    private void ActivateWindow()
    {
        if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
        {
            WindowState = System.Windows.Forms.FormWindowState.Normal;
        }
        bool topMost = TopMost;
        TopMost = true;
        TopMost = topMost;
    }


		// Fills the list of network adapters
		private void LoadAdapters()
    {
        // Rebuilds the list from SharingService and reselects the adapter saved in NetworkCard by
        // exact name. Without a saved match, the first item is chosen. With no adapters at all,
        // Items[0] throws an ArgumentOutOfRangeException, which OnRefreshAdaptersClick swallows
        // but the constructor and Load do not.
        adapterComboBox.Items.Clear();

        bool found = false;

        foreach (SharingConfig adapter in SharingService.GetAdapters())
        {

            adapterComboBox.Items.Add(adapter.GetName());

            if (adapter.GetName().ToString() == mHotspot.Properties.Settings.Default.NetworkCard.ToString())
            {
                // Setting the index raises SelectedIndexChanged, so OnAdapterChanged saves the
                // same name back to settings.
                adapterComboBox.SelectedIndex = adapterComboBox.FindStringExact(mHotspot.Properties.Settings.Default.NetworkCard.ToString());
                found = true;


            }

        }
        if (!found)
        {
            adapterComboBox.SelectedItem = adapterComboBox.Items[0];
        }
    }
    // Shows the controls for a running hotspot
    private void ShowStartedState()
    {

        // While running, every input is locked and only Stop is enabled; the status label turns
        // green.
        clearLink.Enabled = false; networkNameTextBox.Enabled = false; passwordTextBox.Enabled = false; adapterComboBox.Enabled = false; refreshAdaptersPicture.Enabled = false;
        stopButton.Enabled = true; stopButton.Text = mHotspot.Properties.Resources.stop_hotspot; maxClientsUpDown.Enabled = false;
        createButton.Enabled = false; createButton.Text = mHotspot.Properties.Resources.create_hotspot;
        statusValue.Text = mHotspot.Properties.Resources.hotspot_on; statusValue.ForeColor = System.Drawing.Color.Green;

        Icon = ImageResources.GetAppIcon();

    }


		// Shows the controls for a stopped hotspot
		private void ShowStoppedState()
    {

        // The reverse of ShowStartedState: inputs unlocked, Stop disabled, status red, and the
        // client count reset to its placeholder text.
        clearLink.Enabled = true; networkNameTextBox.Enabled = true; passwordTextBox.Enabled = true; adapterComboBox.Enabled = true; refreshAdaptersPicture.Enabled = true;
        stopButton.Enabled = false; stopButton.Text = mHotspot.Properties.Resources.stop_hotspot; createButton.Text = mHotspot.Properties.Resources.create_hotspot;
        createButton.Enabled = true; maxClientsUpDown.Enabled = true;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        clientCountValue.Text = mHotspot.Properties.Resources.upinfo;

        statusValue.Text = mHotspot.Properties.Resources.hotspot_off; statusValue.ForeColor = System.Drawing.Color.Red;
        clientCountValue.Text = mHotspot.Properties.Resources.upinfo;
        Icon = ImageResources.GetAppIcon();


    }

		private bool IsKnownClient(ClientInfo candidate)
    {
        try
        {
            return clientStates.Where(IsNotNull).Any();
        }
        catch (System.Exception)
        {
            return false;

        }
    }



    /// <summary>
    /// Checks the current token's role. Under UAC, an administrator account running without
    /// elevation gets false here, which makes the constructor relaunch elevated.
    /// </summary>
    public static bool IsRunningAsAdministrator()
    {
        System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
        System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
        return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// The "runas" verb with shell execute asks Windows to start the same executable elevated. Kill
    /// then ends this process at once, without closing forms or running later constructor code.
    /// </summary>
    public static void RestartAsAdministrator()
    {
        if (IsRunningAsAdministrator() == true)
        {
            return;
        }

        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(System.Reflection.Assembly.GetEntryAssembly().CodeBase);
        startInfo.UseShellExecute = true;
        startInfo.Verb = "runas";
        System.Diagnostics.Process.Start(startInfo);
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    /// <summary>
    /// The main start path. It starts netsh and refreshes the news panel, authorises the executable
    /// in the firewall when one is installed and enabled, then reloads the network state so a newly
    /// created hosted adapter is in the snapshot. It validates the inputs and starts in one of two
    /// ways depending on the adapter chosen. Known error codes in exception messages lead to
    /// specific recovery steps.
    /// </summary>
    private void OnCreateClick(object sender, System.EventArgs e)
    {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

        EnableHostedNetworkMode();

        UpdateNewsPanel();

        // Grants the program access through the firewall
        mHotspot.FirewallHelper firewall = new mHotspot.FirewallHelper();

        if (firewall.IsFirewallInstalled)
        {
            if (firewall.IsFirewallEnabled)
            {
                // Authorization is skipped when the firewall is missing or disabled; Load
                // separately warns the user about either case.
                firewall.GrantAuthorization(System.Windows.Forms.Application.ExecutablePath, "mHotspot");
            }
        }
        LoadNetworkState();

        try
        {
            if (ValidateInputs() == true)
            {
                // Check if the selected adapter is virtual miniport.
                if (adapterComboBox.SelectedItem.ToString() == "Virtual Miniport")
                {
                    // The "Virtual Miniport" entry skips StartSharing and the statistics setup
                    // entirely: only the name, password and limit are set and connectionController
                    // is started.
                    SharingService.SetNetwork(networkNameTextBox.Text, Convert.ToInt32(maxClientsUpDown.Value));

                    SharingService.SetPassword(passwordTextBox.Text);
                    // ShareConn records the chosen adapter name and is saved right away, on both
                    // start paths.
                    mHotspot.Properties.Settings.Default.ShareConn = adapterComboBox.SelectedItem.ToString();

                    mHotspot.Properties.Settings.Default.Save();

                    controllerStarted = true;
                    connectionController.Start();

                    ShowStartedState();

                    if (AreNotificationsEnabled() == true)
                    {
                        trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.create_notification, System.Windows.Forms.ToolTipIcon.Info);
                    }
                }

                else
                {

                    foreach (SharingConfig adapter in SharingService.GetAdapters())
                    {
                        // Only the adapter whose name equals the selection is started; if none
                        // matches, the method ends with no change and no message.
                        if (adapter.GetName() == adapterComboBox.SelectedItem.ToString())
                        {
                            networkNameTextBox.Enabled = false;
                            passwordTextBox.Enabled = false;
                            adapterComboBox.Enabled = false;
                            createButton.Enabled = false;
                            stopButton.Enabled = false;
                            refreshAdaptersPicture.Enabled = false;
                            createButton.Text = mHotspot.Properties.Resources.process_creating_hotspot;

                            // Stores the selected network adapter.
                            sharingConfig.SetName(adapter.GetName());
                            sharingConfig.SetGuid(adapter.GetGuid());
                            sharingConfig.SetName(adapter.GetConnection());

                            SharingService.SetNetwork(networkNameTextBox.Text, Convert.ToInt32(maxClientsUpDown.Value));
                            SharingService.SetPassword(passwordTextBox.Text);
                            mHotspot.Properties.Settings.Default.ShareConn = adapterComboBox.SelectedItem.ToString();
                            mHotspot.Properties.Settings.Default.Save();
                            // As in ToggleHotspot, false leads to the controller path and a
                            // WaitForm; true shows the started controls. Both branches send the
                            // create notification.
                            if (SharingService.StartSharing(sharingConfig) == false)
                            {
                                controllerStarted = true;
                                connectionController.Start();
                                ShowStartedState();
                                WaitForm waitForm = new WaitForm();

                                waitForm.Show();
                                waitForm.ShowInTaskbar = false;
                                ShowStartedState();

                                if (AreNotificationsEnabled() == true)
                                {
                                    trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.create_notification, System.Windows.Forms.ToolTipIcon.Info);
                                }
                            }

                            else
                            {
                                ShowStartedState();

                                if (AreNotificationsEnabled() == true)
                                {
                                    trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.create_notification, System.Windows.Forms.ToolTipIcon.Info);
                                }
                            }
                            // Starts the statistics for the virtual adapter
                            try
                            {
                                // Statistics start only when some interface description contains
                                // the expected text; SelectHostedInterface must run before the
                                // timer so the first tick has an interface to read.
                                if (HasMatchingAdapter() == true)
                                {
                                    SelectHostedInterface();
                                    StartStatisticsTimer();

                                }
                            }
                            catch (System.Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                            }
                        }
                    }

                }

            }

        }

		catch (System.Exception ex)
        {
            // The exception is sorted by searching its message for numeric codes; any message
            // without them falls through to the general branch below.
            if (ex.Message.Contains("336602783"))
            {
                System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.net_general_error);
                ShowStoppedState();
            }
            else if (ex.Message.Contains("336598632"))
            {
                // Recovery resets the matching adapters: disable, wait 5 seconds, enable, wait 2
                // more, then enable the wider description match if the hosted adapter still
                // reports as disabled. The sleeps run on the UI thread, so the window is frozen
                // for about 7 seconds.
                DisableAdapters();
                System.Threading.Thread.Sleep(5000);
                EnableAdapters();
                System.Threading.Thread.Sleep(2000);
                if (IsMiniportAdapterEnabled() == false)
                {
                    EnableOtherAdapters();
                }
                ShowStoppedState();
                System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.incompati);

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Encontramos o seguinte erro durante a hosted network: " + ex.Message);
                ShowStoppedState();
                System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.net_general_error);
            }
        }

        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;

    }

    // Saves the selected network card
    private void OnAdapterChanged(object sender, System.EventArgs e)
    {
        // The name saved here is what LoadAdapters reselects on the next start.
        mHotspot.Properties.Settings.Default.NetworkCard = adapterComboBox.SelectedItem.ToString();
        mHotspot.Properties.Settings.Default.Save();
    }

    // Saves the network name
    private void OnNetworkNameChanged(object sender, System.EventArgs e)
    {
        // Saved on every keystroke, including an empty value, so the last text typed is restored
        // next time.
        mHotspot.Properties.Settings.Default.Name = networkNameTextBox.Text;
        mHotspot.Properties.Settings.Default.Save();
    }

    // Saves the network password
    private void OnPasswordChanged(object sender, System.EventArgs e)
    {
        // Saved on every change in the same way as the network name.
        mHotspot.Properties.Settings.Default.Password = passwordTextBox.Text;
        mHotspot.Properties.Settings.Default.Save();

    }

    // Toggles password visibility
    private void OnShowPasswordClick(object sender, System.EventArgs e)
    {
        // shpflag true means the password is currently shown, and each click flips it. For an
        // empty box, the first block shows an error tip and sets the flag to true; the second
        // block then sees true, masks the text and sets it to false. An empty box therefore always
        // ends masked.
        if (passwordTextBox.Text == string.Empty)
        {
            System.Windows.Forms.ToolTip passwordTip = new System.Windows.Forms.ToolTip();

            passwordTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            passwordTip.Show(mHotspot.Properties.Resources.network_password_empty, this.passwordTextBox, 810);
            showPasswordLink.Text = mHotspot.Properties.Resources.show_net_pass;
            passwordTextBox.UseSystemPasswordChar = true;
            mHotspot.Properties.Settings.Default.shpflag = true;
            mHotspot.Properties.Settings.Default.Save();

        }
        if (mHotspot.Properties.Settings.Default.shpflag == true)
        {
            showPasswordLink.Text = mHotspot.Properties.Resources.show_net_pass;
            passwordTextBox.UseSystemPasswordChar = true;
            mHotspot.Properties.Settings.Default.shpflag = false;
            mHotspot.Properties.Settings.Default.Save();
        }
        else
        {
            showPasswordLink.Text = mHotspot.Properties.Resources.hide_net_pass;
            passwordTextBox.UseSystemPasswordChar = false;
            mHotspot.Properties.Settings.Default.shpflag = true;
            mHotspot.Properties.Settings.Default.Save();
        }
    }

    // Open output.txt
    private void OnOutputLogClick(object sender, System.EventArgs e)
    {
        // Opened with its associated program, relative to the current directory; a missing file
        // gives no message.
        OpenUrl("output.txt");
    }

    // Open error.txt
    private void OnErrorLogClick(object sender, System.EventArgs e)
    {
        OpenUrl("error.txt");
    }
    private void OnAboutClick(object sender, System.EventArgs e)
    {
        // Shows whatever form AboutForm.GetInstance returns; a second click shows that same
        // instance again.
        AboutForm.GetInstance().Show();
    }

    private void OnNetworksClick(object sender, System.EventArgs e)
    {
        OpenUrl("Show_Networks.txt");
    }

    // Reloads the network adapters
    private void OnRefreshAdaptersClick(object sender, System.EventArgs e)
    {
        // Any failure while reloading, such as the empty-list case in LoadAdapters, is swallowed,
        // so the combo box can be left empty.
        try
        {
            LoadAdapters();
        }
        catch
        {

        }
    }

    // Shows the connected clients
    private void OnScanClientsClick(object sender, System.EventArgs e)
    {
        // Switches to the clients tab, which is index 1 from InitializeComponent, and runs the
        // refresh on its own thread so the 20-second join does not freeze the window.
        UpdateNewsPanel();
        // Select the clients tab
        this.statsTabControl.SelectedTab = this.statsTabControl.TabPages[1];

        System.Threading.Thread refreshThread = new System.Threading.Thread(RefreshClientsWithTimeout);
        refreshThread.Start();

    }

    // Shows the settings
    private void OnSettingsClick(object sender, System.EventArgs e)
    {
        SettingsForm.GetInstance().Show();
    }

    private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
    }

    /// <summary>
    /// Runs once the form is created. It sets up the news browser and optional splash, places the
    /// window, reloads adapters, keeps the system awake, starts the update check, applies the
    /// auto-start option, and finally matches the controls to whether sharing is running.
    /// </summary>
    private void MainForm_Load(object sender, System.EventArgs e)
    {

        newsBrowser.Navigate("https://news.example/hotspot/");
        launcherButton.Visible = false;
        if ((mHotspot.Properties.Settings.Default.startupform == true))
        {
            SplashForm splash = new SplashForm();
            splash.Show();
        }
        loadingPicture.Visible = false;

        SetForegroundWindow(this.Handle);

        lastBytesReceivedLabel.Visible = false;
        lastBytesSentLabel.Visible = false;

        this.Show();

        // Places the form above the taskbar at the right edge of the screen
        int bottom = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom;
        int height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Bottom - Height - bottom - (bottom / 2);
        int width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right - Width - bottom;
        Location = new System.Drawing.Point(width, height);

        if (mHotspot.Properties.Settings.Default.alwaystop == true)
        {
            TopMost = true;
        }
        // Rebuilds the adapter list a second time, after the constructor did, and reselects the
        // saved card.
        LoadAdapters();

        DisableNavigationSounds();

        // Keeps the computer from going to sleep
        previousExecutionState = NativeMethods.SetThreadExecutionState(0x80000001u);
        // SetThreadExecutionState returns 0 only on failure; in that case the user is told and the
        // form closes.
        if (0 == previousExecutionState)
        {
            System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.error_amount_started_exec, "Error", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Error);
            Close();
        }

        if (IsInternetConnected() == true)
        {
            // Runs on its own thread so waiting on the network does not block start-up.
            System.Threading.Thread updateThread = new System.Threading.Thread(CheckForUpdates);
            updateThread.Start();
        }

        UpdateNewsPanel();

        try
        {
            // Same as in the constructor, but any failure here is swallowed silently.
            maxClientsUpDown.Value = Convert.ToInt32(mHotspot.Properties.Settings.Default.maxclients);
        }
        catch
        {

        }

        // Create the hotspot if configured to do so
        if (mHotspot.Properties.Settings.Default.auto == true)
        {
            // Needs the adapter list loaded above, since it starts the adapter whose name matches
            // the current selection.
            ToggleHotspot();
        }

        // Decided by the service's actual state, so controls also show running when sharing was
        // already active before this instance started.
        if (SharingService.IsRunning() == true)
        {
            ShowStartedState();
        }

        else
        {
            ShowStoppedState();
        }



        Icon = ImageResources.GetAppIcon();
        mHotspot.FirewallHelper firewall = new mHotspot.FirewallHelper();

        // Warns when the firewall is disabled or not detected, since OnCreateClick grants access
        // only when both checks pass.
        if (!firewall.IsFirewallEnabled || !firewall.IsFirewallInstalled)
        {
            System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.we_have_firewall_trouble, mHotspot.Properties.Resources.fw_warning, System.Windows.Forms.MessageBoxButtons.YesNo);
            if (answer == System.Windows.Forms.DialogResult.Yes)
            {
                OpenUrl("firewall-help.example");
            }
            if (answer == System.Windows.Forms.DialogResult.No)
            {

            }
        }
    }

    private void OnNewsLabelClick(object sender, System.EventArgs e)
    {
    }

    // Shows the help form
    private void OnHelpClick(object sender, System.EventArgs e)
    {
        HelpForm.GetInstance().Show();
    }

    // Saves the max clients and sets a random network name
    private void OnMaxClientsChanged(object sender, System.EventArgs e)
    {

        // Saves the new limit, then gives SharingService a random 8-character name from 62 letters
        // and digits, such as "aZ3k9QpL", with the new limit and the current password. The name
        // text box keeps its value, and the next create sends the text box name again.
        string chars;
        mHotspot.Properties.Settings.Default.maxclients = maxClientsUpDown.Value.ToString();
        mHotspot.Properties.Settings.Default.Save();

        // Generate a random SSID
        chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890";
        var random = new Random();
        var ssid = new string(Enumerable.Repeat(chars, 8).Select(s => s[random.Next(s.Length)]).ToArray());

        SharingService.SetNetwork(ssid, Convert.ToInt32(maxClientsUpDown.Value));
        SharingService.SetPassword(passwordTextBox.Text);
    }

    private void OnNewsLinkClick(object sender, System.EventArgs e)
    {
        OpenUrl("Show_Networks.txt");
    }

    // Opens the launcher while the hotspot is stopped
    private void OnLauncherClick(object sender, System.EventArgs e)
    {
        // Opens the launcher only while stopped and hides this form, passing it to the launcher
        // through SetOwnerForm. While running, the user is asked to stop first.
        LauncherForm launcher;
        if (!(SharingService.IsRunning() == true))
        {
            launcher = new LauncherForm();
            launcher.SetOwnerForm(this);
            this.Visible = false;
            launcher.Show();
        }
        else
        {
            System.Windows.Forms.MessageBox.Show(mHotspot.Properties.Resources.edit_after_stop);
        }
    }

    // Clears the fields
    private void OnClearClick(object sender, System.EventArgs e)
    {
        // Clearing the boxes raises their TextChanged events, so the empty name and password are
        // also saved to settings.
        UpdateNewsPanel();
        networkNameTextBox.Text = string.Empty;
        passwordTextBox.Text = string.Empty;
        showPasswordLink.Text = mHotspot.Properties.Resources.show_net_pass;
    }

    // Stops the hotspot
    private void OnStopClick(object sender, System.EventArgs e)
    {
        // Stops through the path recorded in controllerStarted. On the direct path, any exception
        // from stopping the service or the timer falls back to connectionController.ForceStop. It
        // then notifies, resets the controls, clears the list and runs the netsh stop.
        UpdateNewsPanel();

        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        stopButton.Enabled = false;
        stopButton.Text = mHotspot.Properties.Resources.stopping_mhotspot;

        if (controllerStarted)
        {
            connectionController.Stop();
        }
        else
        {
            try
            {
                SharingService.Stop();

                statisticsTimer.Stop();
            }
            catch
            {
                connectionController.ForceStop();
            }
        }
        if (AreNotificationsEnabled() == true)
        {
            trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.stop_notification, System.Windows.Forms.ToolTipIcon.Info);
        }
        ShowStoppedState();
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        clientsListView.Clear();
        StopHostedNetwork();
    }

    // Show app
    private void OnShowMenuClick(object sender, System.EventArgs e)
    {
        // Undoes the hide from the tray menu or minimize: the form is shown and restored to normal
        // size.
        this.Show();
        WindowState = System.Windows.Forms.FormWindowState.Normal;
    }

    // Close app
    private void OnExitMenuClick(object sender, System.EventArgs e)
    {
        //To be able to End the application is necessary to dispose the icone of the taskbar
        trayIcon.Dispose();
        // The icon is disposed before exiting so it leaves the notification area at once.
        System.Windows.Forms.Application.Exit();
    }

    // Show app ... again
    private void OnTrayDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Same as the Show menu item, with a news panel refresh first.
        UpdateNewsPanel();
        this.Show();
        WindowState = System.Windows.Forms.FormWindowState.Normal;
    }

    // Hides the app on taskbar
    private void OnHideMenuClick(object sender, System.EventArgs e)
    {
        // Hides the window, leaving only the tray icon, and optionally tells the user it is still
        // running.
        this.Hide();
        WindowState = System.Windows.Forms.FormWindowState.Minimized;

        if ((AreNotificationsEnabled() == true))
        {
            trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.tray_notification, System.Windows.Forms.ToolTipIcon.Info);
        }

    }

    // Closes the form
    private void OnCloseClick(object sender, System.EventArgs e)
    {
        // Shutdown order: the saved execution state is restored first, then a running hotspot is
        // stopped with errors ignored, and then the tray icon and navigation-sound setting are
        // released before exiting.
        base.OnClosed(e);

        // Restores the previous execution state
        NativeMethods.SetThreadExecutionState(previousExecutionState);

        // If the application ends, the hosted network stops, to do so it is necessary to check if it is initialized
        if (SharingService.IsRunning() == true)
        {
            try
            {
                SharingService.Stop();
            }
            catch (System.Exception)
            {

            }
        }
        //To be able to End the application is necessary to dispose the icone of the taskbar
        trayIcon.Dispose();
        RestoreNavigationSounds();
        System.Windows.Forms.Application.Exit();
    }

    // Minimizes the app
    private void OnMinimizeClick(object sender, System.EventArgs e)
    {
        // Minimizes the form to traybar
        if (mHotspot.Properties.Settings.Default.tray == true)
        {
            // With the tray option on, minimizing hides the window entirely, and it comes back
            // only through the tray icon or its menu; otherwise it just minimizes to the taskbar.
            this.Hide();
            WindowState = System.Windows.Forms.FormWindowState.Minimized;

            if ((AreNotificationsEnabled() == true))
            {
                trayIcon.ShowBalloonTip(300, "mHotspot", mHotspot.Properties.Resources.tray_notification, System.Windows.Forms.ToolTipIcon.Info);
            }

        }
        // Minimizes the form to taskbar
        else
        {
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }
    }

    #region Static constants, fields and properties
		
    /// <summary>
    /// Exact, case-sensitive equality with the expected description; used as the Single predicate
    /// in SelectHostedInterface.
    /// </summary>
    private bool IsHostedInterface(System.Net.NetworkInformation.NetworkInterface networkInterface)
    {
        return networkInterface.Description == virtualAdapterDescription;
    }
    private static bool IsNotNull(ClientState state)
    {
        return state != null;
    }
		#endregion
		
    #region Native methods

    /// <summary>
    /// Sets the thread execution state so that the computer stays awake.
    /// </summary>
    internal static class NativeMethods
    {
    	/// <summary>
    	/// Returns the previous execution state, or 0 when the call fails; Load stores the result
    	/// and OnCloseClick passes it back.
    	/// </summary>
    	[System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint SetThreadExecutionState(uint flags);
    }

		#endregion
}
