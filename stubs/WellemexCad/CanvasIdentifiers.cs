// Stand-in for the Wellemex CAD canvas layer (Wellemex.Cad): canvas numbers.
namespace Wellemex.Cad.Services.Common
{
	public static class CanvasIdentifiers
	{
		private static uint _Next;

		// A number no other canvas of the process has.
		public static uint Next()
		{
			return _Next++;
		}
	}
}
