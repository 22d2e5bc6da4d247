// Stand-in for the msclr C++ support library and for the native half of this mixed-mode
// assembly, which C# cannot have. It holds only what the handles in src/ call.

namespace msclr.interop
{
	/// <summary>
	/// Base class of the handles that own a native record.
	/// </summary>
	internal abstract class context_node_base
	{
	}
}
