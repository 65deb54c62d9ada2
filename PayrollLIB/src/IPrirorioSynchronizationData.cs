using System;

namespace Prirorio.Sdk
{
	/// <summary>
	/// Marks the classes that hold downloaded synchronization data; each loader casts it to the
	/// data class it reads.
	/// </summary>
	public interface IPrirorioSynchronizationData
	{
	}
}
