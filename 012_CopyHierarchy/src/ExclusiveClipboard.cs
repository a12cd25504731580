namespace CopyHierarchy
{
    /// <summary>
    /// The editor's own clipboard, shared by every window of the process: it holds one copied
    /// object (a StructureCopy of tree nodes or a ClipboardDataSet of grid rows) at a time.
    /// </summary>
    public class ExclusiveClipboard
    {
        private readonly object sync = new object();
        private object content;

        public void Set(object data)
        {
            lock (sync)
            {
                content = data;
            }
        }

        public object Get()
        {
            lock (sync)
            {
                return content;
            }
        }
    }
}
