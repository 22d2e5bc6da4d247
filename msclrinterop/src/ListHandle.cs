/*
 * Holds a NativeList pointer and a marshal_context. Dispose releases both, the context inside a
 * finally. The finalizer releases just the native pointer through ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal partial class ListHandle : context_node_base, IDisposable
	{
		private unsafe NativeList* toPtr;
		private readonly marshal_context context;

		private void Destroy()
		{
			ReleaseNative();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					// Only the explicit path reaches this, since managed objects may already be
					// finalized during finalization.
					context.Dispose();
				}
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~ListHandle()
		{
			Dispose(false);
		}
	}
}
