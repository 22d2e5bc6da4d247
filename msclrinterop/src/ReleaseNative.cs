/*
 * Gives each of twenty-four handle classes the same private ReleaseNative, which hands the record
 * at toPtr to NativeModule.delete and then sets toPtr to null. NativeModule.delete frees through
 * Marshal.FreeHGlobal, so toPtr must hold memory that allocator can release. The twenty-four
 * bodies are identical, so a change to the release steps has to be copied into every class to keep
 * the handles consistent.
 */
namespace msclr.interop
{
	// The release half of the handles whose native record needs no destructor call: the memory
	// is freed and the pointer cleared, so a second Dispose, or a finalizer after Dispose, does
	// nothing.

	internal partial class BaudRateDescHandle
	{
		private unsafe void ReleaseNative()
		{
			// The null test also covers a handle whose toPtr was never set, so calling
			// ReleaseNative on it frees nothing.
			if (toPtr != null)
			{
				// Freeing has to come before clearing: clearing first would drop the only
				// reference to the record, which then stays allocated.
				NativeModule.delete(toPtr);
				// Clearing toPtr is what makes the null test above fail on every later call, so
				// the same block is never freed twice.
				toPtr = null;
			}
		}
	}

	internal partial class BufferHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class CacheHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class FilterHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class FrameHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class GaugeHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class GroupHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class IndexHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class InterfaceDescHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class ListHandle
	{
		/// <summary>
		/// ListHandle needs no teardown of its own beyond freeing, so it shares the same two steps.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class LockHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class MapHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class MatrixHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class MillModeHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class ModelHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class NodeHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class PlayerHandle
	{
		/// <summary>
		/// A PlayerHandle record is released with the same single delete call as every other handle
		/// here.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class QueueHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class RestorationTypeHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class SessionHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class TableHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class TimerHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class ToothHandle
	{
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}

	internal partial class VectorHandle
	{
		/// <summary>
		/// VectorHandle, the last of the twenty-four, keeps the same order: free through delete,
		/// then clear toPtr.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (toPtr != null)
			{
				NativeModule.delete(toPtr);
				toPtr = null;
			}
		}
	}
}
