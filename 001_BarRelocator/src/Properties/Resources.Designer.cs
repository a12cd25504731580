namespace BarRelocator.Properties
{
    /// <summary>The window's messages, from Resources.resx.</summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("BarRelocator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>移動元のグループを{0}以外のビューで選択してから起動してください。</summary>
        internal static string BadViewSelected { get { return ResourceManager.GetString("BadViewSelected"); } }

        /// <summary>資源ビュー</summary>
        internal static string ResourceViewName { get { return ResourceManager.GetString("ResourceViewName"); } }

        /// <summary>グループが選択されていないビューがあります。</summary>
        internal static string GroupIsNotSelectedForSomeView { get { return ResourceManager.GetString("GroupIsNotSelectedForSomeView"); } }

        /// <summary>移動先のグループが選択されていません。</summary>
        internal static string NoTargetViewIsSelected { get { return ResourceManager.GetString("NoTargetViewIsSelected"); } }
    }
}
