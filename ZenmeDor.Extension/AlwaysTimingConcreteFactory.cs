using System;

namespace ZenmeDor.Extension
{
	/// <summary>
	/// The concrete factory for creating a <see cref="ITiming"/> instance.
	/// </summary>
	public class AlwaysTimingConcreteFactory : ITimingConcreteFactory
	{
		private readonly Guid _ID;

		/// <summary>
		/// Initializes a new instance of the <see cref="AlwaysTimingConcreteFactory"/> class.
		/// </summary>
		/// <param name="id">The id for the <see cref="ITiming"/> to be created.</param>
		public AlwaysTimingConcreteFactory(Guid id)
		{
			// Every timing this factory creates shares this same id.
			this._ID = id;
		}

		/// <summary>
		/// Creates a new instance of <see cref="ITiming"/>.
		/// </summary>
		/// <param name="unused">Not used.</param>
		/// <returns>A new instance of <see cref="ITiming"/>.</returns>
		public ITiming CreateComponent(bool unused)
		{
			// The argument is ignored, and each call returns a new instance.
			return new AlwaysTiming(this._ID);
		}
	}
}
