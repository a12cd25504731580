/*
 * Names five column kinds, matching the five width arrays of IDataGridViewContainer.
 */
namespace CopyHierarchy.Forms {
    public enum DataTypes {
        GROUP_COLUMN,
        ACTIVITY_COLUMN,
        MILESTONE_COLUMN,
        RESOURCE_COLUMN,
        RESOURCE_BAR_COLUMN
    }
}
