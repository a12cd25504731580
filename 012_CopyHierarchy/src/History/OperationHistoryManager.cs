/*
 * Keeps undo and redo history as two stacks of grouped records, and sets the Enabled state of
 * registered menu items from whether each stack is non-empty. A caller opens a group with
 * BeginUndoChunk, which pushes it onto the undo stack at once and empties the redo stack, then
 * adds records with AddRecord and closes the group with EndUndoChunk or drops it with
 * CancelUndoChunk. Undo and Redo move a whole group between the stacks and replay all of its
 * records.
 */
namespace CopyHierarchy.History{
	using System.Collections.Generic;
	using System.Windows.Forms;

	public class OperationHistoryManager{
		private Stack<GatheredUpRecord> undoOperationHistoryRecords;
		private Stack<GatheredUpRecord> redoOperationHistoryRecords;

		private GatheredUpRecord currentChunk;

		/// <summary>
		/// True when no group is open; CancelUndoChunk pops only while this is false.
		/// </summary>
		private bool chunkIsClosed;

		private List<ToolStripMenuItem> undoMenus;
		private List<ToolStripMenuItem> redoMenus;

		public OperationHistoryManager(){
			undoOperationHistoryRecords = new Stack<GatheredUpRecord>();
			redoOperationHistoryRecords = new Stack<GatheredUpRecord>();
			undoMenus = new List<ToolStripMenuItem>();
			redoMenus = new List<ToolStripMenuItem>();
			// Leaves an empty group in currentChunk that is not on the undo stack.
			ClearRecords();
		}

		public void RegistUndoMenu(ToolStripMenuItem item){
			undoMenus.Add(item);
			ChangeMenuEnabled();
		}

		public void RegistRedoMenu(ToolStripMenuItem item){
			redoMenus.Add(item);
			ChangeMenuEnabled();
		}

		private void ChangeMenuEnabled(){
			bool enable;

			enable = CanUndo();
			foreach(ToolStripMenuItem item in undoMenus){
				item.Enabled = enable;
			}

			enable = CanRedo();
			foreach(ToolStripMenuItem item in redoMenus){
				item.Enabled = enable;
			}                          
		}

		public void ClearRecords(){
			undoOperationHistoryRecords.Clear();
			redoOperationHistoryRecords.Clear();
			currentChunk = new GatheredUpRecord();
			chunkIsClosed = true;
			ChangeMenuEnabled();
		}

		public void AddRecord(IOperationHistoryRecord record){
			// Appends to whichever group was made last by BeginUndoChunk or ClearRecords.
			currentChunk.Push(record);
			ChangeMenuEnabled();
		}

		/// <summary>
		/// Throws InvalidOperationException on an empty stack; callers check CanUndo first.
		/// </summary>
		public IOperationHistoryRecord Undo(){
			GatheredUpRecord record =  undoOperationHistoryRecords.Pop();
			record.Undo();
			redoOperationHistoryRecords.Push(record);
			ChangeMenuEnabled();
			return record;
		}

		public bool CanUndo(){
			if(undoOperationHistoryRecords.Count > 0){
				return true;
			}else{
				return false;
			}
		}

		/// <summary>
		/// Like Undo, Pop throws InvalidOperationException when the redo stack is empty, so check
		/// CanRedo first.
		/// </summary>
		public IOperationHistoryRecord Redo(){
			GatheredUpRecord record =  redoOperationHistoryRecords.Pop();
			record.Redo();
			undoOperationHistoryRecords.Push(record);
			ChangeMenuEnabled();
			return record;
		}

		public bool CanRedo(){
			if(redoOperationHistoryRecords.Count > 0){
				return true;
			}else{
				return false;
			}
		}

		public void BeginUndoChunk(){
			currentChunk = new GatheredUpRecord();
			undoOperationHistoryRecords.Push(currentChunk);
			// Starting a new group makes any undone groups unreachable, so the redo history is
			// dropped here.
			redoOperationHistoryRecords.Clear();
			chunkIsClosed = false;
		}

		public void EndUndoChunk(){
			chunkIsClosed = true;
			ChangeMenuEnabled();
		}

		public void CancelUndoChunk(){
			if(chunkIsClosed == false){
				EndUndoChunk();
				// Removes the open group from history without undoing the records already in it.
				undoOperationHistoryRecords.Pop();
			}
		}
	}
}
