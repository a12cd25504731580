using System;

namespace CopyHierarchy.Document
{
    /// <summary>An edit or a file operation the document refuses; the message is shown to the user.</summary>
    public class UranDocumentException : Exception
    {
        public UranDocumentException(string message)
            : base(message)
        {
        }
    }
}
