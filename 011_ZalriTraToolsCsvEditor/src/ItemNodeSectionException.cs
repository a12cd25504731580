/*
 * Lists where an item can be placed and defines the exception for an invalid position. Its default
 * message is a localized resource string.
 */
using System;
using ZalriTra.ToolsCsvEditor.Properties;

namespace ZalriTra.ToolsCsvEditor
{
    public enum ItemSection
    {
        Prev,
        Next,
        Child,
        New
    }

    /// <summary>
    /// 各項目の挿む位置が無効な場合に呼び出される例外
    /// </summary>
    class ItemNodeSectionException: ApplicationException
    {
        public ItemNodeSectionException()
            : base(Resources.LANG_MSG_ITEM_POS)
        { }

        public ItemNodeSectionException(string message): base(message)
        { }
    }
}
