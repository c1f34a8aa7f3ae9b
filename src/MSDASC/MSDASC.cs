namespace MSDASC
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

		/// <summary>
		/// Local COM type declarations of the OLE DB service components' Data Link dialog; the
		/// dual interface declares its members in vtable order.
		/// </summary>
		[TypeIdentifier]
		[Guid("2206CCB2-19C1-11D1-89E0-00C04FD7A829")]
		[ComImport]
		public interface IDataSourceLocator
		{
			[DispId(0x60020000)]
			int hWnd
			{
				[MethodImpl(MethodImplOptions.InternalCall)]
				[DispId(0x60020000)]
				get;
				[MethodImpl(MethodImplOptions.InternalCall)]
				[DispId(0x60020000)]
				[param: In]
				set;
			}

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020002)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			object PromptNew();

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x60020003)]
			[return: MarshalAs(UnmanagedType.VariantBool)]
			bool PromptEdit([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppADOConnection);
		}

		/// <summary>
		/// The Data Links object (CLSID 2206CDB2-19C1-11D1-89E0-00C04FD7A829), which the editors
		/// create by that CLSID and cast to this coclass interface. It shares the Guid of its default
		/// interface, so it carries no TypeIdentifier of its own.
		/// </summary>
		[Guid("2206CCB2-19C1-11D1-89E0-00C04FD7A829")]
		[ComImport]
		public interface DataLinks : IDataSourceLocator
		{
		}
}
