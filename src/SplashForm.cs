/*
 * Shows a welcome window on the InfoForm frame, with a box that turns the startupform setting off
 * for later starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class SplashForm : InfoForm
{
  private CheckBox dontShowCheckBox;

  /// <summary>
  /// The base reserves 24 pixels under the 34-high text, which ends at y 44, so the box at y 52
  /// sits in that space.
  /// </summary>
  public SplashForm()
    : base("Welcome", "Welcome! Type a network name and a password, then click Create Hotspot.", 34, 24)
  {
    this.dontShowCheckBox = new CheckBox();
    this.dontShowCheckBox.AutoSize = true;
    this.dontShowCheckBox.Location = new Point(10, 52);
    this.dontShowCheckBox.Name = "dontShowCheckBox";
    this.dontShowCheckBox.TabIndex = 1;
    this.dontShowCheckBox.Text = "Don't show this again";
    this.dontShowCheckBox.UseVisualStyleBackColor = true;
    this.dontShowCheckBox.CheckedChanged += new EventHandler(this.DontShowCheckBox_CheckedChanged);
    this.contentPanel.Controls.Add(this.dontShowCheckBox);
  }

  /// <summary>
  /// Saved on each change, so unticking before closing leaves the splash on for the next start.
  /// </summary>
  private void DontShowCheckBox_CheckedChanged(object sender, EventArgs e)
  {
    // Inverted: a ticked box stores false.
    mHotspot.Properties.Settings.Default.startupform = !dontShowCheckBox.Checked;
    mHotspot.Properties.Settings.Default.Save();
  }
}
