// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): handles of the drawing entities an entity made.
using System.Collections.Generic;

namespace Wellemex.Cad
{
	public class CADHandler
	{
		public CADHandler(string name, long handle)
		{
			Name = name;
			Handle = handle;
		}

		public string Name { get; }

		public long Handle { get; }
	}

	public class CADHandlerCollection : List<CADHandler>
	{
	}
}
