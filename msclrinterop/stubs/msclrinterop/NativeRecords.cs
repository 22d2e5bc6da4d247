// Stand-in for the msclr C++ support library and for the native half of this mixed-mode
// assembly, which C# cannot have. It holds only what the handles in src/ call.

namespace msclr.interop
{
	// The native records that the handles point at. Their layout lives on the native side, so
	// here they are opaque.
	internal struct NativeBuffer { }
	internal struct NativeCache { }
	internal struct NativeFilter { }
	internal struct NativeFrame { }
	internal struct NativeGauge { }
	internal struct NativeGroup { }
	internal struct NativeIndex { }
	internal struct NativeList { }
	internal struct NativeLock { }
	internal struct NativeMap { }
	internal struct NativeMatrix { }
	internal struct NativeModel { }
	internal struct NativeNode { }
	internal struct NativePlayer { }
	internal struct NativeQueue { }
	internal struct NativeSession { }
	internal struct NativeTable { }
	internal struct NativeTimer { }
	internal struct NativeVector { }
	internal struct SiSAcqAreaInfo { }
	internal struct SiSAcqLiveViewOptionInfo { }
	internal struct SiSBagelItemInfo { }
	internal struct SiSBaudRateDescItem { }
	internal struct SiSComPortDescItem { }
	internal struct SiSConfigBlueCamInfo { }
	internal struct SiSConfigInEosBlueInfo { }
	internal struct SiSConfigOptionInfo { }
	internal struct SiSInterfaceDescItem { }
	internal struct SiSMaterial { }
	internal struct SiSMillModeInfo { }
	internal struct SiSMillOptionsInfo { }
	internal struct SiSRestorationTypeInfo { }
	internal struct SiSSidePanelItemInfo { }
	internal struct SiSThumbnailInfo { }
	internal struct SiSToolAidAdminItemInfo { }
	internal struct SiSToolAidItemInfo { }
	internal struct SiSToothInfo { }
}
