using System;

namespace SolleTo.Infrastructure
{
	/// <summary>
	/// Something that raises Updated once a frame.
	/// </summary>
	public interface IUpdate
	{
		event Action Updated;
	}
}
