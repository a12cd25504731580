/*
 * Drives a hidden Excel instance to build and format one worksheet, addressing cells and ranges by
 * A1-style strings such as "B2:D4". The constructor opens a workbook, copies the given font into
 * its Normal style so it becomes the sheet's default, and keeps the first worksheet in Sheet for
 * every later call. ExceptionRelease closes and quits Excel, while Release only selects A1 and
 * drops both references, so it must come last.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using Font = System.Drawing.Font;

namespace ZalriTra.ExcelBarChart {
    public class ExcelHelper {
        internal Application App { get; private set; }
        internal Worksheet Sheet { get; private set; }
        private Font StandardFont { get; }

        public ExcelHelper(Font standardFont) {
            StandardFont = standardFont;
            App = new Application();
            App.Visible = false;
            // The workbook from Add() is not kept; only its Normal style is changed here, which
            // sets the default font for every cell.
            Style standardStyle = App.Workbooks.Add().Styles["Normal"];
            standardStyle.Font.Name = standardFont.Name;
            // Excel gets whole points; Math.Round rounds halves to even, so 10.5pt becomes 10 and
            // 11.5pt becomes 12.
            standardStyle.Font.Size = Math.Round(standardFont.SizeInPoints);
            // Bold and italic are only switched on, never off, so a non-bold font leaves the
            // style's existing setting.
            if (standardFont.Bold) {
                standardStyle.Font.Bold = MsoTriState.msoTrue;
            }
            if (standardFont.Italic) {
                standardStyle.Font.Italic = MsoTriState.msoTrue;
            }
            Sheet = App.Worksheets[1];
        }

        public void Release() {
            // After this, App and Sheet are null and any other member will throw, so call it after
            // all other work.
            Sheet["A1"].Select();
            Sheet = null;
            App = null;
        }

        public void ExceptionRelease() {
            // Without this, closing unsaved workbooks would raise a save prompt and stop the
            // shutdown.
            App.DisplayAlerts = false;
            App.Workbooks.Close();
            App.Quit();
        }

        internal void SetStatus(bool visible, bool update) {
            App.Visible = visible;
            App.ScreenUpdating = update;
        }

        internal void PageSetup(XlPageOrientation orientation, object paperSize, bool zoom, int fitToPagesWide, int fitToPagesTall) {
            PageSetup pageSetup = Sheet.PageSetup;
            pageSetup.Orientation = orientation;
            // paperSize must box an XlPaperSize or its underlying int, or the unboxing cast
            // throws.
            pageSetup.PaperSize = (XlPaperSize)paperSize;
            // With zoom false, Excel scales the printout by the FitToPagesWide and FitToPagesTall
            // counts instead.
            pageSetup.Zoom = zoom;
            pageSetup.FitToPagesWide = fitToPagesWide;
            pageSetup.FitToPagesTall = fitToPagesTall;
        }

        internal int GetColumnsCount() {
            return Sheet.Columns.Count;
        }

        internal void SetValue2(string point, string value) {
            Sheet[point].Value2 = value;
        }

        internal void MergeCells(string point) {
            Range range = Sheet[point];
            // Merged ranges are also centred horizontally, so callers need no separate alignment
            // call for titles.
            range.MergeCells = true;
            range.HorizontalAlignment = XlHAlign.xlHAlignCenter;
        }

        internal void SetValuePosition(string point, XlHAlign horizontalAlignment = XlHAlign.xlHAlignCenter, XlVAlign verticalAlignment = XlVAlign.xlVAlignCenter) {
            Range range = Sheet[point];
            range.HorizontalAlignment = horizontalAlignment;
            range.VerticalAlignment = verticalAlignment;
        }

        internal void SetBackColor(string point, int colorIndex) {
            Interior interior = Sheet[point].Interior;
            interior.ColorIndex = colorIndex;
            interior.Pattern = XlPattern.xlPatternSolid;
            interior.PatternColorIndex = 2;
        }

        internal void SetLine(string point, XlBordersIndex index, XlLineStyle lineStyle = XlLineStyle.xlContinuous, XlBorderWeight weight = XlBorderWeight.xlThin, XlColorIndex colorIndex = XlColorIndex.xlColorIndexAutomatic) {
            Border border = Sheet[point].Borders[index];
            border.LineStyle = lineStyle;
            border.Weight = weight;
            border.ColorIndex = colorIndex;
        }

        internal double GetWidth() {
            return Sheet.Columns.Width;
        }

        internal double GetWidth(string point) {
            return Sheet[point].Width;
        }

        /// <summary>
        /// ColumnWidth is measured in characters of the Normal style's font, while Width and
        /// RowHeight are in points.
        /// </summary>
        internal double GetColumnWidth() {
            return Sheet.Columns.ColumnWidth;
        }

        internal double GetColumnWidth(string point) {
            return Sheet[point].ColumnWidth;
        }

        internal void SetColumnWidth(double width) {
            Sheet.Columns.ColumnWidth = width;
        }

        internal void SetColumnWidth(string point, double width) {
            Sheet[point].ColumnWidth = width;
        }

        internal double GetRowHeight() {
            return Sheet.Rows.RowHeight;
        }

        internal double GetRowHeight(string point) {
            return Sheet[point].RowHeight;
        }

        internal void SetRowHeight(double height) {
            Sheet.Rows.RowHeight = height;
        }

        internal void SetRowHeight(string point, double height) {
            Sheet[point].RowHeight = height;
        }

        /// <summary>
        /// Top is the distance in points from the sheet's top edge to the cell.
        /// </summary>
        internal double GetTargetCellTop(string point) {
            return Sheet[point].Top;
        }
    }
}
