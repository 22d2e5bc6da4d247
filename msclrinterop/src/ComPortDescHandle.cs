/*
 * Wraps one native SiSComPortDescItem in toPtr. ReleaseNative frees it with one native call and
 * nulls toPtr, which Dispose and the finalizer both rely on to make repeated releases harmless.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class ComPortDescHandle : context_node_base, IDisposable
	{
		private unsafe SiSComPortDescItem* toPtr;
		private readonly marshal_context context;

		private void Destroy()
		{
			ReleaseNative();
		}

		private unsafe void ReleaseNative()
		{
			SiSComPortDescItem* ptr = toPtr;
			if (ptr != null)
			{
				NativeModule.Delete_SiSComPortDescItem_SiSComPortDescItem(ptr, 1u);
				toPtr = null;
			}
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
					// The context is disposed only on the explicit path, and in a finally so a
					// failing native free cannot skip it.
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

		~ComPortDescHandle()
		{
			Dispose(false);
		}
	}
}
