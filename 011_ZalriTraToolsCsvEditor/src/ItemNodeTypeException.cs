/*
 * Exception for an invalid item attribute type. Without an argument, its message comes from a
 * localized resource string.
 */
using System;
using ZalriTra.ToolsCsvEditor.Properties;

namespace ZalriTra.ToolsCsvEditor
{
    /// <summary>
    /// ItemNodeの属性種別が無効な場合に呼び出される例外
    /// </summary>
    class ItemNodeTypeException: ApplicationException
    {
        public ItemNodeTypeException()
            : base(Resources.LANG_MSG_ITEM_ATTRIB)
        { }

        public ItemNodeTypeException(string message): base(message)
        { }
    }
}
