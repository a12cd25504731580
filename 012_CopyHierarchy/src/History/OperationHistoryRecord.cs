/*
 * Defines the undo/redo records for edits to a UranDocument: resource definitions and master rows,
 * activity and resource bars, constraints, tree nodes and single field values. Each record takes
 * what it needs when constructed, or on its first Undo, and Undo and Redo then remove or restore
 * the same objects in the document's collections, the nodes' AbstractBars lists or through
 * KZCommand. GatheredUpRecord bundles records so the history manager can treat them as one step.
 * Several records keep one snapshot that they swap with the live state on each call, so Undo and
 * Redo must alternate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CopyHierarchy.Document;
using Kouteizu.DataType;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.History
{
	public class AddResourceDefRecord : IOperationHistoryRecord
	{
		private UranDocument doc;
		private ResourceDef def;

		private UPString id;
		private string name;
		private int force;
		private int index;

		/// <summary>
		/// Copies id, name and force now so Redo can build the definition again after Undo has
		/// removed it.
		/// </summary>
		public AddResourceDefRecord(UranDocument doc, ResourceDef def, int index)
		{
			this.doc = doc;
			this.def = def;
			this.id = def.Id;
			this.name = def.Name;
			this.force = def.Force;
			this.index = index;
		}

		public void Undo()
		{
			doc.RemoveResourceDef(def, false);
		}
		public void Redo()
		{
			// Redo makes a new ResourceDef and keeps it, so the next Undo removes that new object
			// instead of the first one.
			def = doc.CreateResourceDef(this.id, this.name, this.force, this.index, false);
		}

	}

	public class AttachGroupRecord : IOperationHistoryRecord
	{
		private readonly UranDocument doc;
		private readonly ActivityBar activityBar;
		private readonly KzTreeNode oldNode;
		private readonly KzTreeNode newNode;
		private readonly TreeId treeId;
		private readonly int oldIndex;

		public AttachGroupRecord(UranDocument doc,
			ActivityBar activityBar,
			TreeId treeId,
			KzTreeNode oldNode,
			KzTreeNode newNode)
		{
			this.doc = doc;
			this.activityBar = activityBar;
			this.oldNode = oldNode;
			this.newNode = newNode;
			this.treeId = treeId;
			// Reads the bar's position while it is still in oldNode's list, so the record has to
			// be built before the bar is moved.
			this.oldIndex = oldNode.AbstractBars.IndexOf(activityBar);
		}

		public void Undo()
		{
			newNode.AbstractBars.Remove(activityBar);
			activityBar.SetTreeNode(treeId, oldNode);
			oldNode.AbstractBars.Insert(oldIndex, activityBar);
		}

		public void Redo()
		{
			oldNode.AbstractBars.Remove(activityBar);
			activityBar.SetTreeNode(treeId, newNode);
			// Redo appends the bar at the end of newNode's list; only Undo puts it back at a saved
			// position.
			newNode.AbstractBars.Add(activityBar);
		}


	}

	public class GatheredUpRecord : IOperationHistoryRecord
	{
		private Stack<IOperationHistoryRecord> records;

		public GatheredUpRecord()
		{
			records = new Stack<IOperationHistoryRecord>();
		}

		/// <summary>
		/// Pops the records in reverse order of pushing and rebuilds the stack upside down. For
		/// pushes A, B, C, Undo runs C, B, A and leaves A on top, so Redo then runs A, B, C and
		/// puts the stack back to C on top.
		/// </summary>
		public void Undo()
		{
			Stack<IOperationHistoryRecord> temp = new Stack<IOperationHistoryRecord>();
			while (records.Count > 0)
			{
				IOperationHistoryRecord r = records.Pop();
				r.Undo();
				temp.Push(r);
			}
			records = temp;
		}

		public void Redo()
		{
			Stack<IOperationHistoryRecord> temp = new Stack<IOperationHistoryRecord>();
			while (records.Count > 0)
			{
				var r = records.Pop();
				r.Redo();
				temp.Push(r);
			}
			records = temp;
		}

		public void Push(IOperationHistoryRecord record)
		{
			records.Push(record);
		}
	}

	public class GroupBarAddRemoveRecord : IOperationHistoryRecord
	{
		private readonly UranDocument doc;
		private readonly Dictionary<KzTreeNode, ActivityBar> groupBars;
		/// <summary>
		/// True if the recorded change added the bars; this chooses which direction Undo and Redo
		/// take.
		/// </summary>
		private readonly bool adding;

		public GroupBarAddRemoveRecord(UranDocument doc, Dictionary<KzTreeNode, ActivityBar> groupBars, bool adding)
		{
			this.doc = doc;
			this.groupBars = groupBars;
			this.adding = adding;
		}

		public void Undo()
		{
			if (adding)
			{
				DetachGroupBar();
			}
			else
			{
				AttachGroupBar();
			}
		}

		public void Redo()
		{
			if (adding)
			{
				AttachGroupBar();
			}
			else
			{
				DetachGroupBar();
			}

		}

		private void AttachGroupBar()
		{
			foreach (var item in groupBars)
			{
				KzTreeNode node = item.Key;
				ActivityBar abar = item.Value;
				node.AbstractBars.Add(abar);
				doc.ActivityBars.Add(abar);
			}
		}

		private void DetachGroupBar()
		{
			foreach (var item in groupBars)
			{
				KzTreeNode node = item.Key;
				ActivityBar abar = item.Value;

				// Checks for membership before each remove, so a bar already gone from a list is
				// skipped.
				if (node.AbstractBars.Contains(abar))
				{
					node.AbstractBars.Remove(abar);
				}

				if (doc.ActivityBars.Contains(abar))
				{
					doc.ActivityBars.Remove(abar);
				}
			}

		}

	}
	public class RemoveResourceDefRecord : IOperationHistoryRecord
	{
		private UranDocument doc;
		private ResourceDef def;
		private List<ActivityBar> activityBars;
		private List<double> quantities;
		private List<int> quantityTypes;
		private List<int?> leadRs;
		private List<int?> duRs;
		private List<int> indexes;
		private int index;

		/// <summary>
		/// Has to run before the definition is removed: it saves, for each resource bar that uses
		/// def, the owning activity bar, quantity, type, lead, duration and position. The lists run
		/// in parallel, one slot per resource bar.
		/// </summary>
		public RemoveResourceDefRecord(UranDocument doc, ResourceDef def,int index)
		{
			this.doc = doc;
			this.def = def;
			this.index = index;
			activityBars = new List<ActivityBar>();
			quantities = new List<double>();
			quantityTypes = new List<int>();
			leadRs = new List<int?>();
			duRs = new List<int?>();
			indexes = new List<int>();
			foreach (var rbar in doc.GetResourceBars(def))
			{
				ActivityBar abar = rbar.GetActivityBar();
				activityBars.Add(abar);
				quantities.Add(rbar.S_QTY);
				quantityTypes.Add(rbar.S_PROTYPE);
				leadRs.Add(rbar.S_LEADR);
				duRs.Add(rbar.S_DUR);
				indexes.Add(abar.ResourceBars.IndexOf(rbar));
			}
		}

		public void Undo()
		{
			// Makes a new definition at the saved index from the old one's values, and points the
			// restored resource bars at it; Redo then removes that new object.
			def = doc.CreateResourceDef(def.Id, def.Name, def.Force, index, false);
			for(int i = 0; i < activityBars.Count; i++)
			{
				doc.InsertResourceBar(activityBars[i], def, indexes[i], quantities[i], quantityTypes[i], leadRs[i], duRs[i]);
			}
		}
		public void Redo()
		{
			doc.RemoveResourceDef(def, false);
		}
	}

	public class UpdateResourceDefRecord : IOperationHistoryRecord
	{
		private readonly UranDocument doc;
		private readonly ResourceDef def;
		private readonly UPString oldCode;
		private readonly UPString newCode;
		private readonly string oldName;
		private readonly string newName;
		/// <summary>
		/// Built after the definition has changed: the new code and name come from def, the old
		/// ones from the caller. A null name is stored as an empty string.
		/// </summary>
		public UpdateResourceDefRecord(UranDocument doc, ResourceDef def, UPString oldCode, string oldName)
		{
			this.doc = doc;
			this.def = def;
			this.oldCode = new UPString(oldCode);
			this.newCode = new UPString(def.Id);
			this.oldName = (oldName != null) ? new string(oldName.ToCharArray()) : "";
			this.newName = (def.Name != null) ? new string(def.Name.ToCharArray()) : "";
		}

		public void Undo()
		{
			doc.UpdateResourceDef(def, oldCode, oldName, false);
		}
		public void Redo()
		{
			doc.UpdateResourceDef(def, newCode, newName, false);
		}

	}

	public class TreeKZNetworkMoveRecord : IOperationHistoryRecord
	{
		private KzTreeNode kzParent;
		private KzTreeNode kzFormerParent;
		private KzTreeNode kzNode;

		private int kzIndex;
		private int kzFormerIndex;

		/// <summary>
		/// Built after the move, so the node's current parent and index are the destination, and
		/// formerParent and formerIndex are where Undo puts it back.
		/// </summary>
		public TreeKZNetworkMoveRecord(KzTreeNode node, KzTreeNode formerParent, int formerIndex)
		{
			kzNode = node;
			kzParent = node.Parent;
			kzIndex = node.Index;

			kzFormerParent = formerParent;
			kzFormerIndex = formerIndex;
		}

		public void Undo()
		{
			KZCommand.MoveNodeInternal(kzNode, kzFormerParent, kzFormerIndex);
		}

		public void Redo()
		{
			KZCommand.MoveNodeInternal(kzNode, kzParent,kzIndex);
		}

	}
	public class TreeKZNetworkAddGroup : IOperationHistoryRecord
	{
		private KzTreeNode node;
		private KzTreeNode parent;
		private int index;

		/// <summary>
		/// Built once the node is attached, so its current parent and index are where Redo attaches
		/// it again.
		/// </summary>
		public TreeKZNetworkAddGroup(KzTreeNode node)
		{
			this.parent = node.Parent;
			this.node = node;
			this.index = node.Index;
		}

		public void Undo()
		{
			KZCommand.DetachNodeInternal(this.node);
		}

		public void Redo()
		{
			KZCommand.AttachNodeInternal(this.node, this.parent,this.index);
		}
	}


	public class UpdateFieldRecord<T> : IOperationHistoryRecord
	{
		private readonly T obj;
		private readonly System.Reflection.FieldInfo fieldInfo;
		private readonly System.Reflection.PropertyInfo propertyInfo;
		private object value;

		/// <summary>
		/// name must be a public field or public property of T; if it is a field, the field is
		/// used, and if it is neither, reading the value fails. The value stored is the one before
		/// the change.
		/// </summary>
		public UpdateFieldRecord(T obj, string name)
		{
			this.obj = obj;
			this.fieldInfo = typeof(T).GetField(name);
			this.propertyInfo = typeof(T).GetProperty(name);
			if (fieldInfo != null)
			{
				this.value = fieldInfo.GetValue(obj);
			}
			else
			{
				this.value = propertyInfo.GetValue(obj, null);
			}
		}

		/// <summary>
		/// Swaps the live value with the stored one. For a value of 5 at construction that is later
		/// set to 7, Undo writes 5 and keeps 7, and Redo writes 7 and keeps 5; for this reason Redo
		/// has the same body.
		/// </summary>
		public void Undo()
		{
			object tmp = null;
			if (fieldInfo != null)
			{
				tmp = fieldInfo.GetValue(this.obj);
			}
			else
			{
				tmp = propertyInfo.GetValue(obj, null);
			}
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(this.obj, this.value);
			}
			else
			{
				propertyInfo.SetValue(obj, this.value, null);
			}
			this.value = tmp;
		}

		public void Redo()
		{
			object tmp = null;
			if (fieldInfo != null)
			{
				tmp = fieldInfo.GetValue(this.obj);
			}
			else
			{
				tmp = propertyInfo.GetValue(obj, null);
			}
			if (fieldInfo != null)
			{
				fieldInfo.SetValue(this.obj, this.value);
			}
			else
			{
				propertyInfo.SetValue(obj, this.value, null);
			}
			this.value = tmp;
		}
	}
	public class UpdateActivityBarRecord : IOperationHistoryRecord
	{
		private readonly ActivityBar bar;
		private ActivityBar oldValue;

		/// <summary>
		/// Builds a snapshot of the bar before it is edited; Undo and Redo swap that snapshot with
		/// the live bar.
		/// </summary>
		public UpdateActivityBarRecord(ActivityBar bar)
		{
			this.bar = bar;
			this.oldValue = new ActivityBar(false);
			Copy(this.oldValue, bar);
		}

		public void Undo()
		{
			ActivityBar tmp = new ActivityBar(false);
			Copy(tmp, this.bar);
			Copy(this.bar, this.oldValue);
			this.oldValue = tmp;
		}

		public void Redo()
		{
			ActivityBar tmp = new ActivityBar(false);
			Copy(tmp, this.bar);
			Copy(this.bar, this.oldValue);
			this.oldValue = tmp;
		}

		/// <summary>
		/// Copies only the fields listed here and only the first element of S_ES and S_EF. S_NOTE
		/// is copied one element at a time over the source's length, so the target array must be at
		/// least that long.
		/// </summary>
		private static void Copy(ActivityBar to, ActivityBar from)
		{
			to.S_CODE = from.S_CODE;
			to.S_DES = from.S_DES;
			to.S_ES[0] = from.S_ES[0];
			to.S_EF[0] = from.S_EF[0];
			to.S_DU = from.S_DU;
			to.WorkPattern = from.WorkPattern;
			to.S_PC = from.S_PC;
			to.S_RDU = from.S_RDU;
			to.S_CDU = from.S_CDU;
			to.S_QTY = from.S_QTY;
			for (int i = 0; i < from.S_NOTE.Length; ++i)
			{
				to.S_NOTE[i] = from.S_NOTE[i];
			}
		}
	}

	public class BarAddRecord : IOperationHistoryRecord
	{
		private static readonly TREEID[] treeIds = new TREEID[]{
			TREEID.TREEID_ACTIVITY,
			TREEID.TREEID_PROGRESS,
			TREEID.TREEID_ACTUAL,
			TREEID.TREEID_BASE,
			TREEID.TREEID_ASPLAN,
			TREEID.TREEID_IC,
		};

		private readonly UranDocument doc;
		private readonly List<ActivityBar> bars = new List<ActivityBar>();
		private readonly List<Constraint> constraints = new List<Constraint>();
		private readonly List<ResourceBar> rbars = new List<ResourceBar>();


		public BarAddRecord(UranDocument doc, IEnumerable<ActivityBar> bars)
		{
			this.doc = doc;
			this.bars.AddRange(bars);
		}
		public BarAddRecord(UranDocument doc, ActivityBar bar)
		{
			this.doc = doc;
			this.bars.Add(bar);
		}

		public void Undo()
		{
			// Takes down the resource bars first and keeps them so Redo can restore them.
			this.rbars.Clear();
			foreach (ActivityBar bar in bars)
			{
				foreach (ResourceBar rbar in bar.ResourceBars)
				{
					this.rbars.Add(rbar);
					KzTreeNode node = rbar.GetTreeNode(TreeId.WBS);
					if (node != null)
					{
						node.AbstractBars.Remove(rbar);
					}
					doc.ResourceBars.Remove(rbar);
				}
				bar.ResourceBars.Clear();
			}
			this.constraints.Clear();
			// Collects the constraints touching any added bar in a first pass and removes them in
			// a second, so doc.Constraints is not changed while it is being enumerated.
			foreach (Constraint constraint in doc.Constraints)
			{
				if (bars.Contains(constraint.Precedence) || bars.Contains(constraint.Subsequent))
				{
					this.constraints.Add(constraint);
				}
			}
			foreach (Constraint constraint in this.constraints)
			{
				doc.Constraints.Remove(constraint);
				constraint.Precedence.Constraints.Remove(constraint);
				constraint.Subsequent.Constraints.Remove(constraint);
			}
			foreach (ActivityBar bar in bars)
			{
				doc.ActivityBars.Remove(bar);
				foreach (TreeId tid in BarAddRecord.treeIds)
				{
					KzTreeNode node = bar.GetTreeNode(tid);
					if (node != null)
					{
						node.AbstractBars.Remove(bar);
					}
				}
			}
		}

		/// <summary>
		/// Restores in the reverse of Undo's order: bars first, then the constraints and resource
		/// bars that refer to them. The constraint list is emptied because the next Undo collects
		/// it again.
		/// </summary>
		public void Redo()
		{
			foreach (ActivityBar bar in this.bars)
			{
				doc.ActivityBars.Add(bar);
				foreach (TreeId tid in BarAddRecord.treeIds)
				{
					KzTreeNode node = bar.GetTreeNode(tid);
					if (node != null)
					{
						node.AbstractBars.Add(bar);
					}
				}
			}

			foreach (Constraint constraint in this.constraints)
			{
				constraint.Precedence.Constraints.Add(constraint);
				constraint.Subsequent.Constraints.Add(constraint);
				doc.Constraints.Add(constraint);
			}
			this.constraints.Clear();

			foreach (ResourceBar rbar in this.rbars)
			{
				rbar.GetActivityBar().ResourceBars.Add(rbar);
				KzTreeNode node = rbar.GetTreeNode(TreeId.WBS);
				if (node != null)
				{
					node.AbstractBars.Add(rbar);
				}
				doc.ResourceBars.Add(rbar);
			}
		}
	}


	public class ResourceDefAddRecord : IOperationHistoryRecord
	{
		private readonly UranDocument doc;
		private readonly List<UPString> codes = new List<UPString>();
		private readonly List<System.Data.DataRow> rows = new List<System.Data.DataRow>();
		private readonly List<System.Data.DataRow> avails = new List<System.Data.DataRow>();
		public ResourceDefAddRecord(UranDocument doc, IEnumerable<UPString> codes)
		{
			this.doc = doc;
			this.codes.AddRange(codes);
		}

		public void Undo()
		{
			this.rows.Clear();
			this.avails.Clear();
			foreach (var code in this.codes)
			{
				// If a code is still used by a resource bar, RemoveResourceMaster throws; codes
				// handled before it in this loop stay removed.
				RemoveResourceMaster(doc, code, this.rows, this.avails);
			}
		}

		public void Redo()
		{
			foreach (var row in this.rows)
			{
				doc.KZDataSet.Tables["A_RDEF"].Rows.Add(row);
			}
			foreach (var row in this.avails)
			{
				doc.KZDataSet.Tables["A_AV"].Rows.Add(row);
			}
			UranCommand command = new UranCommand(doc);
			// Rebuilt after the rows are back, as RemoveResourceMaster does after taking them out.
			command.MergeTREE_RFromA_RDEF();
		}

		public void RemoveResourceMaster(UranDocument doc, UPString szCODEToRemove, ICollection<System.Data.DataRow> removedDefs, ICollection<System.Data.DataRow> removedAvails)
		{
			// Checked before any row is touched, so a code still in use leaves both tables
			// unchanged.
			for (int i = 0; i < doc.ResourceBars.Count; i++)
			{
				if (doc.ResourceBars[i].S_RES_CODE == szCODEToRemove)
				{
					throw new UranDocumentException(Resources.LANG_MSG_RESUSE);
				}
			}
			System.Data.DataTable dt;
			dt = doc.KZDataSet.Tables["A_AV"];
			// The index moves on only when nothing is removed, because RemoveAt shifts the later
			// rows down. For codes [X, Y, X] and X to remove: X at 0 goes, Y moves to 0 and is
			// skipped, then X at 1 goes, leaving [Y].
			for (int i = 0; i < dt.Rows.Count; )
			{
				if ((UPString)dt.Rows[i]["S_CODE"] == szCODEToRemove)
				{
					removedAvails.Add(CopyDataRow(dt.Rows[i]));
					dt.Rows.RemoveAt(i);
				} else
				{
					i++;
				}
			}

			dt = doc.KZDataSet.Tables["A_RDEF"];
			for (int i = 0; i < dt.Rows.Count; )
			{
				if ((UPString)dt.Rows[i]["CODE"] == szCODEToRemove)
				{
					removedDefs.Add(CopyDataRow(dt.Rows[i]));
					dt.Rows.RemoveAt(i);
				} else
				{
					i++;
				}
			}

			{
				UranCommand cmd = new UranCommand(doc);
				cmd.MergeTREE_RFromA_RDEF();
			}
		}


		/// <summary>
		/// Makes a detached row with the same table schema and column values, which Redo can add
		/// back with Rows.Add.
		/// </summary>
		private System.Data.DataRow CopyDataRow(System.Data.DataRow r)
		{
			System.Data.DataTable table = r.Table;
			int len = table.Columns.Count;
			System.Data.DataRow copy = table.NewRow();
			for (int i = 0; i < len; ++i)
			{
				copy[i] = r[i];
			}
			return copy;
		}
	}
	public class BarDeleteRecord : IOperationHistoryRecord
	{
		private static readonly TreeId[] TreeIds = new TreeId[]{
			TreeId.Unknown, TreeId.Base, TreeId.Progress, TreeId.IC, TreeId.Actual, TreeId.AsPlaned
		};
		private readonly UranDocument doc;
		private readonly List<ActivityBar> bars = new List<ActivityBar>();
		private readonly List<Constraint> constraints = new List<Constraint>();
		private readonly List<ResourceBar> rbars = new List<ResourceBar>();

		/// <summary>
		/// The caller provides every bar, constraint and resource bar affected by the delete; the
		/// record does not look any of them up.
		/// </summary>
		public BarDeleteRecord(UranDocument doc, IEnumerable<ActivityBar> bars, IEnumerable<Constraint> constraints, IEnumerable<ResourceBar> rbars)
		{
			this.doc = doc;
			this.bars.AddRange(bars);
			this.constraints.AddRange(constraints);
			this.rbars.AddRange(rbars);
		}

		public void Undo()
		{
			// Puts the bars back before the constraints and resource bars that refer to them, the
			// reverse of Redo.
			foreach (ActivityBar bar in bars)
			{
				foreach (TreeId tid in TreeIds)
				{
					KzTreeNode node = bar.GetTreeNode(tid);
					if (node != null)
					{
						node.AbstractBars.Add(bar);
					}
				}
				doc.ActivityBars.Add(bar);
			}

			foreach (Constraint constraint in this.constraints)
			{
				constraint.Precedence.Constraints.Add(constraint);
				constraint.Subsequent.Constraints.Add(constraint);
				doc.Constraints.Add(constraint);
			}
			foreach (ResourceBar rbar in this.rbars)
			{
				rbar.GetActivityBar().ResourceBars.Add(rbar);
				KzTreeNode node = rbar.GetTreeNode(TreeId.WBS);
				if (node != null)
				{
					node.AbstractBars.Add(rbar);
				}
				doc.ResourceBars.Add(rbar);
			}
		}

		public void Redo()
		{
			foreach (ResourceBar rbar in this.rbars)
			{
				KzTreeNode node = rbar.GetTreeNode(TreeId.WBS);
				if (node != null)
				{
					node.AbstractBars.Remove(rbar);
				}
				doc.ResourceBars.Remove(rbar);
				rbar.GetActivityBar().ResourceBars.Remove(rbar);
			}
			foreach (Constraint constraint in this.constraints)
			{
				doc.Constraints.Remove(constraint);
				constraint.Precedence.Constraints.Remove(constraint);
				constraint.Subsequent.Constraints.Remove(constraint);
			}
			foreach (ActivityBar bar in bars)
			{
				doc.ActivityBars.Remove(bar);
				foreach (TreeId tid in BarDeleteRecord.TreeIds)
				{
					KzTreeNode node = bar.GetTreeNode(tid);
					if (node != null)
					{
						node.AbstractBars.Remove(bar);
					}
				}
			}
		}
	}
	public class TreeNodeDeleteRecord : IOperationHistoryRecord
	{
		private readonly KzTreeNode node;
		private readonly KzTreeNode parent;
		private readonly int index;

		/// <summary>
		/// parent and index come from the caller, since they describe where the node sat before it
		/// was detached.
		/// </summary>
		public TreeNodeDeleteRecord(KzTreeNode node, KzTreeNode parent,int index)
		{
			this.node = node;
			this.parent = parent;
			this.index = index;
		}
		public void Undo()
		{
			KZCommand.AttachNodeInternal(this.node, this.parent, this.index);
		}

		public void Redo()
		{
			KZCommand.DetachNodeInternal(this.node);
		}
	}
	public class ResourceBarDeleteRecord : IOperationHistoryRecord
	{
		private readonly UranDocument doc;
		private readonly ActivityBar bar;
		private readonly List<ResourceBar> rbars = new List<ResourceBar>();

		public ResourceBarDeleteRecord(UranDocument doc, ActivityBar bar, IEnumerable<ResourceBar> rbars)
		{
			this.doc = doc;
			this.bar = bar;
			this.rbars.AddRange(rbars);
		}
		public void Undo()
		{
			foreach (ResourceBar rbar in this.rbars)
			{
				KzTreeNode node = rbar.GetTreeNode(TreeId.WBS);
				if (node != null)
				{
					node.AbstractBars.Add(rbar);
				}
				doc.ResourceBars.Add(rbar);
			}
			// The restored resource bars are appended after any the activity bar already has.
			this.bar.ResourceBars.AddRange(this.rbars);
		}

		public void Redo()
		{
			foreach (ResourceBar rbar in this.rbars)
			{
				KzTreeNode node = rbar.GetTreeNode(TreeId.WBS);
				if (node != null)
				{
					node.AbstractBars.Remove(rbar);
				}
				doc.ResourceBars.Remove(rbar);
			}
			// Clears the activity bar's whole ResourceBars list, not only the resource bars
			// recorded here.
			this.bar.ResourceBars.Clear();
		}
	}

	public class UpdateGroupNodeRecord : IOperationHistoryRecord
	{
		private readonly KzTreeNode node;
		private KzTreeNode oldValue;

		public UpdateGroupNodeRecord(KzTreeNode node)
		{
			this.node = node;
			this.oldValue = new KzTreeNode();
			Copy(this.oldValue, node);
		}

		public void Undo()
		{
			KzTreeNode tmp = new KzTreeNode();
			Copy(tmp, this.node);
			Copy(this.node, this.oldValue);
			this.oldValue = tmp;
		}

		public void Redo()
		{
			KzTreeNode tmp = new KzTreeNode();
			Copy(tmp, this.node);
			Copy(this.node, this.oldValue);
			// Only Redo sets the node's displayed Text, from the description it just restored;
			// Undo leaves Text unchanged.
			this.node.Text = this.oldValue.S_DES;
			this.oldValue = tmp;
		}

		private static void Copy(KzTreeNode to, KzTreeNode from)
		{	
			to.S_CODE = from.S_CODE;
			to.S_DES = from.S_DES;
			for (int i = 0; i < from.S_NOTE.Length; ++i)
			{
				to.S_NOTE[i] = from.S_NOTE[i];
			}
		}

	}

}
