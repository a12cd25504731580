/*
 * Writes rows of values as CSV text. Strings are quoted with inner quotes doubled, the three time
 * wrapper types are formatted by date rules set from timeUnit, and other values use ToString.
 * OutputCsvData creates or overwrites the file and passes its stream down to the TextWriter
 * overload, which writes the rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Kouteizu.DataType;

namespace ProcessTemplate
{
	public class CsvWriter : ICsvWriter
	{
        private Encoding encoding;
        private string newline;
        private readonly string dateFormat;
        private readonly bool finishTimeAdjusting;

		public CsvWriter(Encoding encoding, bool crlf, int timeUnit)
		{
            this.encoding = encoding;
            newline = crlf ? "\r\n" : "\n";
            // A timeUnit of 60 or less keeps hours and minutes; above that, only the date is
            // written and finish times are pulled back one second.
            if (timeUnit <= 60)
            {
                dateFormat = "yyyy/MM/dd HH:mm";
                finishTimeAdjusting = false;
            }
            else
            {
                dateFormat = "yyyy/MM/dd";
                finishTimeAdjusting = true;
            }
		}

		public virtual void OutputCsvData(string path, List<object[]> data)
		{
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				WriteData(fs, data);
			}
		}

		public void WriteData(Stream fs, List<object[]> data)
		{
			// Disposing the StreamWriter also closes the stream that was passed in.
			using (StreamWriter sw = new StreamWriter(fs, encoding))
				WriteData(sw, data);
		}

        internal void WriteData(TextWriter sw, List<object[]> data)
        {
			foreach (object[] line in data)
			{
				int rest = 0;
				foreach (object o in line)
                {
                    // A null value writes nothing but still gets its separator, which leaves an
                    // empty field.
                    if (o != null)
                    {
					if (o is String || o is UPString)
					{
						sw.Write('\"');
						sw.Write(o.ToString().Replace("\"", "\"\""));
						sw.Write('\"');
					}
					else if (o is OutputTime)
					{
						// The output date always uses the date-only format, whatever timeUnit was.
						sw.Write(((OutputTime)o).ToString("yyyy/MM/dd"));
					}
					else if (o is StartTime)
					{
						sw.Write(((StartTime)o).ToString(dateFormat));
					}
					else if (o is FinishTime)
					{
						sw.Write(((FinishTime)o).ToString(dateFormat, finishTimeAdjusting));
					}
					else
					{
						sw.Write(o.ToString());
					}
                    }

					rest++;
					// rest counts the fields written so far: a row of three fields gives a,b,c and
					// then the newline, and an empty row writes nothing at all.
					if (rest < line.Length)
						sw.Write(',');
					else
						sw.Write(newline);
				}
			}
        }
	}

    internal class OutputTime
    {
        private DateTime dt;

        public OutputTime(DateTime dt)
        {
            this.dt = dt;
        }

        public string ToString(string format)
        {
            return dt.ToString(format);
        }

        public override string ToString()
        {
            return String.Format("OutputTime({0})", dt.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }

    internal class StartTime
    {
        private DateTime dt;

        public StartTime(DateTime dt)
        {
            this.dt = dt;
        }

        public string ToString(string format)
        {
            return dt.ToString(format);
        }

        public override string ToString()
        {
            return String.Format("StartTime({0})", dt.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }

    internal class FinishTime
    {
        private DateTime dt;
        private static readonly TimeSpan adjustment = new TimeSpan(0, 0, 1);

        public FinishTime(DateTime dt)
        {
            this.dt = dt;
        }

        public string ToString(string format, bool adjusting)
        {
            // With date-only output, subtracting one second makes a finish at exactly 00:00:00
            // print as the date before, since it becomes 23:59:59 of the prior day.
            if (adjusting)
                return (dt - adjustment).ToString(format);
            return dt.ToString(format);
        }

        public override string ToString()
        {
            return String.Format("FinishTime({0})", dt.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
