/*
 * Drives an Excel session through COM interop: the constructor starts a hidden Excel, adds a
 * workbook and renames its first worksheet, and most cell, border, page and font methods then act
 * on whatever the Sheet property currently holds, which AddSheet and SelectSheet replace. Regions
 * are given as a top-left row and column plus a height and width counted in cells, which MakeRange
 * turns into Excel Range objects, and ToRectangle turns them into point coordinates on the sheet.
 * Release ends normal use by selecting A1 and dropping references without quitting Excel, while
 * ExceptionRelease closes every workbook without prompts and quits.
 */
using System;
using System.Drawing;
using E = Microsoft.Office.Interop.Excel;

namespace ZalriTra.GanttWithSCurve
{
  public class ExcelHelper
  {
    internal E.Application App { get; private set; }
    E.Workbook Book { get; set; }
    public E.Worksheet Sheet { get; private set; }
    Font StandardFont { get; set; }

    /// <summary>Excelを起動する。</summary>
    public ExcelHelper()
    {
      App = new E.Application();
      App.Visible = false;
      Book = App.Workbooks.Add(Type.Missing);
      // Worksheets is 1-based, and index 1 is the first sheet of the workbook just added.
      Sheet = App.Worksheets[1];
      Sheet.Name = "Gantt";
    }

    /// <summary>Excelを使い終わったときに呼び、参照を解除する。</summary>
    public void Release()
    {
      SelectCell(1, 1);
      Sheet = null;
      Book = null;
      App = null;
    }

    public void ExceptionRelease()
    {
      // With alerts off, closing unsaved workbooks raises no save prompt that would block Quit.
      App.DisplayAlerts = false;
      App.Workbooks.Close();
      App.Quit();
    }

    /// <summary>
    /// The font is kept for GetStandardFont and applied to every cell of the current Sheet only,
    /// not to sheets added later.
    /// </summary>
    public void SetFont(Font standardFont)
    {
      StandardFont = standardFont;
      var f = Sheet.Cells.Font;
      f.Name = standardFont.Name;
      f.Size = standardFont.SizeInPoints;
      f.Bold = standardFont.Bold;
      f.Italic = standardFont.Italic;
    }

    public Font GetStandardFont()
    {
      return StandardFont;
    }

    /// <summary>
    /// Calling with false, false hides Excel and stops redraws while many interop calls run.
    /// </summary>
    internal void SetStatus(bool visible, bool update)
    {
      App.Visible = visible;
      App.ScreenUpdating = update;
    }

    internal void PageSetup()
    {
      var ps = Sheet.PageSetup;
      ps.PaperSize = E.XlPaperSize.xlPaperA3;
      ps.Orientation = E.XlPageOrientation.xlLandscape;
      // Zoom must be false for FitToPagesWide and FitToPagesTall to apply, so the sheet prints on
      // one A3 landscape page.
      ps.Zoom = false;
      ps.FitToPagesWide = 1;
      ps.FitToPagesTall = 1;
    }

    #region セル操作

    /// <summary>列の幅を変える。</summary>
    public void SetColumnWidth(int col1, int col2, double width)
    {
      // col1 and col2 are inclusive, e.g. col1 3 and col2 5 give a range three columns wide
      // covering columns C to E.
      MakeRange(1, col1, 1, col2 - col1 + 1).ColumnWidth = width;
    }

    public void SetRowHeight(double height)
    {
      // Sets the height of every row on the current sheet.
      Sheet.Rows.RowHeight = height;
    }

    public void SetRowHeight(int row, double height)
    {
      Sheet.Rows[row].RowHeight = height;
    }

    void SelectCell(int row, int col)
    {
      Sheet.Cells[row, col].Select();
    }

    public void SetValue(int row, int col, object value)
    {
      Sheet.Cells[row, col].Value = value;
    }

    public void SetFormula(int row, int col, string formula)
    {
      // The formula is read in R1C1 notation, so references such as R[-1]C are relative to this
      // cell.
      Sheet.Cells[row, col].FormulaR1C1 = formula;
    }

    public void SetNumberFormat(int r, int c, int h, int w, string format)
    {
      MakeRange(r, c, h, w).NumberFormatLocal = format;
    }

    public void AlignCenter(int row, int col, int height, int width)
    {
      MakeRange(row, col, height, width).HorizontalAlignment = E.XlHAlign.xlHAlignCenter;
    }

    /// <summary>
    /// No cells are merged: wider ranges get centre-across-selection, taller ones distributed
    /// vertical alignment, and a 1x1 range is left unchanged.
    /// </summary>
    public void MergeCells(int row, int col, int h, int w)
    {
      var r = MakeRange(row, col, h, w);
      if (w > 1)
        r.HorizontalAlignment = E.XlHAlign.xlHAlignCenterAcrossSelection;
      if (h > 1)
        r.VerticalAlignment = E.XlVAlign.xlVAlignDistributed;
    }

    E.Range MakeRange(int row, int col, int height, int width)
    {
      return MakeRange(Sheet, row, col, height, width);
    }

    public E.Range MakeRange(E.Worksheet worksheet, int r, int c, int h, int w)
    {
      // h and w count cells, e.g. r 2, c 3, h 4, w 2 spans Cells[2,3] to Cells[5,4].
      return worksheet.Range[worksheet.Cells[r, c], worksheet.Cells[r + h - 1, c + w - 1]];
    }

    public RectangleF ToRectangle(int row, int col, int height, int width)
    {
      var r = MakeRange(row, col, height, width);
      return new RectangleF((float)r.Left, (float)r.Top, (float)r.Width, (float)r.Height);
    }

    public RectangleF ToRectangle(float row, float col, float height, float width)
    {
      // row, colは行、列が入った座標
      // 整数部が行、列の番号
      // 小数部が左上の何％？みたいなもの
      var top = Sheet.Cells[(int)row, (int)col];
      // The integer part picks the cell and the fraction moves into it, e.g. col 4.25 gives column
      // 4's Left plus a quarter of its Width.
      float x = Convert.ToSingle(top.Left) + Convert.ToSingle(top.Width) * (col % 1);
      float y = Convert.ToSingle(top.Top) + Convert.ToSingle(top.Height) * (row % 1);

      // The far corner is found the same way, e.g. row 3.5 with height 1 ends halfway down row 4.
      var bottom = Sheet.Cells[(int)(row + height), (int)(col + width)];
      float x2 = Convert.ToSingle(bottom.Left) + Convert.ToSingle(bottom.Width) * ((col + width) % 1);
      float y2 = Convert.ToSingle(bottom.Top) + Convert.ToSingle(bottom.Height) * ((row + height) % 1);
      return new RectangleF(x, y, x2 - x, y2 - y);
    }
    #endregion

    #region 罫線
    public void MakeFrame(int row, int col, int height, int width
      , ExcelBorder outer = ExcelBorder.Thin
      , ExcelBorder insideVertical = ExcelBorder.None
      , ExcelBorder insideHorizontal = ExcelBorder.None)
    {
      var borders = MakeRange(row, col, height, width).Borders;
      // Outer sets all four edges, and inside lines apply only between cells of the range.
      if (outer != ExcelBorder.None)
      {
        SetBorder(borders[E.XlBordersIndex.xlEdgeTop], outer);
        SetBorder(borders[E.XlBordersIndex.xlEdgeLeft], outer);
        SetBorder(borders[E.XlBordersIndex.xlEdgeRight], outer);
        SetBorder(borders[E.XlBordersIndex.xlEdgeBottom], outer);
      }
      if (insideHorizontal != ExcelBorder.None)
      {
        SetBorder(borders[E.XlBordersIndex.xlInsideHorizontal], insideHorizontal);
      }
      if (insideVertical != ExcelBorder.None)
      {
        SetBorder(borders[E.XlBordersIndex.xlInsideVertical], insideVertical);
      }
    }

    public void DrawHorizontalLine(int row, int col1, int col2, ExcelBorder border = ExcelBorder.Thin)
    {
      var borders = MakeRange(row, col1, 1, col2 - col1 + 1).Borders;
      // The horizontal line is the top edge of the cells from col1 to col2, so it sits above the
      // row.
      SetBorder(borders[E.XlBordersIndex.xlEdgeTop], border);
    }

    public void DrawVerticalLine(int row1, int row2, int col, ExcelBorder border = ExcelBorder.Thin)
    {
      var borders = MakeRange(row1, col, row2 - row1 + 1, 1).Borders;
      // The vertical line is the left edge of column col from row1 to row2.
      SetBorder(borders[E.XlBordersIndex.xlEdgeLeft], border);
    }

    void SetBorder(E.Border border, ExcelBorder borderStyle)
    {
      // None and any unlisted value clear the line, while the other styles set only the weight.
      switch (borderStyle)
      {
        case ExcelBorder.None:
        default:
          border.LineStyle = E.XlLineStyle.xlLineStyleNone;
          break;
        case ExcelBorder.HairLine:
          border.Weight = E.XlBorderWeight.xlHairline;
          break;
        case ExcelBorder.Thin:
          border.Weight = E.XlBorderWeight.xlThin;
          break;
        case ExcelBorder.Medium:
          border.Weight = E.XlBorderWeight.xlMedium;
          break;
        case ExcelBorder.Thick:
          border.Weight = E.XlBorderWeight.xlThick;
          break;
      }
    }
    #endregion

    #region シート操作

    /// <summary>シートを追加する。追加したシートがSheetになる。</summary>
    public void AddSheet(string name)
    {
      // Passing the current Sheet as the After argument places the new sheet right after it.
      Sheet = Book.Worksheets.Add(Type.Missing, Sheet, Type.Missing, Type.Missing);
      Sheet.Name = name;
      Sheet.Select();
    }

    /// <summary>シートを選択する。Sheetには選択したSheetが入る。</summary>
    public void SelectSheet(int i)
    {
      // i is 1-based, like Excel's Worksheets collection.
      Sheet = Book.Worksheets[i];
      Sheet.Select();
    }

    public E.Worksheet GetSheet(string name)
    {
      return Book.Worksheets[name];
    }
    #endregion

    #region グラフオブジェクト操作
    /// <summary>
    /// Excel returns null here when no chart is active.
    /// </summary>
    public E.Chart ActiveChart { get { return App.ActiveChart; } }
    #endregion
  }
}
