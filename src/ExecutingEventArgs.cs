/*
 * Carries a command that is about to run to its handlers. The name and optional arguments are
 * fixed at construction, and a writable Cancel flag starts false so that a handler can ask the
 * raiser to stop the operation.
 */
#region Using Directives

using System;


#endregion

namespace Telerik
{
	/// <summary>
	/// Provides event data for "Executing" events.
	/// </summary>
	public class ExecutingEventArgs : EventArgs
	{
		#region Fields

		private bool cancel = false;
		private string commandName;
		private object commandArgs;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutingEventArgs"/> class with empty command name.
		/// </summary>
		public ExecutingEventArgs()
			: this(null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutingEventArgs"/> class with empty command arguments.
		/// </summary>
		public ExecutingEventArgs(string commandName)
			: this(commandName, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutingEventArgs"/> class.
		/// </summary>
		public ExecutingEventArgs(string commandName, object commandArgs)
		{
			// The shorter constructors chain here with nulls, so CommandName and CommandArguments
			// may be null.
			this.commandName = commandName;
			this.commandArgs = commandArgs;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets value indicating whether to cancel the operation.
		/// </summary>
		/// <value><b>true</b> if cancel the operation; otherwise, <b>false</b>.</value>
		public bool Cancel
		{
			get
			{
				return cancel;
			}
			
			// Cancel is the only mutable member, and any handler may set or clear it; with several
			// handlers, the raiser sees the value left by the last one to run.
			set
			{
				cancel = value;
			}
		}

		/// <summary>
		/// Gets the command name.
		/// </summary>
		/// <value>The command name</value>
		public string CommandName
		{
			get
			{
				return commandName;
			}
		}

		/// <summary>
		/// Gets the command arguments.
		/// </summary>
		/// <value>The command arguments</value>
		public object CommandArguments
		{
			get
			{
				return commandArgs;
			}
		}
		
		#endregion
	}
}
