/*
 * Splits CSV text into records of string fields by moving one position through the text and, for
 * each field, choosing a quoted or an unquoted reader. Quoted fields may contain commas and line
 * breaks and use a doubled quote for a literal quote. Unquoted fields end at the next comma or
 * line feed.
 */
using System;
using System.Collections;

namespace Zalritra.Planow
{
    public class CSVAnalyzer
    {
        /// <summary>
        /// Returns an ArrayList of ArrayLists of strings. Example: a, "b""c" ,d then LF then 1
        /// gives [a, b"c, d] and [1]. Empty text gives one record holding one empty field, and a
        /// trailing comma adds an empty last field.
        /// </summary>
        public static ArrayList CsvToArrayList(string csvText)
        {
            //最後の改行は切り捨て
            csvText = csvText.Trim(new char[]{'\r', '\n'});
            ArrayList alRecords = new ArrayList(); // CSVレコード（ = ArrayList）のArrayList
            ArrayList alFields = new ArrayList(); // レコードの各フィールドのArrayList

            int iLen   = csvText.Length;

            int iPos   = 0;    // 解析中フィールドの先頭位置
            int iPos2  = 0;    // 解析中のcsvTextの位置

            string field = "" ;

            while (true)
            {
                // 空白文字を読み飛ばす
                while (iPos < iLen && (csvText[iPos] == ' ' || csvText[iPos] == '\t'))
                {
                    iPos++;
                }

                // "文字が出現するフィールドの処理
                if (iPos < iLen && csvText[iPos] == '\"')
                {
                    //対応する"文字を探す
                    iPos2 = iPos;

                    while (true)
                    {
                        // A quote with no closing partner anywhere later in the text throws
                        // ApplicationException.
                        iPos2 = csvText.IndexOf('\"', iPos2+1);
                        if (iPos2 < 0) {
                            throw new ApplicationException("\"が不正");
                        }

                        // " が連続したときは無視して続行
                        if (iPos2 + 1 == iLen || csvText[iPos2 + 1] != '\"')
                        {
                            break;
                        }

                        // The next character is also a quote, so the pair is an escaped quote;
                        // this skips its second half and the search goes on after it.
                        iPos2++;
                    }

                    // iPos2 は終端の " の位置に移動した．
                    field = csvText.Substring(iPos, iPos2 - iPos +1);
                    field = field.Substring(1, field.Length -2).Replace("\"\"","\"");
                    
                    // iPos2 の位置から、次の , が来るまでの文字は読み飛ばす
                    iPos2++;
                    // Text between the closing quote and the next comma or line feed, such as
                    // spaces or a CR, is dropped.
                    while (iPos2 < iLen && csvText[iPos2] != ',' && csvText[iPos2] != '\n')
                    {
                        iPos2++;
                    }
                }
                // " が現れないフィールドでは , か \n が次に現れる場所までがフィールド
                else
                {
                    iPos2 = iPos;
                    while (iPos2 < iLen && csvText[iPos2] != ',' && csvText[iPos2] != '\n')
                    {
                        iPos2++;
                    }

                    field = csvText.Substring(iPos, iPos2 - iPos);
                    // TrimEnd also removes the CR of a CRLF line ending, so CRLF files parse like
                    // LF files.
                    field = field.TrimEnd();
                }

                alFields.Add(field); // フィールドの内容を記憶する

                // \n が現れる位置ならば，行を変える
                if (iPos2 >= iLen || csvText[iPos2] == '\n')
                {
                    alFields.TrimToSize();
                    alRecords.Add(alFields);
                    // The new list starts with the previous record's field count as its capacity.
                    alFields = new ArrayList(alFields.Count);
                    if (iPos2 >= iLen)
                    {
                        break;
                    }
                }

                iPos = iPos2 + 1; // , または \n を飛ばす
            }

            alRecords.TrimToSize();
            
            return alRecords;
        }
    }
}
