/*
 * Drop positions relative to a target tree node: before it, after it, or as its child.
 */
namespace ZalriTra.ToolsCsvEditor
{
    internal enum DropMode
    {
        BEFORE,
        AFTER,
        CHILD
    }
}
