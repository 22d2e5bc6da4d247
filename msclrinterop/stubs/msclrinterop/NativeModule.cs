// Stand-in for the msclr C++ support library and for the native half of this mixed-mode
// assembly, which C# cannot have. It holds only what the handles in src/ call.
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	/// <summary>
	/// The native calls of the handles: freeing a record's memory and the records' destructors.
	/// The stand-in records are opaque, so a destructor has nothing inside to tear down.
	/// </summary>
	internal static unsafe class NativeModule
	{
		/// <summary>
		/// Bit of the deleting destructor's flag that asks for the memory to be freed.
		/// </summary>
		private const uint DeleteMemoryFlag = 1u;

		/// <summary>
		/// Frees the memory of a native record.
		/// </summary>
		public static void delete(void* ptr)
		{
			Marshal.FreeHGlobal((IntPtr)ptr);
		}

		/// <summary>
		/// Scalar deleting destructor of an opaque record: the destructor has nothing to tear down,
		/// so only the memory is freed, when the flag asks for it.
		/// </summary>
		private static void DeletingDestructor(void* ptr, uint flags)
		{
			if ((flags & DeleteMemoryFlag) != 0)
			{
				delete(ptr);
			}
		}

		public static void Delete_SiSMaterial_SiSMaterial(SiSMaterial* ptr)
		{
		}

		public static void Delete_SiSAcqLiveViewOptionInfo_SiSAcqLiveViewOptionInfo(SiSAcqLiveViewOptionInfo* ptr)
		{
		}

		public static void Delete_SiSBagelItemInfo_SiSBagelItemInfo(SiSBagelItemInfo* ptr)
		{
		}

		public static void Delete_SiSConfigBlueCamInfo_SiSConfigBlueCamInfo(SiSConfigBlueCamInfo* ptr)
		{
		}

		public static void Delete_SiSConfigInEosBlueInfo_SiSConfigInEosBlueInfo(SiSConfigInEosBlueInfo* ptr)
		{
		}

		public static void Delete_SiSConfigOptionInfo_SiSConfigOptionInfo(SiSConfigOptionInfo* ptr)
		{
		}

		public static void Delete_SiSMillOptionsInfo_SiSMillOptionsInfo(SiSMillOptionsInfo* ptr)
		{
		}

		public static void Delete_SiSSidePanelItemInfo_SiSSidePanelItemInfo(SiSSidePanelItemInfo* ptr)
		{
		}

		public static void Delete_SiSThumbnailInfo_SiSThumbnailInfo(SiSThumbnailInfo* ptr)
		{
		}

		public static void Delete_SiSToolAidItemInfo_SiSToolAidItemInfo(SiSToolAidItemInfo* ptr)
		{
		}

		public static void Delete_SiSToolAidAdminItemInfo_SiSToolAidAdminItemInfo(SiSToolAidAdminItemInfo* ptr)
		{
		}

		public static void Delete_SiSAcqAreaInfo_SiSAcqAreaInfo(SiSAcqAreaInfo* ptr, uint flags)
		{
			DeletingDestructor(ptr, flags);
		}

		public static void Delete_SiSComPortDescItem_SiSComPortDescItem(SiSComPortDescItem* ptr, uint flags)
		{
			DeletingDestructor(ptr, flags);
		}
	}
}
