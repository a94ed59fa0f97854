/*
 * Base for adapters, one per target type, that push command state onto UI objects. It maps each
 * attached target to its command and exposes one shared ToolTip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands
{
	public abstract class CommandExecutor
	{
		protected Dictionary<object, Command> targets;
		private ToolTip toolTip;

		public CommandExecutor()
		{
			targets = new Dictionary<object, Command>();
			toolTip = new ToolTip();
		}

		public abstract Type CommandExecutorType { get; }

		/// <summary>
		/// Derived classes apply one changed command property value to the given target.
		/// </summary>
		public abstract void UpdateCommandTarget(object target, CommandUpdatableProperty commandProperty, object value);

		internal virtual void CommandTargetAdded(object target, Command command)
		{
			// Dictionary.Add throws if the same target is added twice.
			targets.Add(target, command);
		}

		internal virtual void CommandTargetRemoved(object target, Command command)
		{
			targets.Remove(target);
		}

		public ToolTip ToolTip => toolTip;

		protected Command GetCommandForTarget(object target)
		{
			// Throws KeyNotFoundException for a target that was never added.
			return targets[target];
		}
	}
}
