/*
 * Edits the description text of the term currently selected in the term editor. OnInitUI loads the
 * stored description into a multiline text box. Each text change compares the box with the stored
 * value to set a dirty flag, and OnUpdateUI uses that flag to enable the save command. Saving
 * writes the text back to the term and flushes it. Change notifications reload the box only when
 * they concern the selected term.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Configuration.TermEditor.Base;
using RemoteObjects.ObjectTree.Configuration;
using Configuration.TermEditor;
using Configuration;
using Session;
using Session.AppData;
using BaseUI.Menu;
using BaseUI.GUI;
using RemoteObjects.ObjectTree;

namespace Configuration.TermEditor.Templates
{
  //
  // Inhalte
  //

  public class ContentTermDescription : ContentBase
	{
    /// <summary>
    /// True only while the text box differs from the selected term's stored description. OnInitUI
    /// clears it, and it decides whether the save command is enabled.
    /// </summary>
    private bool _dirty;

    //
    // Inhalte: Constructors
    //

    private ContentTermDescription()
      : base(null, null)
    {
      // Builds the controls only: no commands, toolbar, context menu or handlers are wired, so an
      // instance made this way cannot save.
      InitializeComponent();
    }

    public ContentTermDescription(TermEditorForm parent, Workspace workspace)
      : base(parent, workspace)
    {
      InitializeComponent();
      // Must run after InitializeComponent because it uses textBoxDescription and
      // tiSaveDescription.
      OnConstruct();
    }

    //
    // Inhalte: React on Creation
    //

    private void OnConstruct()
    {
      // The command must exist before InitToolbar and the context menu look it up by the key
      // "save_description".
      InitCommands();
      InitToolbar();
      InitContextMenu();

      InitUI();

      // Subscribed last, so only changes made after construction reach the dirty comparison.
      textBoxDescription.TextChanged += new EventHandler(textBoxDescription_TextChanged);
    }

    private void InitCommands()
    {
      CommandContainer.Add(new Command("save_description", new CommandHandler(cmdSaveDescription), "Beschreibung speichern"));
    }

    private void InitToolbar()
    {
      CommandContainer["save_description"].Register(tiSaveDescription);
    }

    private void InitContextMenu()
    {
      // The menu attaches itself to the text box in its constructor, so the instance needs no
      // field.
      new MyContextMenu(this, textBoxDescription);
    }

    //
    // Inhalte: React on UI change
    //

    protected override void OnInitUI(object sender, EventArgs e)
    {
      // With no selected term the box is emptied. Resetting _dirty afterwards leaves the box
      // marked clean whatever the assignment triggered.
      textBoxDescription.Text = (SelectedTerm != null ? SelectedTerm.Description : "");

      _dirty = false;

      base.OnInitUI(sender, e);
    }

    protected override void OnUpdateUI(object sender, EventArgs e)
    {
      CommandContainer["save_description"].Enabled = _dirty;

      // Without a selected term, typing is blocked, so no text can be entered that has no term to
      // belong to.
      textBoxDescription.Enabled = (SelectedTerm != null);

      base.OnUpdateUI(sender, e);
    }

    //
    // Inhalte: Events auf Object-Changes
    //

    public override void NotifyOnChange(IObjectOfInterest ooi)
    {
      ITerm term = ooi as ITerm;

      // Only a change of the selected term reloads the text; changes of other terms leave unsaved
      // edits alone.
      if (term != null && term.Equals(SelectedTerm))
        InitUI();
    }

    //
    // Inhalte: Commands
    //

    private void cmdSaveDescription()
    {
      // Depends on the command being enabled only while _dirty is true, which needs a selected
      // term.
      SelectedTerm.Description = textBoxDescription.Text;
      SelectedTerm.Flush();
    }

    //
    // Inhalte: Events on UI
    //

    private void textBoxDescription_TextChanged(object sender, EventArgs e)
    {
      // Example: with a stored description "abc", typing "abcd" sets the flag and deleting back to
      // "abc" clears it again. With no selected term the flag is always false. UpdateUI then
      // refreshes the save command's state.
      _dirty = ((SelectedTerm != null) ? !textBoxDescription.Text.Equals(SelectedTerm.Description) : false);

      UpdateUI();
    }

    //
    // Inhalte: Designer
    //

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBoxDescription;
    private System.Windows.Forms.TextBox textBoxDescription;
    private System.Windows.Forms.ToolStrip toolStripDescription;
    private System.Windows.Forms.ToolStripButton tiSaveDescription;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a toolbar holding only the save button above a multiline text box that fills the
    /// group box.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentTermDescription));
      this.groupBoxDescription = new System.Windows.Forms.GroupBox();
      this.textBoxDescription = new System.Windows.Forms.TextBox();
      this.toolStripDescription = new System.Windows.Forms.ToolStrip();
      this.tiSaveDescription = new System.Windows.Forms.ToolStripButton();
      this.groupBoxDescription.SuspendLayout();
      this.toolStripDescription.SuspendLayout();
      this.SuspendLayout();
      // groupBoxDescription
      this.groupBoxDescription.Controls.Add(this.textBoxDescription);
      this.groupBoxDescription.Controls.Add(this.toolStripDescription);
      this.groupBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxDescription.Location = new System.Drawing.Point(0, 0);
      this.groupBoxDescription.Name = "groupBoxDescription";
      this.groupBoxDescription.Size = new System.Drawing.Size(256, 256);
      this.groupBoxDescription.TabIndex = 0;
      this.groupBoxDescription.TabStop = false;
      this.groupBoxDescription.Text = "Beschreibung";
      // textBoxDescription
      this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxDescription.Location = new System.Drawing.Point(3, 41);
      this.textBoxDescription.Multiline = true;
      this.textBoxDescription.Name = "textBoxDescription";
      this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textBoxDescription.Size = new System.Drawing.Size(250, 212);
      this.textBoxDescription.TabIndex = 1;
      // toolStripDescription
      this.toolStripDescription.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripDescription.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tiSaveDescription});
      this.toolStripDescription.Location = new System.Drawing.Point(3, 16);
      this.toolStripDescription.Name = "toolStripDescription";
      this.toolStripDescription.Size = new System.Drawing.Size(250, 25);
      this.toolStripDescription.TabIndex = 0;
      this.toolStripDescription.Text = "toolStripDescription";
      // tiSaveDescription
      this.tiSaveDescription.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tiSaveDescription.Image = ((System.Drawing.Image)(resources.GetObject("tiSaveDescription.Image")));
      this.tiSaveDescription.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tiSaveDescription.Name = "tiSaveDescription";
      this.tiSaveDescription.Size = new System.Drawing.Size(23, 22);
      this.tiSaveDescription.Text = "Beschreibung übernehmen und speichern";
      // ContentTermDescription
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.groupBoxDescription);
      this.Name = "ContentTermDescription";
      this.groupBoxDescription.ResumeLayout(false);
      this.groupBoxDescription.PerformLayout();
      this.toolStripDescription.ResumeLayout(false);
      this.toolStripDescription.PerformLayout();
      this.ResumeLayout(false);
    }

    //
    // Innere Klassen
    //

    class MyContextMenu : Session.PlugIns.PlugInFriendlyContextMenu
    {
      private ContentTermDescription _content;
      private System.Windows.Forms.TextBox _text_box;

      public MyContextMenu(ContentTermDescription owner, System.Windows.Forms.TextBox target)
        : base(owner)
      {
        _content = owner;
        _text_box = target;

        // Assigning itself as the target's ContextMenu is what makes the menu appear on the text
        // box.
        target.ContextMenu = this;
      }

      public override void RearrangeMenuItems()
      {
        // The menu is rebuilt on each call and always holds just the save command.
        this.MenuItems.Clear();

        this.AddCommandItem(_content.CommandContainer["save_description"]);
      }
    }
	}
}
