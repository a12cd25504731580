using Kouteizu.DataType;

namespace CopyHierarchy.Document
{
    /// <summary>A resource of the document's master (a row of A_RDEF).</summary>
    public class ResourceDef
    {
        public ResourceDef(UPString id, string name, int force)
        {
            Id = id;
            Name = name;
            Force = force;
        }

        public UPString Id { get; set; }
        public string Name { get; set; }
        public int Force { get; set; }

        /// <summary>The text of the resource in a drop-down list: code and name.</summary>
        public string ComboBoxLabel { get { return (string)Id + " " + Name; } }

        /// <summary>The definition itself, the value member of a drop-down list.</summary>
        public ResourceDef Self { get { return this; } }
    }
}
