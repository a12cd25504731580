/*
 * One history entry, which exposes Undo and Redo for a recorded operation.
 */
namespace CopyHierarchy.History {
    public interface IOperationHistoryRecord {
        void Undo();
        void Redo();
    }
}
