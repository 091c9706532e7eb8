/*
 * Exercises the WrapDibujoCAD drawing wrapper: creating entities from coordinates and reading
 * their vertices back by handle, undo and redo, cut and paste, colour setting, interactive
 * commands and reactors, and picking points in a WrapPantallaCAD view driven by simulated mouse
 * clicks.
 */
using System.Collections.Generic;
using WraperCAD;
using Xunit;

public class WraperCadTests
{
	/// <summary>
	/// Returns null when getSoloVertices fails, so a null result means the handle names no entity.
	/// </summary>
	static List<double> Vertices(WrapDibujoCAD d, long h)
	{
		var v = new List<double>();
		return d.getSoloVertices(h, v) ? v : null;
	}

	[Fact]
	public unsafe void EntitiesFromCodeKeepTheirHandlesAndVerticesAndUndoRedo()
	{
		using (var d = new WrapDibujoCAD(null, null))
		{
			double* xyz = stackalloc double[] { 0, 0, 0, 10, 0, 1, 10, 5, 2 };
			long pol = d.nuevaPolilinea(3, xyz), cara = d.nuevaCara3D(3, xyz), punto = d.nuevoPunto(1, 2, 3, 1);
			// Handles grow in creation order.
			Assert.True(pol > 0 && cara > pol && punto > cara);
			// An empty polyline is refused with handle 0, and the last created entity stays the
			// point.
			Assert.Equal(0, d.nuevaPolilinea(0, null));
			Assert.Equal(punto, d.ultimaEntidadCreada());
			Assert.Equal(new double[] { 0, 0, 0, 10, 0, 1, 10, 5, 2 }, Vertices(d, pol));
			Assert.Equal(new double[] { 1, 2, 3 }, Vertices(d, punto));
			Assert.True(d.hayCambios());
			d.deshacer();
			// Undo removes the most recent entity, the point, and redo brings it back under the
			// same handle.
			Assert.Null(Vertices(d, punto));
			Assert.True(d.puedeRehacer());
			d.rehacer();
			Assert.Equal(new double[] { 1, 2, 3 }, Vertices(d, punto));
			Assert.True(d.borraEntidad(pol));
			// The second delete fails because the handle is already gone, and the undo that
			// follows restores it.
			Assert.False(d.borraEntidad(pol));
			d.deshacer();
			Assert.NotNull(Vertices(d, pol));
		}
	}

	[Fact]
	public void CutThenPasteMovesTheSelectionToNewHandles()
	{
		using (var d = new WrapDibujoCAD(null, null))
		{
			long p = d.nuevoPunto(4, 5, 6, 3);
			d.seleccionaEntidad(p);
			d.cortar();
			Assert.Null(Vertices(d, p));
			d.pegar();
			// Paste creates an entity with a new handle but the cut entity's coordinates.
			long pegado = d.ultimaEntidadCreada();
			Assert.NotEqual(p, pegado);
			Assert.Equal(new double[] { 4, 5, 6 }, Vertices(d, pegado));
		}
	}

	[Fact]
	public void ColourSetByRgbReadsBackTheSameRgb()
	{
		using (var d = new WrapDibujoCAD(null, null))
		{
			byte r = 0, g = 0, b = 0;
			Assert.True(d.setColorActualRGB(200, 100, 50));
			d.getColorActualRGB(ref r, ref g, ref b);
			Assert.Equal(new byte[] { 200, 100, 50 }, new[] { r, g, b });
			Assert.True(d.setColorActualIndice(1));
			d.getColorActualRGB(ref r, ref g, ref b);
			// Colour index 1 reads back as pure red, and index 300 is refused.
			Assert.Equal(new byte[] { 255, 0, 0 }, new[] { r, g, b });
			Assert.False(d.setColorActualIndice(300));
		}
	}

	[Fact]
	public void EscLeavesTheInteractiveCommand()
	{
		using (var d = new WrapDibujoCAD(null, null))
		{
			var estados = new List<estadoComandoInteractivo>();
			d.setReactorComandoInteractivo(e => estados.Add(e));
			Assert.True(d.comandoLinea());
			Assert.True(d.dentroComandoInteractivo());
			// Key 27 is Escape, which cancels the command, so the reactor sees kInicio and then
			// kCancelado.
			d.teclaPulsada(27, false, false, false);
			Assert.False(d.dentroComandoInteractivo());
			Assert.Equal(new List<estadoComandoInteractivo> { estadoComandoInteractivo.kInicio, estadoComandoInteractivo.kCancelado }, estados);
			long a = d.nuevaPolilinea3D(new double[] { 0, 0, 0, 10, 0, 0 });
			// Commands on an unknown handle fail without entering a command or firing the reactor,
			// so the count stays 2.
			Assert.False(d.comandoEditar(999) || d.comandoEditPol(999) || d.comandoInsertaVertsPol(999) || d.comandoBorrarVertsPol(999) || d.comandoFusionPolilineas(a, 999) || d.comandoFusionPolilineas(999, a));
			Assert.False(d.dentroComandoInteractivo());
			Assert.Equal(2, estados.Count);
		}
	}

	[Fact]
	public void ReactorsFireOnInsertionAndMayRefuseIt()
	{
		using (var d = new WrapDibujoCAD(null, null))
		using (var pantalla = new WrapPantallaCAD(100, 100))
		{
			var insertadas = new List<long>();
			bool acepta = true;
			// The insertion reactor's return value decides whether the entity is kept, and a
			// refused point returns handle 0.
			d.setReactorInsercion((h, t) => { insertadas.Add(h); return acepta; });
			d.setPantalla(pantalla);
			long p = d.nuevoPunto(0, 0, 0, 1);
			Assert.Equal(new List<long> { p }, insertadas);
			acepta = false;
			Assert.Equal(0, d.nuevoPunto(1, 1, 1, 1));
			acepta = true;
			var indices = new List<int>();
			d.setReactorEdicion((h, t, i, x, y, z) => { indices.Add(i); return true; });
			long pol = d.nuevaPolilinea3D(new double[] { 0, 0, 0, 20, 0, 0, 40, 0, 0 });
			Assert.True(d.comandoInsertaVertsPol());
			pantalla.ratonAbajo(60, 50, 1);
			pantalla.ratonAbajo(80, 47, 1);
			Assert.True(d.comandoBorrarVertsPol(pol));
			pantalla.ratonAbajo(70, 49, 1);
			// The expected vertices fit a view with the world origin at its centre, one unit per
			// pixel and y pointing up. So (80, 47) is (30, 3), inserted at index 2, and (70, 49)
			// is (20, 1), which deletes the vertex at index 1.
			Assert.Equal(new double[] { 0, 0, 0, 30, 3, 0, 40, 0, 0 }, Vertices(d, pol));
			Assert.Equal(new List<int> { 2, 1 }, indices);
		}
	}

	[Fact]
	public void GetPuntoReturnsThePointPickedInTheView()
	{
		WrapPantallaCAD pantalla = new WrapPantallaCAD(200, 100);
		// The constructor's callback supplies the click that getPunto returns. Under the same
		// centred mapping on a 200 by 100 view, (150, 20) is (50, 30).
		using (var d = new WrapDibujoCAD(() => pantalla.ratonAbajo(150, 20, 1), null))
		{
			var textos = new List<string>();
			d.setSalidaTexto(textos.Add);
			d.setPantalla(pantalla);
			double x = 0, y = 0, z = 0, cx = 0, cy = 0;
			d.setReferenciaEntidades(true, 1);
			d.nuevaPolilinea3D(new double[] { -30, 28, 0, 130, 28, 0 });
			int vista = -1;
			Assert.True(d.getPunto("Origen", ref x, ref y, ref z));
			Assert.Equal(new[] { 50.0, 30.0, 0.0 }, new[] { x, y, z });
			// The prompt is sent to the text output.
			Assert.Contains("Origen", textos);
			pantalla.ratonArriba(0, 0, 0);
			d.getCursor(ref cx, ref cy, ref vista);
			// The cursor stays on the picked point after the button is released.
			Assert.Equal(new[] { 50.0, 30.0 }, new[] { cx, cy });
			Assert.False(d.dentroComandoInteractivo());
			Assert.True(d.comandoPolilinea());
			// The button-4 click adds no vertex, and the button-2 click ends the command, leaving
			// (10, 0) and (20, 0).
			pantalla.ratonAbajo(100, 50, 4);
			pantalla.ratonAbajo(110, 50, 1);
			pantalla.ratonAbajo(120, 50, 1);
			pantalla.ratonAbajo(0, 0, 2);
			Assert.Equal(new double[] { 10, 0, 0, 20, 0, 0 }, Vertices(d, d.ultimaEntidadCreada()));
		}
		// The view is disposed only after the drawing, whose callback uses it.
		pantalla.Dispose();
	}

	[Fact]
	public void NuevaPolilinea3DRoundTripsThroughGetSoloVertices()
	{
		using (var d = new WrapDibujoCAD(null, null))
		{
			var xyz = new double[] { 1, 2, 3, 4, 5, 6 };
			long h = d.nuevaPolilinea3D(xyz);
			Assert.Equal(xyz, Vertices(d, h));
			// The next handle names no entity.
			Assert.Null(Vertices(d, h + 1));
		}
	}
}
