/*
 * Holds the scheduling options as an XML-serializable object. Load first checks a file against the
 * ScheduleOptions schema embedded in the resources, then reads the file a second time to
 * deserialize it. Deserialize and Serialize convert to and from an in-memory string without any
 * schema check. Elements missing from the XML leave the initializer defaults in place, such as
 * Continuous for LimitType and true for Requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Valvalia.Properties;

namespace ZalriTra.Kamui.Valvalia
{
	/// <summary>
	/// The root element is named ScheduleOptions rather than after the class, so every serialized
	/// or loaded document uses that name.
	/// </summary>
	[XmlRoot("ScheduleOptions")]
	public class SchedulingOptions
	{
		/// <summary>
		/// 計算方向を取得または設定します
		/// </summary>
		[XmlElement("direction")]
		public ScheduleDirection Direction { get; set; }

		/// <summary>
		/// 平準化パターンを取得または設定します
		/// </summary>
		[XmlElement("limitType")]
		public LimitPattern LimitType { get; set; } = LimitPattern.Continuous;

		/// <summary>
		/// 開始日制約と工程並び順開始条件の優先順１を取得または設定します
		/// </summary>
		[XmlElement("earlyTarget")]
		public EarlyTarget EarlyTarget { get; set; }

		/// <summary>
		/// 終了日制約と工程並び順開始条件の優先順２を取得または設定します
		/// </summary>
		[XmlElement("lateTarget")]
		public LateTarget LateTarget { get; set; }

		/// <summary>
		/// 工程並び順定義を取得または設定します
		/// </summary>
		[XmlArray("priorities")]
		[XmlArrayItem("sortKey")]
		public List<PriorityItem> Priorities { get; set; } = new List<PriorityItem>();

		/// <summary>
		/// 必要資源を行うかいなかを取得または設定します
		/// </summary>
		[XmlElement("requirement")]
		public bool Requirement { get; set; } = true;

		/// <summary>
		/// 日付の不定期間稼働時キャパシティ使用可否を取得または設定します
		/// </summary>
		[XmlElement("requirementIndeterminate")]
		public bool RequirementIndeterminate { get; set; }

		/// <summary>
		/// カレンダー使用可否を取得または設定します
		/// </summary>
		[XmlElement("startCalendar")]
		public bool StartCalendar { get; set; }

		/// <summary>
		/// 項目分割有無を取得または設定します
		/// </summary>
		[XmlElement("split")]
		public bool Split { get; set; }

		/// <summary>
		/// 出力オプション情報
		/// </summary>
		[XmlArray("saveOptions")]
		[XmlArrayItem("saveOption")]
		public List<SaveOption> SaveOptions { get; set; } = new List<SaveOption>();

		/// <summary>
		/// 制約状況保存有無
		/// </summary>
		[XmlElement("saveConstraintStatus")]
		public bool SaveConstraintStatus { get; set; }

		/// <summary>
		/// 代替要員の配置を取得または設定します
		/// </summary>
		[XmlElement("alternativePattern")]
		public AlternativeMethod AlternativePattern { get; set; }

		/// <summary>
		/// クラッシング有無を取得または設定します
		/// </summary>
		[XmlElement("crashing")]
		public bool Crashing { get; set; }

		/// <summary>
		/// SlowDown有無を取得または設定します
		/// </summary>
		[XmlElement("slowDown")]
		public bool SlowDown { get; set; }

        /// <summary>
        /// 太線(太線優先/細線優先)を取得または設定します
        /// </summary>
        [XmlElement("thickConstraint")]
        public ThickConstraint ThickConstraint { get; set; }


		/// <summary>
		/// SchedulingOptionsクラスの新しいインスタンスを初期化します
		/// </summary>
		public SchedulingOptions()
		{

		}

		/// <summary>
		/// XMLファイルから読み込みます
		/// </summary>
		/// <param name="xmlPath">スキーマに適合しているかどうかを判断するxml</param>
		/// <returns>xmlpathのデシリアライズオブジェクト</returns>
		internal static SchedulingOptions Load(string xmlPath)
		{
			// Warnings are flagged for reporting, but no ValidationEventHandler is attached, so a
			// schema error is thrown as XmlSchemaValidationException from Read.
			var settings = new XmlReaderSettings();
			settings.ValidationType = ValidationType.Schema;
			settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
			settings.Schemas.Add(GetXmlSchema());

			// Reading to the end is the whole validation pass and nothing from it is kept. An
			// invalid file throws here, before deserialization starts.
			using (var tr = XmlReader.Create(xmlPath, settings))
			{
				while (tr.Read()) ;
			}

			var xs = new XmlSerializer(typeof(SchedulingOptions));
			// This second reader has no validation settings, so the file is opened and parsed
			// twice.
			using (var tr = XmlReader.Create(xmlPath))
			{
				return xs.Deserialize(tr) as SchedulingOptions;
			}
		}

		/// <summary>
		/// XML文字列からデシリアライズします
		/// </summary>
		/// <param name="xml">デシリアライズするxml</param>
		/// <returns>入力xmlのデシリアライズ</returns>
		internal static SchedulingOptions Deserialize(string xml)
		{
			var xs = new XmlSerializer(typeof(SchedulingOptions));
			// Unlike Load, this path skips the schema, so a string that XmlSerializer accepts but
			// the schema would reject still loads.
			return xs.Deserialize(new StringReader(xml)) as SchedulingOptions;
		}

		/// <summary>
        /// カムイオプションファイルスキーマ情報を提供します
        /// </summary>
        /// <returns>スキーマ情報</returns>
        private static XmlSchema GetXmlSchema()
		{
			using (var sr = new StringReader(Resources.ScheduleOptions))
			{
				// The callback turns any problem reported while reading the embedded schema into
				// an exception, so a faulty schema resource makes every Load call fail.
				return XmlSchema.Read(sr, (o, e) => { throw new XmlSchemaValidationException(e.Message); });
			}
		}

		/// <summary>
		/// 文字列シリアル化
		/// </summary>
		/// <returns>オブジェクトを文字列にシリアル化</returns>
		internal string Serialize()
		{
			var xs = new XmlSerializer(typeof(SchedulingOptions));
			var sw = new StringWriter();
			// The XML declaration takes its encoding from StringWriter, which reports UTF-16,
			// whatever encoding the string is later saved in.
			xs.Serialize(new XmlTextWriter(sw), this);
			return sw.ToString();
		}

		/// <summary>
		/// SchedulingOptionsのインスタンスのコピーを返します
		/// </summary>
		/// <returns>コピーオブジェクト</returns>
		internal SchedulingOptions Clone()
		{
			// Enum and bool values are copied. ToList gives the clone its own lists, so adding or
			// removing entries leaves the original unchanged. The elements themselves are shared,
			// though: setting Key on a PriorityItem taken from the clone also changes the
			// original.
			var clone = new SchedulingOptions()
			{
				Direction = this.Direction,
				LimitType = this.LimitType,
				EarlyTarget = this.EarlyTarget,
				LateTarget = this.LateTarget,
				Priorities = this.Priorities.ToList(),
				Requirement = this.Requirement,
				RequirementIndeterminate = this.RequirementIndeterminate,
				StartCalendar = this.StartCalendar,
				Split = this.Split,
				SaveOptions = this.SaveOptions.ToList(),
				SaveConstraintStatus = this.SaveConstraintStatus,
				AlternativePattern = this.AlternativePattern,
				Crashing = this.Crashing,
				SlowDown = this.SlowDown,
                ThickConstraint = this.ThickConstraint,
			};
			return clone;

		}
	}
}
