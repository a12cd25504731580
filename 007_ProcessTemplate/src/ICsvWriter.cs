/*
 * Declares one operation that takes a path and rows of object arrays.
 */
using System.Collections.Generic;

namespace ProcessTemplate
{
	internal interface ICsvWriter
	{
		void OutputCsvData(string path, List<object[]> data);
	}
}
