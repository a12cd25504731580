/*
 * Holds form settings: eighteen control label texts, three folder paths, the active tab index and
 * the CSV export options. It moves them to and from XML by hand through IXmlSerializable. Clear
 * sets every field to its default. It runs from the constructor and again at the start of ReadXml,
 * so any element missing from the file keeps its default. ReadXml matches child elements by
 * upper-cased name in any order and skips unknown ones. WriteXml writes exactly the names ReadXml
 * looks for, and Equals compares the stored values field by field, stopping at the first
 * difference.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ProcessTemplate
{
    /// <summary>
    /// The root element is named formBackground. Because the class implements IXmlSerializable, the
    /// element names inside it come from WriteXml and ReadXml, not from the public field names.
    /// </summary>
    [XmlRoot("formBackground", IsNullable = true)]
    public class FORM_BACKGROUND : IEquatable<FORM_BACKGROUND>, IXmlSerializable
    {
        // フォームラベル名格納用
        public string[] m_szControlLabels;

        // フォームにて使用するパス格納用
        public string m_szOrderFolderPath;
        /// <summary>
        /// Only this path is checked on load. ReadXml replaces it with an empty string when the
        /// folder does not exist at read time, while the order and shared paths are kept exactly as
        /// read.
        /// </summary>
        public string m_szStandardFolderPath;
        public string m_szSharedFolderPath;

        // タブインデックス格納用
        public int m_nActiveTabIndex;

        /// <summary>
        /// Holds a code page number rather than an Encoding object, so it serializes as a plain
        /// integer and is compared as a number in Equals.
        /// </summary>
        public int csvSettingEncoding;
        public bool csvSettingNewLine;
        public string csvOutputDirectory;
        /// <summary>
        /// Each of these four export flags starts true in Clear and travels through XML as
        /// lowercase true or false text.
        /// </summary>
        public bool csvCheckMachine;
        public bool csvCheckResource;
        public bool csvCheckManufactureNumber;
        public bool csvCheckAll;

        /// <summary>
        /// Filling the fields here means a new instance never has a null label array or null path
        /// strings before ReadXml or any caller touches them.
        /// </summary>
        public FORM_BACKGROUND()
        {
            Clear();
        }

        /// <summary>
        /// Replaces the label array with a fresh eighteen-entry array instead of editing the old
        /// one, so any other reference to the previous array keeps its old texts. Indices 0 to 17
        /// are tied to XML element names in ReadXml and WriteXml. Index 1 appears in neither, so it
        /// always holds the default set here.
        /// </summary>
        public void Clear()
        {
            // ラベル名格納
            m_szControlLabels = new string[18];
            m_szControlLabels[0] = "工程追加";
            m_szControlLabels[1] = "新規案件";
            m_szControlLabels[2] = "製番（グループＩＤ）";
            m_szControlLabels[3] = "名称（グループ名称）";
            m_szControlLabels[4] = "備考１";
            m_szControlLabels[5] = "備考２";
            m_szControlLabels[6] = "備考３";
            m_szControlLabels[7] = "備考４";
            m_szControlLabels[8] = "備考５";
            m_szControlLabels[9] = "新規 製番/部品別工程(*.kzd)";
            m_szControlLabels[10] = "部品別 標準工程(*.kzd;*.kzt)";
            m_szControlLabels[11] = "部品別 設変/追加工程(*.kzd;*.kzt)";
            m_szControlLabels[12] = "新規製番";
            m_szControlLabels[13] = "製番追加";
            m_szControlLabels[14] = "部品追加";
            m_szControlLabels[15] = "下位レベルに部品追加";
            m_szControlLabels[16] = "同じレベルに部品追加";
            m_szControlLabels[17] = "工程'sで編集中の製番/部品リスト";

            // パス名格納
            m_szOrderFolderPath = "";
            m_szStandardFolderPath = "";
            m_szSharedFolderPath = "";

            // タブインデックス番号格納用
            m_nActiveTabIndex = 0;

            this.csvSettingEncoding = Encoding.GetEncoding("Shift_JIS").CodePage;
            this.csvSettingNewLine = true;
            // The default output folder is the current user's Desktop, resolved each time Clear
            // runs.
            this.csvOutputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            this.csvCheckMachine = true;
            this.csvCheckResource = true;
            this.csvCheckManufactureNumber = true;
            this.csvCheckAll = true;
        }

        /// <summary>
        /// Compares labels 0 and 2 through 17, the three paths and all seven CSV settings,
        /// returning false at the first mismatch. Label 1 and the active tab index take no part.
        /// The other argument must not be null, because its label array is read at once and a null
        /// argument throws.
        /// </summary>
        public bool Equals(FORM_BACKGROUND other)
        {
            if (this.m_szControlLabels[0] != other.m_szControlLabels[0])
            {
                return false;
            }
            if (this.m_szControlLabels[2] != other.m_szControlLabels[2])
            {
                return false;
            }
            if (this.m_szControlLabels[3] != other.m_szControlLabels[3])
            {
                return false;
            }
            if (this.m_szControlLabels[4] != other.m_szControlLabels[4])
            {
                return false;
            }
            if (this.m_szControlLabels[5] != other.m_szControlLabels[5])
            {
                return false;
            }
            if (this.m_szControlLabels[6] != other.m_szControlLabels[6])
            {
                return false;
            }
            if (this.m_szControlLabels[7] != other.m_szControlLabels[7])
            {
                return false;
            }
            if (this.m_szControlLabels[8] != other.m_szControlLabels[8])
            {
                return false;
            }
            if (this.m_szControlLabels[9] != other.m_szControlLabels[9])
            {
                return false;
            }
            if (this.m_szControlLabels[10] != other.m_szControlLabels[10])
            {
                return false;
            }
            if (this.m_szControlLabels[11] != other.m_szControlLabels[11])
            {
                return false;
            }
            if (this.m_szControlLabels[12] != other.m_szControlLabels[12])
            {
                return false;
            }
            if (this.m_szControlLabels[13] != other.m_szControlLabels[13])
            {
                return false;
            }
            if (this.m_szControlLabels[14] != other.m_szControlLabels[14])
            {
                return false;
            }
            if (this.m_szControlLabels[15] != other.m_szControlLabels[15])
            {
                return false;
            }
            if (this.m_szControlLabels[16] != other.m_szControlLabels[16])
            {
                return false;
            }
            if (this.m_szControlLabels[17] != other.m_szControlLabels[17])
            {
                return false;
            }
            // Paths compare as exact case-sensitive strings. The same folder written with
            // different letter case or with a trailing separator therefore counts as a difference.
            if (this.m_szOrderFolderPath != other.m_szOrderFolderPath)
            {
                return false;
            }
            if (this.m_szStandardFolderPath != other.m_szStandardFolderPath)
            {
                return false;
            }
            if (this.m_szSharedFolderPath != other.m_szSharedFolderPath)
            {
                return false;
            }
            if (this.csvSettingEncoding != other.csvSettingEncoding)
            {
                return false;
            }
            if (this.csvSettingNewLine != other.csvSettingNewLine)
            {
                return false;
            }
            if (this.csvOutputDirectory != other.csvOutputDirectory)
            {
                return false;
            }
            if (this.csvCheckMachine != other.csvCheckMachine)
            {
                return false;
            }
            if (this.csvCheckResource != other.csvCheckResource)
            {
                return false;
            }
            if (this.csvCheckManufactureNumber != other.csvCheckManufactureNumber)
            {
                return false;
            }
            if (this.csvCheckAll != other.csvCheckAll)
            {
                return false;
            }

            return true;
        }

        #region      IXmlSerializable メンバ

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Expects the reader on the formBackground start element. After Clear, it steps inside and
        /// handles one child per pass. A matched name reads the element's text, which also moves
        /// the reader past that child's end tag. An unmatched name, or a non-element node such as
        /// whitespace, is passed over with Skip. The loop stops at the parent's end tag and
        /// consumes it, so the caller's reader stands after this element.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            try
            {
                // Resetting first means an element absent from the file leaves its field at the
                // default rather than at a value from an earlier read on the same instance.
                Clear();

                // A self-closing formBackground element has no children and no separate end tag.
                // It is skipped whole and every field stays at its default.
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                // Moves from the parent start tag to its first child node.
                reader.Read();
                do
                {
                    // Only the parent's end tag can be seen here, since every child's end tag is
                    // already consumed by ReadElementContentAsString or Skip.
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        reader.Read();
                        break;
                    }

                    // Upper-casing makes the match case-insensitive: an element named labelCode
                    // and one named LABELCODE both fill label index 2.
                    switch (reader.LocalName.ToUpper())
                    {
                        case "LABELFRAMETITLE":
                            m_szControlLabels[0] = reader.ReadElementContentAsString();
                            break;
                        case "LABELCODE":
                            m_szControlLabels[2] = reader.ReadElementContentAsString();
                            break;
                        case "LABELDES":
                            m_szControlLabels[3] = reader.ReadElementContentAsString();
                            break;
                        case "LABELNOTE1":
                            m_szControlLabels[4] = reader.ReadElementContentAsString();
                            break;
                        case "LABELNOTE2":
                            m_szControlLabels[5] = reader.ReadElementContentAsString();
                            break;
                        case "LABELNOTE3":
                            m_szControlLabels[6] = reader.ReadElementContentAsString();
                            break;
                        case "LABELNOTE4":
                            m_szControlLabels[7] = reader.ReadElementContentAsString();
                            break;
                        case "LABELNOTE5":
                            m_szControlLabels[8] = reader.ReadElementContentAsString();
                            break;
                        case "LABELORDERFILES2":
                            m_szControlLabels[9] = reader.ReadElementContentAsString();
                            break;
                        case "LABELSTANDARDFILES2":
                            m_szControlLabels[10] = reader.ReadElementContentAsString();
                            break;
                        case "LABELSHAREDFILES2":
                            m_szControlLabels[11] = reader.ReadElementContentAsString();
                            break;
                        case "LABELNEWORDER2":
                            m_szControlLabels[12] = reader.ReadElementContentAsString();
                            break;
                        case "LABELBUTTONADDORDER2":
                            m_szControlLabels[13] = reader.ReadElementContentAsString();
                            break;
                        case "LABELBUTTONADDPART2":
                            m_szControlLabels[14] = reader.ReadElementContentAsString();
                            break;
                        case "LABELORDERLIST2":
                            m_szControlLabels[17] = reader.ReadElementContentAsString();
                            break;
                        case "TEXTSTANDARDFOLDERPATH":
                            m_szStandardFolderPath = reader.ReadElementContentAsString();
                            if (!Directory.Exists(m_szStandardFolderPath))
                                m_szStandardFolderPath = "";
                            break;
                        case "TEXTSHAREDFOLDERPATH":
                            m_szSharedFolderPath = reader.ReadElementContentAsString();
                            break;
                        case "TEXTORDERFOLDERPATH":
                            m_szOrderFolderPath = reader.ReadElementContentAsString();
                            break;
                        case "ACTIVETABINDEX":
                            // Convert.ToInt32 throws on text that is not a whole number, e.g. 2.5
                            // or abc. That sends the whole read to the catch, and every field goes
                            // back to its default.
                            m_nActiveTabIndex = Convert.ToInt32(reader.ReadElementContentAsString());
                            break;
                        case "LABELBUTTONADDPARTS1":
                            m_szControlLabels[15] = reader.ReadElementContentAsString();
                            break;
                        case "LABELBUTTONADDPARTS2":
                            m_szControlLabels[16] = reader.ReadElementContentAsString();
                            break;
                        case "CSVSETTINGENCODING":
                            // ReadElementContentAsInt likewise throws on non-integer text, which
                            // also leads to a full reset through the catch.
                            this.csvSettingEncoding = reader.ReadElementContentAsInt();
                            break;
                        case "CSVSETTINGNEWLINE":
                            // Only the text true, in any letter case, gives true: True becomes
                            // true, while 1 or yes becomes false.
                            this.csvSettingNewLine = reader.ReadElementContentAsString().ToLower() == "true";
                            break;
                        case "CSVTEXTOUTPUTDIRECTORY":
                            this.csvOutputDirectory = reader.ReadElementContentAsString();
                            break;
                        case "CSVCHECKMACHINE":
                            this.csvCheckMachine = reader.ReadElementContentAsString().ToLower() == "true";
                            break;
                        case "CSVCHECKRESOURCE":
                            this.csvCheckResource = reader.ReadElementContentAsString().ToLower() == "true";
                            break;
                        case "CSVCHECKMANUFACTURENUMBER":
                            this.csvCheckManufactureNumber = reader.ReadElementContentAsString().ToLower() == "true";
                            break;
                        case "CSVCHECKALL":
                            this.csvCheckAll = reader.ReadElementContentAsString().ToLower() == "true";
                            break;
                        default:
                            // Unknown elements are skipped with their whole subtree, so extra
                            // elements in the file do not stop the read.
                            reader.Skip();
                            break;
                    }
                } while (!reader.EOF);
            }
            catch (Exception) when (reader.ReadState != System.Xml.ReadState.Error)
            {
                // Any failure discards values already read and leaves only defaults, so a
                // half-read file never yields a mix of file and default values. A broken file
                // (the reader in its error state) is not swallowed: Mono's serializer would never
                // return, so the error goes to OnLoad's catch.
                Clear();
                return;
            }
        }

        /// <summary>
        /// Writes one child element per stored value under the root the serializer opens, using
        /// names that ReadXml matches after upper-casing. Label 1 is not written. The order here
        /// does not matter to ReadXml, which dispatches by name.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteElementString("labelFrameTitle", m_szControlLabels[0]);
            writer.WriteElementString("labelCode", m_szControlLabels[2]);
            writer.WriteElementString("labelDes", m_szControlLabels[3]);
            writer.WriteElementString("labelNote1", m_szControlLabels[4]);
            writer.WriteElementString("labelNote2", m_szControlLabels[5]);
            writer.WriteElementString("labelNote3", m_szControlLabels[6]);
            writer.WriteElementString("labelNote4", m_szControlLabels[7]);
            writer.WriteElementString("labelNote5", m_szControlLabels[8]);
            writer.WriteElementString("labelOrderFiles2", m_szControlLabels[9]);
            writer.WriteElementString("labelStandardFiles2", m_szControlLabels[10]);
            writer.WriteElementString("labelSharedFiles2", m_szControlLabels[11]);
            writer.WriteElementString("labelNewOrder2", m_szControlLabels[12]);
            writer.WriteElementString("labelButtonAddOrder2", m_szControlLabels[13]);
            writer.WriteElementString("labelButtonAddPart2", m_szControlLabels[14]);
            writer.WriteElementString("labelOrderList2", m_szControlLabels[17]);
            writer.WriteElementString("textOrderFolderPath", m_szOrderFolderPath);
            writer.WriteElementString("textStandardFolderPath", m_szStandardFolderPath);
            writer.WriteElementString("textSharedFolderPath", m_szSharedFolderPath);
            // ReadXml parses this back with Convert.ToInt32, so the index round-trips as a whole
            // number.
            writer.WriteElementString("activeTabIndex", m_nActiveTabIndex.ToString());
            writer.WriteElementString("labelButtonAddParts1", m_szControlLabels[15]);
            writer.WriteElementString("labelButtonAddParts2", m_szControlLabels[16]);
            writer.WriteElementString("csvSettingEncoding", this.csvSettingEncoding.ToString());
            // bool.ToString yields True or False, and lowercasing gives true or false. ReadXml
            // accepts either form because it lowercases before comparing.
            writer.WriteElementString("csvSettingNewLine", this.csvSettingNewLine.ToString().ToLower());
            writer.WriteElementString("csvTextOutputDirectory", this.csvOutputDirectory);
            writer.WriteElementString("csvCheckMachine", this.csvCheckMachine.ToString().ToLower());
            writer.WriteElementString("csvCheckResource", this.csvCheckResource.ToString().ToLower());
            writer.WriteElementString("csvCheckManufactureNumber", this.csvCheckManufactureNumber.ToString().ToLower());
            writer.WriteElementString("csvCheckAll", this.csvCheckAll.ToString().ToLower());
        }

        #endregion
    }
}
