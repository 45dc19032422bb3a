/*
 * Builds the small windows' shared frame in code; subclasses pass title, text and heights, then
 * add their own controls to contentPanel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The frame of the small windows, in SettingsForm's style: a borderless blue form with a title,
/// a close button and a white panel holding a text, with room below the text for extraHeight.
/// </summary>
public abstract class InfoForm : Form
{
  private PictureBox closeButton;
  private Label titleLabel;
  protected Panel contentPanel;
  private Label infoLabel;

  protected InfoForm(string title, string text, int textHeight, int extraHeight = 0)
  {
    this.InitializeComponent(title, text, textHeight, extraHeight);
  }

  /// <summary>
  /// Panel height is textHeight+extraHeight+22 and the window is 24 taller for the title strip, so
  /// 34 and 24 give 80 and 104.
  /// </summary>
  private void InitializeComponent(string title, string text, int textHeight, int extraHeight)
  {
    this.closeButton = new PictureBox();
    this.titleLabel = new Label();
    this.contentPanel = new Panel();
    this.infoLabel = new Label();
    ((System.ComponentModel.ISupportInitialize)this.closeButton).BeginInit();
    this.contentPanel.SuspendLayout();
    this.SuspendLayout();

    this.closeButton.Image = ImageResources.GetCloseImage();
    this.closeButton.Location = new Point(262, 4);
    this.closeButton.Name = "closeButton";
    this.closeButton.Size = new Size(16, 16);
    this.closeButton.SizeMode = PictureBoxSizeMode.AutoSize;
    this.closeButton.TabIndex = 0;
    this.closeButton.TabStop = false;
    this.closeButton.Click += new EventHandler(this.CloseButton_Click);

    this.titleLabel.AutoSize = true;
    this.titleLabel.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.titleLabel.ForeColor = SystemColors.ControlLightLight;
    this.titleLabel.Location = new Point(8, 1);
    this.titleLabel.Name = "titleLabel";
    this.titleLabel.TabIndex = 1;
    this.titleLabel.Text = title;

    this.contentPanel.BackColor = SystemColors.ControlLightLight;
    this.contentPanel.BorderStyle = BorderStyle.FixedSingle;
    this.contentPanel.Controls.Add(this.infoLabel);
    this.contentPanel.Location = new Point(0, 24);
    this.contentPanel.Name = "contentPanel";
    this.contentPanel.Size = new Size(284, textHeight + extraHeight + 22);
    this.contentPanel.TabIndex = 2;

    this.infoLabel.Location = new Point(10, 10);
    this.infoLabel.Name = "infoLabel";
    this.infoLabel.Size = new Size(262, textHeight);
    this.infoLabel.TabIndex = 0;
    this.infoLabel.Text = text;

    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.DodgerBlue;
    this.ClientSize = new Size(284, textHeight + extraHeight + 46);
    this.Controls.Add(this.titleLabel);
    this.Controls.Add(this.contentPanel);
    this.Controls.Add(this.closeButton);
    this.FormBorderStyle = FormBorderStyle.None;
    this.Name = GetType().Name;
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = title;
    this.TopMost = true;
    ((System.ComponentModel.ISupportInitialize)this.closeButton).EndInit();
    this.contentPanel.ResumeLayout(false);
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  private void CloseButton_Click(object sender, EventArgs e)
  {
    Close();
  }
}
