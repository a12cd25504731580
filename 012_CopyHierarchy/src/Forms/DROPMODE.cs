/*
 * Three drop positions relative to a target: before, after, or child.
 */
namespace CopyHierarchy.Forms {
    public enum DROPMODE {
        BEFORE,
        AFTER,
        CHILD
    }
}
