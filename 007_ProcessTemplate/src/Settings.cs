/*
 * Settings are read and written as XML under a settings root, and the constructor gives
 * formBackground a default instance.
 */
using System.Xml.Serialization;

namespace ProcessTemplate
{
    // 設定ファイルのクラス

    [XmlRoot("settings", IsNullable = true)]
    public class Settings
    {
        [XmlElement("formBackground")]
        public FORM_BACKGROUND bkgd;

        public Settings()
        {
            bkgd = new FORM_BACKGROUND();
        }
    }
}
