/*
 * Keeps commands keyed by Label and runs them on key presses from attached controls. The one
 * handler made in the constructor is the one added and removed, and Execute runs every command
 * whose HotKey equals the pressed key combination.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace BaseUI.Menu
{
	public class CommandContainer
	{
		Dictionary<String, Command> _commands;
		KeyEventHandler _key_event_handler;

		public CommandContainer()
		{
			_commands = new Dictionary<string, Command>();
			_key_event_handler = new KeyEventHandler( Execute );
		}

		/// <summary>
		/// Returns null rather than throwing for an unknown label.
		/// </summary>
		public Command this [String label]
		{
			get
			{
				Command command = null;
				if( _commands.TryGetValue( label, out command ) )
				{
					return command;
				}
				return null;
			}
		}

		public IEnumerator<Command> GetCommands()
		{
			return _commands.Values.GetEnumerator();
		}

		/// <summary>
		/// Builds a snapshot list.
		/// </summary>
		public IEnumerator<Command> GetCommands( String category )
		{
			List<Command> ret_val = new List<Command>();
			foreach( Command command in _commands.Values )
			{
				if( command.Category.Equals( category ) )
				{
					ret_val.Add( command );
				}
			}
			return ret_val.GetEnumerator();
		}

		public bool Contains( String label )
		{
			return _commands.ContainsKey( label );
		}

		public bool Contains( Command command )
		{
			return _commands.ContainsValue( command );
		}

		public void Add( Command command )
		{
			// Dictionary.Add throws on a duplicate label, so labels must be unique.
			_commands.Add( command.Label, command );
		}

		public void Remove( String label )
		{
			_commands.Remove( label );
		}

		public void SetEnabled( bool enabled )
		{
			foreach( Command command in _commands.Values )
			{
				command.Enabled = enabled;
			}
		}

		public void SetVisible( bool visible )
		{
			foreach( Command command in _commands.Values )
			{
				command.Visible = visible;
			}
		}

		public void AttachHotKeys( Control control )
		{
			// Attaching to a control twice subscribes twice, and each hot key then runs twice.
			control.KeyDown += _key_event_handler;
		}

		public void DettachHotKeys( Control control )
		{
			control.KeyDown -= _key_event_handler;
		}

		void Execute( object sender, KeyEventArgs e )
		{
			foreach( Command command in _commands.Values )
			{
				// KeyData includes modifiers, so Ctrl+S does not match a command bound to S alone;
				// every matching command runs.
				if( command.HotKey == e.KeyData )
				{
					command.Execute();
				}
			}
		}
	}
}
