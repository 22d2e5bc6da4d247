// Stand-in for the msclr C++ support library and for the native half of this mixed-mode
// assembly, which C# cannot have. It holds only what the handles in src/ call.
using System;

namespace msclr.interop
{
	/// <summary>
	/// Marshalling context of a handle. No conversion runs through it here, so it owns nothing
	/// that Dispose would have to free.
	/// </summary>
	internal sealed class marshal_context : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
