/*
 * Undo and redo records for tree and resource bar edits, each implementing IOperationHistoryRecord
 * with paired Undo and Redo. Each record captures what it needs when it is constructed, so it must
 * be created at the right moment relative to the change it records.
 */
using System;
using System.Collections.Generic;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace CopyHierarchy.History
{
	public class LeafNodeAddRecord : IOperationHistoryRecord
	{
		private readonly KzTreeNode node;
		private readonly KzTreeNode parent;
		private readonly int index;

		/// <summary>
		/// Parent and index are read from the node's current position, so the record must be built
		/// after the node is attached.
		/// </summary>
		public LeafNodeAddRecord(KzTreeNode node)
		{
			this.parent = node.Parent;
			this.node = node;
			this.index = node.Index;
		}

		public void Undo()
		{
			KZCommand.DetachNodeInternal(node);
		}

		public void Redo()
		{
			KZCommand.AttachNodeInternal(node, parent, index);
		}
	}

	public class LeafNodeRemoveRecord : IOperationHistoryRecord
	{
		private readonly KzTreeNode parent;
		private readonly KzTreeNode node;
		private readonly int index;

		/// <summary>
		/// Built before the node is detached, since its parent and index are needed to reinsert it
		/// at the same place on Undo.
		/// </summary>
		public LeafNodeRemoveRecord(KzTreeNode node)
		{
			this.parent = node.Parent;
			this.node = node;
			this.index = node.Index;
		}

		public void Undo()
		{
			KZCommand.AttachNodeInternal(node, parent, index);
		}

		public void Redo()
		{
			KZCommand.DetachNodeInternal(node);
		}
	}

	public class UpdateResourceBarRecord : IOperationHistoryRecord
	{
		private readonly ResourceBar bar;
		private ResourceBar oldValue;
		/// <summary>
		/// Snapshots the four copied fields, so the record must be built before the bar is changed.
		/// </summary>
		public UpdateResourceBarRecord(ResourceBar bar)
		{
			this.bar = bar;
			this.oldValue = new ResourceBar(this.bar.GetActivityBar());
			Copy(this.oldValue, bar);
		}

		/// <summary>
		/// Undo and Redo are the same swap of the current and stored fields, so each call toggles
		/// between the two states.
		/// </summary>
		public void Undo()
		{
			ResourceBar tmp = new ResourceBar(this.bar.GetActivityBar());
			Copy(tmp, bar);
			Copy(bar, oldValue);
			oldValue = tmp;
		}

		public void Redo()
		{
			ResourceBar tmp = new ResourceBar(this.bar.GetActivityBar());
			Copy(tmp, bar);
			Copy(bar, oldValue);
			oldValue = tmp;
		}

		private static void Copy(ResourceBar to, ResourceBar from)
		{
			to.S_PROTYPE = from.S_PROTYPE;
			to.S_QTY = from.S_QTY;
			to.S_LEADR = from.S_LEADR;
			to.S_DUR = from.S_DUR;
		}
	}

	public class ResourceBarAddRecord : IOperationHistoryRecord
	{
		private readonly Document.UranDocument doc;
		private readonly ActivityBar bar;
		private readonly List<ResourceBar> rbars = new List<ResourceBar>();
		public ResourceBarAddRecord(Document.UranDocument doc, ActivityBar bar, IEnumerable<ResourceBar> rbars)
		{
			this.doc = doc;
			this.bar = bar;
			this.rbars.AddRange(rbars);
		}

		public void Redo()
		{
			// Each bar is also listed under its WBS tree node when it has one; Undo removes it
			// from the same three places.
			foreach(ResourceBar rbar in rbars)
			{
				KzTreeNode node = rbar.GetTreeNode(TreeId.TreeWBS);
				if(null != node)
				{
					node.AbstractBars.Add(rbar);
				}
				doc.ResourceBars.Add(rbar);
			}
			bar.ResourceBars.AddRange(rbars);
		}

		public void Undo()
		{
			foreach(ResourceBar rbar in rbars)
			{
				KzTreeNode node = rbar.GetTreeNode(TreeId.TreeWBS);
				if(null != node)
				{
					node.AbstractBars.Remove(rbar);
				}
				doc.ResourceBars.Remove(rbar);
			}
			foreach(ResourceBar rbar in rbars)
			{
				bar.ResourceBars.Remove(rbar);
			}
		}
	}
}
