/*
 * Hosts a settings user control inside a dialog with OK, Cancel and Apply buttons, passing
 * validation, applying and change monitoring on to that content. Content reports edits through
 * OnChange, which sets a dirty flag, and OnUpdateUI derives the button states from that flag and
 * ValidInput. The constructor records each button's offset from the form's bottom-right corner and
 * the panel's margins, and OnInitUI replays them through RepositionControls. The button handlers
 * go through ApplyChanges and set DialogResult to close the dialog or keep it open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI.GUI
{
	public partial class BaseSettingsForm : BaseForm, ISettingsControl
	{
		BaseSettingsUserControl _content;

		/// <summary>
		/// Set by OnChange; cleared by a successful ApplyChanges and by OnInitUI.
		/// </summary>
		private bool _settings_changed;
		/// <summary>
		/// Set by the first successful ApplyChanges and not reset afterwards, so it tells whether
		/// settings were applied at any time during the form's life.
		/// </summary>
		private bool _settings_applied;

		/// <summary>
		/// Offsets from the form's outer right and bottom edges, so both components are negative;
		/// RepositionControls adds them back to the current Width and Height.
		/// </summary>
		private Point _buttonOK_rel_pos;
		private Point _buttonCancel_rel_pos;
		private Point _buttonApply_rel_pos;

		private Point _panel_rel_pos1;
		private Point _panel_rel_pos2;

		public BaseSettingsForm()
			: this( null )
		{

		}

		public BaseSettingsForm( BaseSettingsUserControl content )
		{
			InitializeComponent();
			CaptureDesiredSize();

			this.Content = content;

			// capture positions of components
			_buttonOK_rel_pos = new Point( this.buttonOK.Left - this.Width, this.buttonOK.Top - this.Height );
			// Example: with a form 400 wide, Cancel at Left 222 is stored as X = -178, and after
			// the form grows to 500 wide it is put at 322, the same distance from the right edge.
			_buttonCancel_rel_pos = new Point( this.buttonCancel.Left - this.Width, this.buttonCancel.Top - this.Height );
			_buttonApply_rel_pos = new Point( this.buttonApply.Left - this.Width, this.buttonApply.Top - this.Height );

			_panel_rel_pos1 = new Point( this.panel.Left, this.panel.Top );
			// Right and bottom margins; e.g. a panel ending at 380 in a 400-wide form gives a
			// right margin of 20.
			_panel_rel_pos2 = new Point( this.Width - this.panel.Right, this.Height - this.panel.Bottom );

			// connect buttons with form
			this.buttonOK.Click += this.OnButtonOK;
			this.buttonCancel.Click += this.OnButtonCancel;
			this.buttonApply.Click += this.OnButtonApply;

			// relevant properties
			_settings_changed = false;
			_settings_applied = false;
		}

		public BaseSettingsUserControl Content
		{
			get { return _content; }
			set
			{
				// detatch old content
				if( _content != null )
				{
					// Old content is only detached, not disposed; the caller keeps ownership of
					// it.
					this.panel.Controls.Remove( _content );
				}

				// attatch new content
				_content = value;
				if( _content == null ) { return; }
				this.panel.Controls.Add( _content );
				_content.Dock = System.Windows.Forms.DockStyle.Fill;
			}
		}

		protected bool SettingsChanged
		{
			get { return _settings_changed; }
			set { _settings_changed = value; }
		}

		public bool SettingsApplied
		{
			get { return _settings_applied; }
		}

		protected System.Windows.Forms.Button ButtonOK
		{
			get { return this.buttonOK; }
		}

		protected System.Windows.Forms.Button ButtonCancel
		{
			get { return this.buttonCancel; }
		}

		protected System.Windows.Forms.Button ButtonApply
		{
			get { return this.buttonApply; }
		}

		public bool ButtonApplyVisible
		{
			get { return this.buttonApply.Visible; }
			set
			{
				// Returning early when nothing changes keeps the shift from being applied twice.
				if( this.buttonApply.Visible == value ) { return; }
				// With the designer layout, Apply.Right 380 minus Cancel.Right 298 gives 82, so
				// hiding Apply moves OK and Cancel 82 pixels right into its slot, and showing it
				// moves them back left.
				int shiftWidth = this.buttonApply.Right - this.buttonCancel.Right;
				if( value ) { shiftWidth = -shiftWidth; }
				this.buttonOK.Left += shiftWidth;
				this.buttonCancel.Left += shiftWidth;
				this.buttonApply.Visible = value;
			}
		}

		#region ISettingsControl Members

		public virtual void OnChange()
		{
			this._settings_changed = true;
			this.UpdateUI();
		}

		public virtual bool ApplyChanges()
		{
			// Validation runs before anything is applied; if either check fails, both flags stay
			// as they were.
			if( ValidInput() == false ) { return false; }
			if( _content != null )
			{
				bool contentSuccess = this._content.ApplyChanges();
				if( contentSuccess == false ) { return false; }
			}
			
			this._settings_changed = false;
			this._settings_applied = true;
			this.UpdateUI();
			return true;
		}

		public virtual bool ValidInput()
		{
			if( _content != null )
			{
				bool contentSuccess = this._content.ValidInput();
				if( contentSuccess == false ) { return false; }
			}

			return true;
		}

		protected override void OnInitUI( object sender, EventArgs e )
		{
			// Runs first so the layout matches the current size before the flag is cleared and the
			// content fills in its values.
			RepositionControls();
			_settings_changed = false;
			this.UpdateUI();
			if( _content != null )
			{
				_content.InitUI();
			}
		}

		protected override void OnUpdateUI( object sender, EventArgs e )
		{
			// enable/disable visuals
			this.buttonOK.Enabled = true;
			// OK needs only valid input, while Apply also needs a pending change; valid input with
			// no edits gives OK enabled and Apply disabled.
			this.buttonApply.Enabled = _settings_changed;

			this.buttonOK.Enabled &= ValidInput();
			this.buttonApply.Enabled &= ValidInput();
		}

		public virtual bool ClickApplyButton()
		{
			OnButtonApply( this.buttonApply, new EventArgs() );
			// The flag is cumulative, so true can come from an earlier apply rather than this
			// click.
			return _settings_applied;
		}

		public virtual bool ClickOkButton()
		{
			OnButtonOK( this.buttonOK, new EventArgs() );
			return _settings_applied;
		}

		public virtual bool ClickCancelButton()
		{
			OnButtonCancel( this.buttonCancel, new EventArgs() );
			// Returns true even when the handler kept the form open.
			return true;
		}
		#endregion

		#region Handling callbacks from buttons
		protected virtual void OnButtonCancel( object sender, EventArgs e )
		{
			// An enabled Apply button means the pending changes are valid. Choosing Cancel keeps
			// the form open with DialogResult None, Yes applies the changes and closes with OK,
			// and No closes with Cancel.
			if( this.buttonApply.Enabled ) // There are unsaved changes
			{
				// ask if changes shall be saved
				DialogResult save_changes = MessageBox.Show( this, "Es wurden Änderungen vorgenommen, die noch nicht gespeichert wurden.\n" +
					"Bei Abbruch werden die vorgenommenen Änderungen nicht gespeichert.\n\nSollen die Änderungen jetzt gespeichert werden?",
					"Änderungen speichern?", MessageBoxButtons.YesNoCancel );
				if( save_changes == DialogResult.Cancel )
				{
					this.DialogResult = DialogResult.None;
					return;
				}
				else if( save_changes == DialogResult.Yes )
				{
					ApplyChanges();
					// don't wait for change event but update components immediately
					this.DialogResult = DialogResult.OK;
					return;
				}
				else
				{
					this.DialogResult = DialogResult.Cancel;
				}
			}
			else if( _settings_changed )
			{
				// Reached when changes are pending but Apply is disabled, as with invalid input,
				// so only discarding is offered; No keeps the form open.
				DialogResult discard_changes = MessageBox.Show( this, "Es wurden Änderungen vorgenommen, die noch nicht gespeichert wurden.\n" +
					"Bei Abbruch werden die vorgenommenen Änderungen nicht gespeichert.\n\nSollen die Änderungen verworfen werden?",
					"Änderungen verwerfen?", MessageBoxButtons.YesNo );
				if( discard_changes == DialogResult.No )
				{
					this.DialogResult = DialogResult.None;
					return;
				}
				else
				{
					this.DialogResult = DialogResult.Cancel;
				}
			}

			this.DialogResult = DialogResult.Cancel;
		}

		protected virtual void OnButtonOK( object sender, EventArgs e )
		{
			this.DialogResult = DialogResult.OK;
			// The form closes with OK whatever ApplyChanges returns.
			if( _settings_changed ) // There are unsaved changes
			{
				ApplyChanges();
				// don't wait for change event but update components immediately
			}
			this.DialogResult = DialogResult.OK;
		}

		protected virtual void OnButtonApply( object sender, EventArgs e )
		{
			ApplyChanges();
			// don't wait for change event but update components immediately
			this.UpdateUI();
		}
		#endregion

		#region Identifying monitored controls for change detection
		/// <summary>
		/// monitored controls will be:
		///		- checkBox
		///		- comboBox
		///		- listBox
		///		- menuStrip
		///		- numericUpDown
		///		- textBox
		/// </summary>
		public virtual void IdentifyMonitoredControls()
		{
			if( _content == null ) { return; }

			_content.IdentifyMonitoredControls();
		}

		/// <summary>
		/// monitored controls will be:
		///		- checkBox
		///		- comboBox
		///		- listBox
		///		- menuStrip			& submenus
		///		- numericUpDown
		///		- textBox
		/// </summary>
		/// <param name="monitored_types">Assigned types should be a subset of Control.</param>
		public virtual void IdentifyMonitoredControls( List<Type> monitored_types )
		{
            if( _content == null ) { return; }

			_content.IdentifyMonitoredControls( monitored_types );
        }

		public virtual void IgnoreMonitoring( Control control )
		{
			if( _content == null ) { return; }
			_content.IgnoreMonitoring( control );
		}
		#endregion
		#region Static/Geometric methods
		protected void RepositionControls()
		{
			// Depends on the offsets captured in the constructor, so it gives the intended layout
			// only after construction.
			int newLeft, newTop;
			
			// buttons
			this.buttonOK.Left = this.Width + _buttonOK_rel_pos.X;
			this.buttonOK.Top = this.Height + _buttonOK_rel_pos.Y;

			this.buttonCancel.Left = this.Width + _buttonCancel_rel_pos.X;
			this.buttonCancel.Top = this.Height + _buttonCancel_rel_pos.Y;

			this.buttonApply.Left = this.Width + _buttonApply_rel_pos.X;
			this.buttonApply.Top = this.Height + _buttonApply_rel_pos.Y;

			// panel
			newLeft = _panel_rel_pos1.X;
			newTop = _panel_rel_pos1.Y;
			// Example: margins of 12 on the left and 20 on the right in a 500-wide form give a
			// panel width of 500 - 20 - 12 = 468.
			int width = (this.Width - _panel_rel_pos2.X) - newLeft;
			int height = (this.Height - _panel_rel_pos2.Y) - newTop;

			this.panel.Location = new Point( newLeft, newTop );
			this.panel.Size = new Size( width, height );
		}
		#endregion
		#region Work Arounds & Overrides

        protected override void OnShown( EventArgs e )
        {
			// In the designer, both the base OnShown and the refresh are skipped.
			if( this.DesignMode ) { return; }

            // call the base class' OnShown method
            base.OnShown( e );
            
			this.UpdateUI();
		}
		#endregion

	}
}
