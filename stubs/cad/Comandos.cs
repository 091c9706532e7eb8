// Stand-in for the in-house CAD engine: the interactive commands that WrapDibujoCAD's comando* calls start. Each
// starts one command of the editor (Motor.cs), fed by the picks of the view's mouse calls; drawing, editing,
// measuring and view commands do their work at their last pick (or Enter), the modelling ones only start (no
// modelling geometry here) and wait until ESC or cancelaComando ends them.
using System;
using System.Collections.Generic;
using System.Linq;
using cad;

internal partial class Module1
{
	private static unsafe bool Cmd(EditorDibujo* editor, string nombre, int puntos, Action<EditorCAD, Comando> fin = null, string filtro = null, bool entidad = false, long id = 0)
	{
		var e = EditorDe(editor);
		if (id != 0 && e.Dibujo.Entidad(id) == null) return false;
		return e.Inicia(nombre, puntos, fin == null ? null : (Action<Comando>)(c => fin(e, c)), filtro, entidad, id);
	}
	private static int ComoEntero(bool b) { return b ? 1 : 0; }
	private static double[] Plano(IEnumerable<double[]> picks) { return picks.SelectMany(p => p).ToArray(); }
	private static void Crea(EditorCAD e, string tipo, List<double[]> picks, int minimo, bool cerrada)
	{
		if (picks.Count >= minimo) e.Dibujo.Inserta(new EntidadCAD(tipo, Plano(picks), cerrada));
	}
	private static double Dist(double[] a, double[] b) { return Math.Sqrt(Math.Pow(b[0] - a[0], 2) + Math.Pow(b[1] - a[1], 2) + Math.Pow(b[2] - a[2], 2)); }

	// Drawing
	internal static unsafe partial int EditorPointCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Punto", 1, (e, c) => Crea(e, "Punto", c.Picks, 1, false))); }
	internal static unsafe partial int EditorLineCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Linea", 2, (e, c) => Crea(e, "Polilinea", c.Picks, 2, false))); }
	internal static unsafe partial int EditorPolylineCommand(EditorDibujo* editor, bool single, bool close) { return ComoEntero(Cmd(editor, "Polilinea", 0, (e, c) => Crea(e, "Polilinea", c.Picks, 2, close))); }
	internal static unsafe partial int EditorFace3D3Command(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Cara3D", 3, (e, c) => Crea(e, "Cara3D", c.Picks, 3, true))); }
	internal static unsafe partial int EditorFace3D4Command(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Cara3D", 4, (e, c) => Crea(e, "Cara3D", c.Picks, 4, true))); }
	internal static unsafe partial int EditorFaceCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Cara", 0, (e, c) => Crea(e, "Poligono", c.Picks, 3, true))); }

	// Polyline fusion: the first polyline (given or picked) and the one nearest to the next pick, joined end to start
	private static double[] Junta(EntidadCAD a, EntidadCAD b)
	{
		var v = b.Xyz.ToList();
		int n = a.Vertices - 1, m = b.Vertices - 1;
		if (b.D2(m, a.Xyz[3 * n], a.Xyz[3 * n + 1]) < b.D2(0, a.Xyz[3 * n], a.Xyz[3 * n + 1]))
			v = Enumerable.Range(0, b.Vertices).Reverse().SelectMany(i => b.Xyz.Skip(3 * i).Take(3)).ToList();
		return a.Xyz.Concat(v).ToArray();
	}
	private static void Fusiona(EditorCAD e, long pol, long otra, bool nueva, bool borrar)
	{
		var d = e.Dibujo;
		EntidadCAD a = d.Entidad(pol), b = d.Entidad(otra);
		if (a == null || b == null || a == b) return;
		var cambios = new List<Cambio>();
		if (nueva) cambios.AddRange(d.Nuevas(new[] { new EntidadCAD("Polilinea", Junta(a, b), false) }, Reactores.kNueva));
		else if (e.Edicion(pol, Reactores.kInsertaVertice, a.Vertices, 0, 0, 0))
		{
			var c = a.Copia();
			c.Xyz = Junta(a, b);
			cambios.Add(new Cambio { Id = pol, Antes = a.Copia(), Despues = c });
		}
		if (borrar) d.Borra(nueva ? new[] { pol, otra } : new[] { otra }, cambios);
		d.Hecho(cambios);
	}
	private static unsafe bool Fusion(EditorDibujo* editor, long pol, long otra, bool nueva, bool borrar)
	{
		if (pol != 0 && EditorDe(editor).Dibujo.Entidad(pol) == null || otra != 0 && EditorDe(editor).Dibujo.Entidad(otra) == null) return false;
		if (pol != 0 && otra != 0) { Fusiona(EditorDe(editor), pol, otra, nueva, borrar); return true; }
		return Cmd(editor, "Fusion", 1, (e, c) =>
		{
			var b = e.Dibujo.Cercana(c.Picks[0][0], c.Picks[0][1], e.Tolerancia, "Polilinea");
			if (b != null) Fusiona(e, c.Entidad, b.Id, nueva, borrar);
		}, "Polilinea", true, pol);
	}
	internal static unsafe partial bool EditorMergePolylinesNewCommand(EditorDibujo* editor, long polyline, bool deleteMerged) { return Fusion(editor, polyline, 0, true, deleteMerged); }
	internal static unsafe partial bool EditorMergePolylinesCommand(EditorDibujo* editor, long polyline, long other, bool deleteMerged) { return Fusion(editor, polyline, other, false, deleteMerged); }

	// Editing the selection
	private static void MueveSeleccion(EditorCAD e, double dx, double dy, double dz, bool copia)
	{
		var d = e.Dibujo;
		var cambios = new List<Cambio>();
		if (copia) cambios = d.Nuevas(d.Seleccionadas().Select(x => { var c = x.Copia(); c.Mueve(dx, dy, dz); return c; }).ToList(), Reactores.kCopiada);
		else
			foreach (var x in d.Seleccionadas().Where(x => e.Edicion(x.Id, Reactores.kMueveEntidad, -1, dx, dy, dz)))
			{
				var c = x.Copia();
				c.Mueve(dx, dy, dz);
				cambios.Add(new Cambio { Id = x.Id, Antes = x.Copia(), Despues = c });
			}
		d.Hecho(cambios);
	}
	internal static unsafe partial int EditorDeleteCommand(EditorDibujo* editor)
	{
		var d = EditorDe(editor).Dibujo;
		if (d.Seleccion.Count > 0) { d.Elimina(d.Seleccion); return 1; }
		return ComoEntero(Cmd(editor, "Borrar", 0, (e, c) => e.Dibujo.Elimina(new[] { c.Entidad }), null, true));
	}
	internal static unsafe partial int EditorMoveCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Mover", 2, (e, c) => MueveSeleccion(e, c.Picks[1][0] - c.Picks[0][0], c.Picks[1][1] - c.Picks[0][1], c.Picks[1][2] - c.Picks[0][2], false))); }
	internal static unsafe partial int EditorCopyCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Copiar", 2, (e, c) => MueveSeleccion(e, c.Picks[1][0] - c.Picks[0][0], c.Picks[1][1] - c.Picks[0][1], c.Picks[1][2] - c.Picks[0][2], true))); }
	internal static unsafe partial int EditorMoveXYZCommand(EditorDibujo* editor, double x, double y, double z)
	{
		int n = EditorDe(editor).Dibujo.Seleccion.Count;
		MueveSeleccion(EditorDe(editor), x, y, z, false);
		return n;
	}

	// Editing vertices: of the entity given (or picked first), at the index given (or the nearest to the pick)
	private static void Vertices(EditorCAD e, long id, int tipo, int indice, double[] p, Func<List<double>, EntidadCAD, bool> op)
	{
		var ent = e.Dibujo.Entidad(id);
		if (ent == null) return;
		var l = ent.Xyz.ToList();
		if (op(l, ent)) e.Dibujo.Edita(id, tipo, indice, p[0], p[1], p[2], x => x.Xyz = l.ToArray());
	}
	private static unsafe bool MueveVertice(EditorDibujo* editor, string filtro, long id, int indice)
	{
		return Cmd(editor, "Editar", 1, (e, c) =>
		{
			var p = c.Picks[0];
			var ent = e.Dibujo.Entidad(c.Entidad);
			int i = ent == null ? -1 : indice >= 0 && indice < ent.Vertices ? indice : ent.VerticeCercano(p[0], p[1]);
			Vertices(e, c.Entidad, Reactores.kMueveVertice, i, p, (l, x) => { if (i < 0) return false; l[3 * i] = p[0]; l[3 * i + 1] = p[1]; l[3 * i + 2] = p[2]; return true; });
		}, filtro, true, id);
	}
	private static int Segmento(EntidadCAD x, double[] p)
	{
		int mejor = 0;
		double dm = double.MaxValue;
		for (int i = 0; i + 1 < x.Vertices; i++)
		{
			var s = new EntidadCAD("Polilinea", x.Xyz.Skip(3 * i).Take(6).ToArray(), false);
			double d = s.Distancia(p[0], p[1]);
			if (d < dm) { dm = d; mejor = i; }
		}
		return mejor + 1;
	}
	private static unsafe bool InsertaVertice(EditorDibujo* editor, long id, int indice)
	{
		return Cmd(editor, "InsertaVertice", 1, (e, c) =>
		{
			var p = c.Picks[0];
			var ent = e.Dibujo.Entidad(c.Entidad);
			int i = ent == null ? -1 : indice >= 0 && indice <= ent.Vertices ? indice : Segmento(ent, p);
			Vertices(e, c.Entidad, Reactores.kInsertaVertice, i, p, (l, x) => { l.InsertRange(3 * i, p); return true; });
		}, "Polilinea", true, id);
	}
	private static unsafe bool BorraVertices(EditorDibujo* editor, string nombre, long id, int puntos, Func<List<double[]>, EntidadCAD, IEnumerable<int>> cuales)
	{
		return Cmd(editor, nombre, puntos, (e, c) =>
		{
			var ent = e.Dibujo.Entidad(c.Entidad);
			var quita = new HashSet<int>(ent == null ? new int[0] : cuales(c.Picks, ent));
			Vertices(e, c.Entidad, Reactores.kBorraVertice, quita.Count == 1 ? quita.First() : -1, c.Picks[0], (l, x) =>
			{
				if (quita.Count == 0 || x.Vertices - quita.Count < 2) return false;
				l.Clear();
				l.AddRange(Enumerable.Range(0, x.Vertices).Where(i => !quita.Contains(i)).SelectMany(i => x.Xyz.Skip(3 * i).Take(3)));
				return true;
			});
		}, "Polilinea", true, id);
	}
	internal static unsafe partial bool EditorEditCommand(EditorDibujo* editor, long entity, int index, bool onlyOnce, bool redraw) { return MueveVertice(editor, null, entity, index); }
	internal static unsafe partial bool EditorEditProfilePolylineVerticesCommand(EditorDibujo* editor, long polyline, int index) { return MueveVertice(editor, "Polilinea", polyline, index); }
	internal static unsafe partial bool EditorEditPolylineCommand(EditorDibujo* editor, long polyline) { return Cmd(editor, "EditaPolilinea", 0, null, "Polilinea", true, polyline); }
	internal static unsafe partial bool EditorEditPolylineCommand(EditorDibujo* editor) { return Cmd(editor, "EditaPolilinea", 0, null, "Polilinea", true); }
	internal static unsafe partial bool EditorInsertProfilePolylineVerticesCommand(EditorDibujo* editor, long polyline) { return InsertaVertice(editor, polyline, -1); }
	internal static unsafe partial bool EditorInsertPolylineVerticesCommand(EditorDibujo* editor, long polyline, int index) { return InsertaVertice(editor, polyline, index); }
	internal static unsafe partial bool EditorDeletePolylineVerticesCommand(EditorDibujo* editor, long polyline)
	{
		return BorraVertices(editor, "BorraVertice", polyline, 1, (p, x) => new[] { x.VerticeCercano(p[0][0], p[0][1]) });
	}
	internal static unsafe partial bool EditorDeletePolylineVertexRangeCommand(EditorDibujo* editor, long polyline)
	{
		return BorraVertices(editor, "BorraRango", polyline, 2, (p, x) =>
		{
			int a = x.VerticeCercano(p[0][0], p[0][1]), b = x.VerticeCercano(p[1][0], p[1][1]);
			return Enumerable.Range(Math.Min(a, b), Math.Abs(a - b) + 1);
		});
	}
	internal static unsafe partial bool EditorDeletePolylineVertexWindowCommand(EditorDibujo* editor, long polyline)
	{
		return BorraVertices(editor, "BorraVentana", polyline, 2, (p, x) => Enumerable.Range(0, x.Vertices).Where(i =>
			x.Xyz[3 * i] >= Math.Min(p[0][0], p[1][0]) && x.Xyz[3 * i] <= Math.Max(p[0][0], p[1][0]) &&
			x.Xyz[3 * i + 1] >= Math.Min(p[0][1], p[1][1]) && x.Xyz[3 * i + 1] <= Math.Max(p[0][1], p[1][1])));
	}

	// Measuring: the result goes to the text output
	internal static unsafe partial double EditorDistanceCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Distancia", 2, (e, c) => e.Texto("Distancia: " + Dist(c.Picks[0], c.Picks[1]).ToString("0.###")))); }
	internal static unsafe partial double EditorPolylineDistanceCommand(EditorDibujo* editor)
	{
		return ComoEntero(Cmd(editor, "Longitud", 0, (e, c) => e.Texto("Longitud: " + e.Dibujo.Entidad(c.Entidad).Longitud().ToString("0.###")), "Polilinea", true));
	}
	internal static unsafe partial double EditorAreaCommand(EditorDibujo* editor)
	{
		return ComoEntero(Cmd(editor, "Area", 0, (e, c) =>
		{
			var p = c.Picks;
			double a = 0;
			for (int i = 0; i < p.Count; i++) a += p[i][0] * p[(i + 1) % p.Count][1] - p[(i + 1) % p.Count][0] * p[i][1];
			e.Texto("Area: " + Math.Abs(a / 2).ToString("0.###"));
		}));
	}
	internal static unsafe partial void EditorAngleCommand(EditorDibujo* editor)
	{
		Cmd(editor, "Angulo", 3, (e, c) =>
		{
			double[] o = c.Picks[0], a = c.Picks[1], b = c.Picks[2];
			double g = Math.Atan2(b[1] - o[1], b[0] - o[0]) - Math.Atan2(a[1] - o[1], a[0] - o[0]);
			g = Math.Abs(Math.IEEERemainder(g, 2 * Math.PI)) * 180 / Math.PI;
			e.Texto("Angulo: " + g.ToString("0.###"));
		});
	}
	internal static unsafe partial bool EditorPropertiesCommand(EditorDibujo* editor) { EditorDe(editor).Evento(Reactores.Tipo.VisorPropiedades); return true; }

	// View commands
	internal static unsafe partial bool EditorPanCommand(EditorDibujo* editor)
	{
		return Cmd(editor, "Encuadre", 2, (e, c) => { if (e.Pantalla != null) { e.Pantalla.Cx -= c.Picks[1][0] - c.Picks[0][0]; e.Pantalla.Cy -= c.Picks[1][1] - c.Picks[0][1]; e.Actualiza(Reactores.kVista); } });
	}
	internal static unsafe partial bool EditorRotationCommand(EditorDibujo* editor)
	{
		return Cmd(editor, "Rotacion", 2, (e, c) => { if (e.Pantalla != null && !e.Pantalla.Modo2D) e.Actualiza(Reactores.kVista); });
	}
	internal static unsafe partial bool EditorZoomWindowCommand(EditorDibujo* editor)
	{
		return Cmd(editor, "ZoomVentana", 2, (e, c) => { if (e.Pantalla != null) { e.Pantalla.Ajusta(c.Picks[0][0], c.Picks[0][1], c.Picks[1][0], c.Picks[1][1], 1, 1); e.Actualiza(Reactores.kVista); } });
	}
	internal static unsafe partial bool EditorCameraPositionCommand(EditorDibujo* editor) { return Cmd(editor, "PosicionCamara", 2, (e, c) => e.Dibujo.Vistas.Add("Vista " + (e.Dibujo.Vistas.Count + 1))); }
	internal static unsafe partial bool EditorReferencePlaneCommand(EditorDibujo* editor) { return Cmd(editor, "PlanoReferencia", 3, (e, c) => e.Dibujo.SistemasLocales.Add(Plano(c.Picks))); }
	internal static unsafe partial bool EditorRotationCentreCommand(EditorDibujo* editor) { return Cmd(editor, "CentroRotacion", 1); }

	// Modelling: these only start
	internal static unsafe partial int EditorPlaneCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Plano", 0)); }
	internal static unsafe partial int EditorCubeCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "Cubo", 0)); }
	internal static unsafe partial int EditorCubeModelCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "ModeloCubo", 0)); }
	internal static unsafe partial int EditorCylinderModelCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "ModeloCilindro", 0)); }
	internal static unsafe partial int EditorSphereModelCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "ModeloEsfera", 0)); }
	internal static unsafe partial int EditorConvertObject3DCommand(EditorDibujo* editor) { return ComoEntero(Cmd(editor, "ConvierteObjeto3D", 0)); }
	internal static unsafe partial bool EditorParallelPlaneCommand(EditorDibujo* editor) { return Cmd(editor, "ParalelaPlano", 0); }
	internal static unsafe partial bool EditorPerpendicularPlaneCommand(EditorDibujo* editor) { return Cmd(editor, "PerpendicularPlano", 0); }
	internal static unsafe partial bool EditorPlaneContourCommand(EditorDibujo* editor) { return Cmd(editor, "ContornoPlano", 0); }
	internal static unsafe partial bool EditorEntityExtrusionCommand(EditorDibujo* editor) { return Cmd(editor, "ExtrusionEntidad", 0); }
	internal static unsafe partial bool EditorExtrusionCommand(EditorDibujo* editor, bool outwards) { return Cmd(editor, outwards ? "ExtrusionFuera" : "Extrusion", 0); }
	internal static unsafe partial bool EditorSplitEdgeCommand(EditorDibujo* editor, int parts) { return parts > 1 && Cmd(editor, "ParteArista", 0); }
	internal static unsafe partial bool EditorSplitFaceCommand(EditorDibujo* editor) { return Cmd(editor, "ParteCara", 0); }
	internal static unsafe partial bool EditorJoinVerticesCommand(EditorDibujo* editor) { return Cmd(editor, "UneVertices", 0); }
	internal static unsafe partial bool EditorTrimFaceCommand(EditorDibujo* editor) { return Cmd(editor, "RecortaCara", 0); }
	internal static unsafe partial bool EditorFillHoleCommand(EditorDibujo* editor) { return Cmd(editor, "RellenaHueco", 0); }
	internal static unsafe partial bool EditorFlipNormalsCommand(EditorDibujo* editor) { return Cmd(editor, "InvierteNormales", 0); }
	internal static unsafe partial bool EditorDeleteModelVertexCommand(EditorDibujo* editor) { return Cmd(editor, "BorraVerticeModelo", 0); }
	internal static unsafe partial bool EditorDeleteModelEdgeCommand(EditorDibujo* editor) { return Cmd(editor, "BorraAristaModelo", 0); }
	internal static unsafe partial bool EditorDeleteModelFaceCommand(EditorDibujo* editor) { return Cmd(editor, "BorraCaraModelo", 0); }
	internal static unsafe partial bool EditorHoleCommand(EditorDibujo* editor) { return Cmd(editor, "Hueco", 0); }
	internal static unsafe partial bool EditorPolylineHoleCommand(EditorDibujo* editor) { return Cmd(editor, "HuecoPolilinea", 0); }
	internal static unsafe partial bool EditorIsolinesCommand(EditorDibujo* editor) { return Cmd(editor, "Isolineas", 0); }
	internal static unsafe partial bool EditorExtendPlanesCommand(EditorDibujo* editor) { return Cmd(editor, "ExtiendePlanos", 0); }
	internal static unsafe partial bool EditorJoinPlanesCommand(EditorDibujo* editor) { return Cmd(editor, "UnePlanos", 0); }
	internal static unsafe partial bool EditorIntersectPlanesCommand(EditorDibujo* editor) { return Cmd(editor, "InterseccionPlanos", 0); }
}
