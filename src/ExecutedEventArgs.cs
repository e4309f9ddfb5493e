/*
 * Carries the outcome of a finished command to event handlers: the command name, the Guid and Type
 * of the item it acted on, and optional extra data, all fixed at construction and exposed through
 * read-only properties.
 */
#region Using Directives

using System;


#endregion

namespace Telerik
{
	/// <summary>
	/// Provides event data for "Executed" events.
	/// </summary>
	public class ExecutedEventArgs : EventArgs
	{
		#region Fields

		private string commandName;
		private object data;
		private Type itemType;
		private Guid itemID;

		#endregion

		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="ExecutedEventArgs"/> class.</summary>
		public ExecutedEventArgs(string commandName, Guid itemID, Type itemType)
			: this(commandName, itemID, itemType, null)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ExecutedEventArgs"/> class.</summary>
		public ExecutedEventArgs(string commandName, Guid itemID, Type itemType, object data)
		{
			// Values are stored as given with no checks, so a null command name or type, or
			// Guid.Empty, passes straight through to handlers.
			this.commandName = commandName;
			this.itemID = itemID;
			this.itemType = itemType;
			this.data = data;
		}

		#endregion

		#region Properties

		/// <summary>
		///  Gets a value that represents the command name that was executed.
		/// </summary>
		/// <value>The command name.</value>
		public string CommandName
		{
			get
			{
				return commandName;
			}
		}

		/// <summary>
		/// Gets a value that represents the additional data (if any) for the executed command.
		/// </summary>
		/// <value>The data.</value>
		public object Data
		{
			get
			{
				// Null when the three-argument constructor was used.
				return this.data;
			}
		}

		/// <summary>
		/// Gets the type of the item that is associated with the executing event.
		/// </summary>
		/// <remarks>
		/// Usually it is Node Module type, but in the case of other types of executing events (Services, custom, etc.)
		/// it can be something different.
		/// </remarks>
		/// <value>The type of the item.</value>
		public virtual Type ItemType
		{
			// ItemType and ItemID are virtual, so a derived event class can report an item other
			// than the one passed to the constructor.
			get
			{
				return itemType;
			}
		}

		/// <summary>
		/// Gets the item ID.
		/// </summary>
		/// <value>The item ID.</value>
		public virtual Guid ItemID
		{
			get
			{
				return itemID;
			}
		}

		#endregion
	}
}
