/*
 * Two ways, merging or inserting, to combine groups into a document.
 */
namespace CopyHierarchy.Document {
    public enum GroupMergeOption {
        MERGE,
        INSERT
    }
}
