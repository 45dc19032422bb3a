/*
 * A borderless, always-on-top settings window that shows boolean user settings as check boxes and
 * writes each change straight back to the application's settings store, saving every time.
 * GetInstance hands out one shared form and builds a new one once the old one is disposed. The
 * Load handler copies stored values into the boxes. Setting Checked raises CheckedChanged only
 * when the value actually changes, so a box loaded as checked re-runs its handler, which saves the
 * same value again. WndProc lets the bare form area act as a drag handle. Program starts the
 * message loop with MainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

public sealed class SettingsForm : Form
{
  /// <summary>
  /// Win32 message and hit-test codes that WndProc uses to treat clicks on the client area as
  /// clicks on a title bar.
  /// </summary>
  internal const int WM_NCHITTEST = 0x84;
  internal const int HTCLIENT = 1;
  internal const int HTCAPTION = 2;

  private PictureBox closeButton;
  private Label titleLabel;
  private Panel outerPanel;
  private Panel innerPanel;
  private CheckBox autoStartCheckBox;
  private CheckBox startupCheckBox;
  private CheckBox trayCheckBox;
  private Button resetButton;
  private CheckBox alwaysOnTopCheckBox;
  private CheckBox notificationsCheckBox;
  private CheckBox autoRefreshClientsCheckBox;
  private CheckBox autoCheckUpdatesCheckBox;
  private static SettingsForm instance;

  [DllImport("user32.dll")]
  public static extern bool SetForegroundWindow(IntPtr hWnd);

  private System.ComponentModel.IContainer components = null;

  public SettingsForm()
  {
    this.InitializeComponent();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
    this.closeButton = new PictureBox();
    this.titleLabel = new Label();
    this.outerPanel = new Panel();
    this.innerPanel = new Panel();
    this.autoRefreshClientsCheckBox = new CheckBox();
    this.notificationsCheckBox = new CheckBox();
    this.alwaysOnTopCheckBox = new CheckBox();
    this.resetButton = new Button();
    this.trayCheckBox = new CheckBox();
    this.autoStartCheckBox = new CheckBox();
    this.startupCheckBox = new CheckBox();
    this.autoCheckUpdatesCheckBox = new CheckBox();
    ((System.ComponentModel.ISupportInitialize)this.closeButton).BeginInit();
    this.outerPanel.SuspendLayout();
    this.innerPanel.SuspendLayout();
    this.SuspendLayout();

    this.closeButton.Image = ImageResources.GetCloseImage();
    this.closeButton.Location = new Point(262, 4);
    this.closeButton.Name = StringResolver.ResolveString(-527925301);
    this.closeButton.Size = new Size(16, 16);
    this.closeButton.SizeMode = PictureBoxSizeMode.AutoSize;
    this.closeButton.TabIndex = 8;
    this.closeButton.TabStop = false;
    this.closeButton.Click += new EventHandler(this.CloseButton_Click);

    this.titleLabel.AutoSize = true;
    this.titleLabel.Font = new Font(StringResolver.ResolveString(-527925734), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.titleLabel.ForeColor = SystemColors.ControlLightLight;
    this.titleLabel.Location = new Point(100, 1);
    this.titleLabel.Name = StringResolver.ResolveString(-527925275);
    this.titleLabel.Size = new Size(68, 20);
    this.titleLabel.TabIndex = 11;
    this.titleLabel.Text = StringResolver.ResolveString(-527930683);

    this.outerPanel.BackColor = SystemColors.ControlLightLight;
    this.outerPanel.BorderStyle = BorderStyle.FixedSingle;
    this.outerPanel.Controls.Add(this.innerPanel);
    this.outerPanel.Location = new Point(0, 24);
    this.outerPanel.Name = StringResolver.ResolveString(-527925755);
    this.outerPanel.Size = new Size(284, 220);
    this.outerPanel.TabIndex = 12;

    this.innerPanel.BorderStyle = BorderStyle.FixedSingle;
    this.innerPanel.Controls.Add(this.autoCheckUpdatesCheckBox);
    this.innerPanel.Controls.Add(this.autoRefreshClientsCheckBox);
    this.innerPanel.Controls.Add(this.notificationsCheckBox);
    this.innerPanel.Controls.Add(this.alwaysOnTopCheckBox);
    this.innerPanel.Controls.Add(this.resetButton);
    this.innerPanel.Controls.Add(this.trayCheckBox);
    this.innerPanel.Controls.Add(this.autoStartCheckBox);
    this.innerPanel.Controls.Add(this.startupCheckBox);
    this.innerPanel.Location = new Point(5, 5);
    this.innerPanel.MinimumSize = new Size(272, 151);
    this.innerPanel.Name = StringResolver.ResolveString(-527930387);
    this.innerPanel.Size = new Size(272, 210);
    this.innerPanel.TabIndex = 31;

    this.autoRefreshClientsCheckBox.AutoSize = true;
    this.autoRefreshClientsCheckBox.Location = new Point(22, 124);
    this.autoRefreshClientsCheckBox.Name = StringResolver.ResolveString(-527934768);
    this.autoRefreshClientsCheckBox.Size = new Size(122, 17);
    this.autoRefreshClientsCheckBox.TabIndex = 34;
    this.autoRefreshClientsCheckBox.Text = StringResolver.ResolveString(-527934752);
    this.autoRefreshClientsCheckBox.UseVisualStyleBackColor = true;
    this.autoRefreshClientsCheckBox.CheckedChanged += new EventHandler(this.AutoRefreshClientsCheckBox_CheckedChanged);

    this.notificationsCheckBox.AutoSize = true;
    this.notificationsCheckBox.Location = new Point(22, 101);
    this.notificationsCheckBox.Name = StringResolver.ResolveString(-527934843);
    this.notificationsCheckBox.Size = new Size(148, 17);
    this.notificationsCheckBox.TabIndex = 33;
    this.notificationsCheckBox.Text = StringResolver.ResolveString(-527934827);
    this.notificationsCheckBox.UseVisualStyleBackColor = true;
    this.notificationsCheckBox.CheckedChanged += new EventHandler(this.NotificationsCheckBox_CheckedChanged);

    this.alwaysOnTopCheckBox.AutoSize = true;
    this.alwaysOnTopCheckBox.Location = new Point(22, 78);
    this.alwaysOnTopCheckBox.Name = StringResolver.ResolveString(-527934806);
    this.alwaysOnTopCheckBox.Size = new Size(212, 17);
    this.alwaysOnTopCheckBox.TabIndex = 32;
    this.alwaysOnTopCheckBox.Text = StringResolver.ResolveString(-527934790);
    this.alwaysOnTopCheckBox.UseVisualStyleBackColor = true;
    this.alwaysOnTopCheckBox.CheckedChanged += new EventHandler(this.AlwaysOnTopCheckBox_CheckedChanged);

    this.resetButton.BackColor = Color.DodgerBlue;
    this.resetButton.Font = new Font(StringResolver.ResolveString(-527925734), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.resetButton.ForeColor = Color.White;
    this.resetButton.Location = new Point(58, 179);
    this.resetButton.Name = StringResolver.ResolveString(-527926990);
    this.resetButton.Size = new Size(139, 26);
    this.resetButton.TabIndex = 31;
    this.resetButton.Text = StringResolver.ResolveString(-527934615);
    this.resetButton.UseVisualStyleBackColor = false;
    this.resetButton.Click += new EventHandler(this.ResetButton_Click);

    this.trayCheckBox.AutoSize = true;
    this.trayCheckBox.Location = new Point(22, 55);
    this.trayCheckBox.Name = StringResolver.ResolveString(-527934719);
    this.trayCheckBox.Size = new Size(175, 17);
    this.trayCheckBox.TabIndex = 29;
    this.trayCheckBox.Text = StringResolver.ResolveString(-527934703);
    this.trayCheckBox.UseVisualStyleBackColor = true;
    this.trayCheckBox.CheckedChanged += new EventHandler(this.TrayCheckBox_CheckedChanged);

    this.autoStartCheckBox.AutoSize = true;
    this.autoStartCheckBox.Location = new Point(22, 32);
    this.autoStartCheckBox.Name = StringResolver.ResolveString(-527934660);
    this.autoStartCheckBox.Size = new Size(116, 17);
    this.autoStartCheckBox.TabIndex = 27;
    this.autoStartCheckBox.Text = StringResolver.ResolveString(-527934516);
    this.autoStartCheckBox.UseVisualStyleBackColor = true;
    this.autoStartCheckBox.CheckedChanged += new EventHandler(this.AutoStartCheckBox_CheckedChanged);

    this.startupCheckBox.AutoSize = true;
    this.startupCheckBox.Location = new Point(22, 9);
    this.startupCheckBox.Name = StringResolver.ResolveString(-527934490);
    this.startupCheckBox.Size = new Size(142, 17);
    this.startupCheckBox.TabIndex = 25;
    this.startupCheckBox.Text = StringResolver.ResolveString(-527934474);
    this.startupCheckBox.UseVisualStyleBackColor = true;
    this.startupCheckBox.CheckedChanged += new EventHandler(this.StartupCheckBox_CheckedChanged);

    this.autoCheckUpdatesCheckBox.AutoSize = true;
    this.autoCheckUpdatesCheckBox.Location = new Point(22, 147);
    this.autoCheckUpdatesCheckBox.Name = StringResolver.ResolveString(-527934571);
    this.autoCheckUpdatesCheckBox.Size = new Size(180, 17);
    this.autoCheckUpdatesCheckBox.TabIndex = 35;
    this.autoCheckUpdatesCheckBox.Text = StringResolver.ResolveString(-527934555);
    this.autoCheckUpdatesCheckBox.UseVisualStyleBackColor = true;
    this.autoCheckUpdatesCheckBox.CheckedChanged += new EventHandler(this.AutoCheckUpdatesCheckBox_CheckedChanged);

    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.DodgerBlue;
    this.ClientSize = new Size(284, 268);
    this.Controls.Add(this.titleLabel);
    this.Controls.Add(this.outerPanel);
    this.Controls.Add(this.closeButton);
    this.FormBorderStyle = FormBorderStyle.None;
    this.Icon = (Icon)resources.GetObject(StringResolver.ResolveString(-527927210));
    this.MaximumSize = new Size(284, 268);
    this.Name = StringResolver.ResolveString(-527935421);
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = StringResolver.ResolveString(-527929402);
    this.TopMost = true;
    this.Load += new EventHandler(this.SettingsForm_Load);
    ((System.ComponentModel.ISupportInitialize)this.closeButton).EndInit();
    this.outerPanel.ResumeLayout(false);
    this.innerPanel.ResumeLayout(false);
    this.innerPanel.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  /// <summary>
  /// Creates the shared form lazily, and makes a fresh one after the old one is disposed, since a
  /// disposed form cannot be shown again.
  /// </summary>
  public static SettingsForm GetInstance()
  {
    if (instance == null || instance.IsDisposed)
    {
      instance = new SettingsForm();
    }
    return instance;
  }

  protected override void WndProc(ref Message m)
  {
    // Base processing runs first so the default hit-test result is known. Only a hit on the bare
    // client area is rewritten to HTCAPTION, so dragging there moves the borderless form. Child
    // controls have their own windows and still receive their clicks.
    base.WndProc(ref m);
    if (m.Msg == WM_NCHITTEST && m.Result.ToInt32() == HTCLIENT)
    {
      m.Result = (IntPtr)HTCAPTION;
    }
  }

  /// <summary>
  /// Each box whose value changes here fires its own handler, which stores and saves it. Only
  /// startupform is written directly. A box already at its default fires nothing.
  /// </summary>
  private void ResetButton_Click(object sender, EventArgs e)
  {
    startupCheckBox.Checked = false;
    trayCheckBox.Checked = false;
    autoStartCheckBox.Checked = false;
    alwaysOnTopCheckBox.Checked = true;
    notificationsCheckBox.Checked = true;
    autoRefreshClientsCheckBox.Checked = false;
    autoCheckUpdatesCheckBox.Checked = true;
    mHotspot.Properties.Settings.Default.startupform = true;
    mHotspot.Properties.Settings.Default.Save();
  }

  private void StartupCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    UpdateStartupRegistry();
  }

  private void UpdateStartupRegistry()
  {
    // Adds or removes one named value under the current user's hive holding the executable path.
    // The same choice is mirrored in the startup setting.
    using (Microsoft.Win32.RegistryKey runKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResolver.ResolveString(-527935396), true))
    {
      if (startupCheckBox.Checked)
      {
        runKey.SetValue(StringResolver.ResolveString(-527935480), Application.ExecutablePath.ToString());
        mHotspot.Properties.Settings.Default.startup = true;
        mHotspot.Properties.Settings.Default.Save();
      }
      else
      {
        // Passing false means a missing value is not an error, so unchecking when nothing was
        // written does not throw.
        runKey.DeleteValue(StringResolver.ResolveString(-527935480), false);
        mHotspot.Properties.Settings.Default.startup = false;
        mHotspot.Properties.Settings.Default.Save();
      }
    }
  }

  private void AutoStartCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    mHotspot.Properties.Settings.Default.auto = autoStartCheckBox.Checked;
    mHotspot.Properties.Settings.Default.Save();
  }

  private void TrayCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    mHotspot.Properties.Settings.Default.tray = trayCheckBox.Checked;
    mHotspot.Properties.Settings.Default.Save();
  }

  /// <summary>
  /// Runs before the form is first shown.
  /// </summary>
  private void SettingsForm_Load(object sender, EventArgs e)
  {
    var settings = mHotspot.Properties.Settings.Default;
    startupCheckBox.Checked = settings.startup;
    autoStartCheckBox.Checked = settings.auto;
    trayCheckBox.Checked = settings.tray;
    alwaysOnTopCheckBox.Checked = settings.alwaystop;
    notificationsCheckBox.Checked = settings.show_notifications;
    autoRefreshClientsCheckBox.Checked = settings.auto_refresh_clients;
    autoCheckUpdatesCheckBox.Checked = settings.auto_check_updates;
  }

  private void CloseButton_Click(object sender, EventArgs e)
  {
    Close();
  }

  private void AlwaysOnTopCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    mHotspot.Properties.Settings.Default.alwaystop = alwaysOnTopCheckBox.Checked;
    mHotspot.Properties.Settings.Default.Save();
  }

  private void NotificationsCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    mHotspot.Properties.Settings.Default.show_notifications = notificationsCheckBox.Checked;
    mHotspot.Properties.Settings.Default.Save();
  }

  private void AutoRefreshClientsCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    var settings = mHotspot.Properties.Settings.Default;
    // Turning the option on shows the message box only if the flag is set, then clears the flag.
    // Turning it off sets the flag again, so switching off and back on shows the message again.
    if (autoRefreshClientsCheckBox.Checked)
    {
      settings.auto_refresh_clients = true;
      if (settings.flag_for_auto_refresh_clients_msg_box)
      {
        MessageBox.Show(StringResolver.ResolveString(-527935451));
      }
      settings.flag_for_auto_refresh_clients_msg_box = false;
    }
    else
    {
      settings.auto_refresh_clients = false;
      settings.flag_for_auto_refresh_clients_msg_box = true;
    }
    // One Save covers both fields changed above.
    settings.Save();
  }

  private void AutoCheckUpdatesCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    mHotspot.Properties.Settings.Default.auto_check_updates = autoCheckUpdatesCheckBox.Checked;
    mHotspot.Properties.Settings.Default.Save();
  }

  internal static class NativeMethods
  {
    [DllImport("kernel32.dll")]
    public static extern uint SetThreadExecutionState(uint esFlags);
  }
}

internal static class Program
{
  /// <summary>
  /// Created when Program is first used. Passing true asks for the named mutex to be owned by the
  /// calling thread.
  /// </summary>
  private static System.Threading.Mutex mutex = new System.Threading.Mutex(true, StringResolver.ResolveString(-527933685));

  [STAThread]
  private static void Main()
  {
    Application.EnableVisualStyles();
    // This must run before any window is created, because Windows Forms rejects the call
    // afterward.
    Application.SetCompatibleTextRenderingDefault(false);
    Application.Run(new MainForm());
  }
}
