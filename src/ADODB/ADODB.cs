namespace ADODB
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Reflection;

		/// <summary>
		/// The base of Connection15; no member of it is called.
		/// </summary>
		[TypeIdentifier]
		[Guid("00000534-0000-0010-8000-00AA006D2EA4")]
		[ComImport]
		public interface _ADO
		{
		}

		/// <summary>
		/// Local COM type declarations carrying only ConnectionString; TypeIdentifier lets them
		/// stand for the ADO interfaces of the same Guid at run time.
		/// </summary>
		[TypeIdentifier]
		[Guid("00000515-0000-0010-8000-00AA006D2EA4")]
		[DefaultMember("ConnectionString")]
		[ComImport]
		public interface Connection15 : _ADO
		{
			[DispId(0)]
			string ConnectionString
			{
				[MethodImpl(MethodImplOptions.InternalCall)]
				[DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall)]
				[DispId(0)]
				[param: In, MarshalAs(UnmanagedType.BStr)]
				set;
			}
		}

		/// <summary>
		/// The cast targets in SessionControl; ConnectionString is redeclared with the same DispId
		/// so calls through this interface reach the same property.
		/// </summary>
		[TypeIdentifier]
		[DefaultMember("ConnectionString")]
		[Guid("00000550-0000-0010-8000-00AA006D2EA4")]
		[ComImport]
		public interface _Connection : Connection15
		{
			[DispId(0)]
			new string ConnectionString
			{
				[MethodImpl(MethodImplOptions.InternalCall)]
				[DispId(0)]
				[return: MarshalAs(UnmanagedType.BStr)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall)]
				[DispId(0)]
				[param: In, MarshalAs(UnmanagedType.BStr)]
				set;
			}
		}

		/// <summary>
		/// The coclass interface of the Connection object (CLSID 00000514-0000-0010-8000-00AA006D2EA4),
		/// which the editors create by that CLSID. It shares the Guid of its default interface, so it
		/// carries no TypeIdentifier of its own.
		/// </summary>
		[Guid("00000550-0000-0010-8000-00AA006D2EA4")]
		[ComImport]
		public interface Connection : _Connection
		{
		}
}
