/*
 * Owns one native SiSThumbnailInfo through toPtr. Dispose frees it and then the marshal_context.
 * The finalizer frees only the thumbnail record, and nulling toPtr after the free makes later
 * calls do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class ThumbnailHandle : context_node_base, IDisposable
	{
		private unsafe SiSThumbnailInfo* toPtr;
		private readonly marshal_context context;

		private void Destroy()
		{
			ReleaseNative();
		}

		private unsafe void ReleaseNative()
		{
			SiSThumbnailInfo* ptr = toPtr;
			if (ptr != null)
			{
				// The destructor must run before delete so the record releases its own contents
				// before its memory is returned.
				NativeModule.Delete_SiSThumbnailInfo_SiSThumbnailInfo(ptr);
				NativeModule.delete(ptr);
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

		~ThumbnailHandle()
		{
			Dispose(false);
		}
	}
}
