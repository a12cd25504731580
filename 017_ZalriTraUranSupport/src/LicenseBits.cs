/*
 * Named single-bit flags, bits 0 through 16, combined into one unsigned mask; a caller passes one
 * or more, and the check succeeds only when every requested bit is set in the decoded key.
 */
using System;

namespace ZalriTra.Uran.Support
{
    [Flags]
    public enum LicenseBits : uint
    {
        ValidLicense = 1 << 0,
        PurchasedViewer = 1 << 1,
        EnterpriseLicense = 1 << 2,
        VirtualMachine = 1 << 3,
        FloatingLicense = 1 << 4,
        StandardTools = 1 << 5,
        ExcelBarChart = 1 << 6,
        ToolMenuEditor = 1 << 7,
        BarChartFactory = 1 << 8,
        KanagataIchiban = 1 << 9, // 型番一番！
        PlanowPlus = 1 << 10,
        MPlusOption = 1 << 11,
        BcfTodoList = 1 << 12,
        Normal = 1 << 13,
        WBS = 1 << 14,
        ZalriTra_Authoring = 1 << 15,
        Web明細化支援 = 1 << 16
    }
}
