/*
 * Embedded COM interop declarations for Office types: the Font2 dispatch interface and the
 * arrowhead style enumeration. The runtime forwards each property call to the COM object by its
 * dispatch id.
 */
namespace Microsoft.Office.Core
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System;
	using System.Security;
	using System.Runtime.InteropServices.ComTypes;
	/// <summary>
	/// ComImport with the Guid and TypeIdentifier lets this local interface stand for the Office
	/// Font2 interface, so calls on an Office font object cast to it go through COM.
	/// </summary>
	[ComImport]
	[Guid("000C039A-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Font2 : _IMsoDispObj
	{
		[DispId(2)]
		MsoTriState Bold { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(2)] set; }
		[DispId(3)]
		MsoTriState Italic { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(3)] set; }
		[DispId(9)]
		float Size { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(9)] set; }
		[DispId(30)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(30)] set; }
		[DispId(32)]
		string NameComplexScript { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(32)] set; }
		[DispId(33)]
		string NameFarEast { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(33)] set; }
	}
	[TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoArrowheadStyle")]
	public enum MsoArrowheadStyle
	{
		/// <summary>
		/// Mixed is the value Office reports when selected shapes differ; it is not a style to
		/// assign.
		/// </summary>
		msoArrowheadStyleMixed = -2,
		msoArrowheadNone = 1,
		msoArrowheadTriangle = 2,
		msoArrowheadOpen = 3,
		msoArrowheadStealth = 4,
		msoArrowheadDiamond = 5,
		msoArrowheadOval = 6
	}
}
