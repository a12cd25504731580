// Stand-in for the product library's resource master and availabilities: A_RDEF (CODE, DES) and
// A_AV (S_CODE, S_DFRA, S_DTOA, S_QTYA), and the document units kept in the options row A_ODOC
// (UNIT_CAL calendar unit, UNIT_RES resource unit, UNIT_DU duration display unit; all minutes).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Kouteizu.DataType;
using Kouteizu.Network;

namespace Kouteizu.Network
{
    /// <summary>A resource of the master: its code and its name.</summary>
    public class ResourceDefinition
    {
        public UPString Code { get; internal set; }
        public string Name { get; internal set; }
    }

    public partial class KZDocument
    {
        public IEnumerable<ResourceDefinition> GetResources()
        {
            return Storage.Rows(KZDataSet, "A_RDEF").Select(r => new ResourceDefinition
            {
                Code = KZConvert.To<UPString>(r["CODE"]),
                Name = KZConvert.To<string>(r["DES"]),
            }).ToList();
        }

        /// <summary>An option of A_ODOC in minutes, or the default when it is not set.</summary>
        internal int GetUnit(string column, int defaultMinutes)
        {
            object value = GetOption(column);
            return value == null ? defaultMinutes : KZConvert.To<int>(value);
        }

        /// <summary>The resource unit in minutes; the calendar unit when it is not set.</summary>
        public int GetResourceUnit() { return GetUnit("UNIT_RES", GetUnit("UNIT_CAL", 60)); }
    }
}

namespace Kouteizu.NetworkCommand
{
    /// <summary>A quantity of a resource available from From until To.</summary>
    public class ResourceAvailability
    {
        public UPString Code { get; internal set; }
        public DateTime From { get; internal set; }
        public DateTime To { get; internal set; }
        public double Quantity { get; internal set; }
    }

    public partial class KZCommand
    {
        /// <summary>The scheduling time unit in minutes (an hour when it is not set).</summary>
        public int CalendarUnit { get { return Document.GetUnit("UNIT_CAL", 60); } }

        /// <summary>The unit durations are shown in, in minutes (a day when it is not set).</summary>
        public int DurationDisplayUnit { get { return Document.GetUnit("UNIT_DU", 1440); } }

        public IEnumerable<ResourceAvailability> GetResourceAvailabilities()
        {
            return Storage.Rows(Document.KZDataSet, "A_AV").Select(r => new ResourceAvailability
            {
                Code = KZConvert.To<UPString>(r["S_CODE"]),
                From = KZConvert.To<DateTime>(r["S_DFRA"]),
                To = KZConvert.To<DateTime>(r["S_DTOA"]),
                Quantity = KZConvert.To<double>(r["S_QTYA"]),
            }).ToList();
        }
    }
}
