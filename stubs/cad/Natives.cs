// Stand-in for the in-house CAD engine: the natives WrapDibujoCAD calls, each doing what its caller means (the
// decompile's names mislead), over the state of Motor.cs. The engine object of a block lives in Motor.Objetos.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using cad;
using std;

internal partial class Module1
{
	private static unsafe DibujoCAD D(Dibujo* d) { return Motor.De<DibujoCAD>(d); }
	private static unsafe EditorCAD E(EditorDibujo* e) { return Motor.De<EditorCAD>(e); }
	private static unsafe PantallaEstado P(PantallaCAD* p) { return Motor.De<PantallaEstado>(p); }

	// Memory: zeroed blocks; deleting one ends the engine object built in it.
	internal static unsafe partial void* @new(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
		for (ulong i = 0; i < size; i++) p[i] = 0;
		return p;
	}
	internal static unsafe partial void delete(void* block, ulong size)
	{
		if (block == null) return;
		Motor.Objetos.Remove((IntPtr)block);
		Marshal.FreeHGlobal((IntPtr)block);
	}

	//
	// The drawing
	//
	internal static unsafe partial Dibujo* CreateDrawing(Dibujo* drawing) { Motor.Objetos[(IntPtr)drawing] = new DibujoCAD(); return drawing; }
	internal static unsafe partial void CopyDrawing(Dibujo* drawing, Dibujo* source) { D(drawing).Une(D(source)); }
	internal static unsafe partial bool IsDrawingEmpty(Dibujo* drawing) { D(drawing).Vacia(); return true; }
	internal static unsafe partial bool IsDrawingModified(Dibujo* drawing) { D(drawing).Vacia(); return true; }
	internal static unsafe partial bool IsDrawingSaved(Dibujo* drawing) { return D(drawing).Modificado; }
	internal static unsafe partial void ResetDrawing(Dibujo* drawing) { D(drawing).Modificado = false; }
	internal static unsafe partial void UpdateDrawingSelection(Dibujo* drawing) { D(drawing).Actualiza(Reactores.kDibujo); }
	internal static unsafe partial Dibujo.tipoCursor SwapDrawingCursorType(Dibujo* drawing, Dibujo.tipoCursor cursorType) { return cursorType; }
	internal static unsafe partial long GetDrawingNextId(Dibujo* drawing) { return D(drawing).UltimoId; }

	// Layers, materials, views, local systems, object snap
	internal static unsafe partial int GetDrawingCurrentLayer(Dibujo* drawing) { return D(drawing).Capas.Count; }
	internal static unsafe partial sbyte* GetDrawingEntityHandle(Dibujo* drawing, int index)
	{
		var capas = D(drawing).Capas;
		return index >= 0 && index < capas.Count ? Motor.Texto(capas[index]) : null;
	}
	internal static unsafe partial int GetDrawingUnits(Dibujo* drawing) { return D(drawing).Materiales.Count; }
	internal static unsafe partial void SetDrawingCurrentLayer(Dibujo* drawing, short layer)
	{
		var d = D(drawing);
		if (layer >= 0 && layer < d.Materiales.Count) { d.Materiales.RemoveAt(layer); d.Modificado = true; }
	}
	internal static unsafe partial int GetDrawingVersion(Dibujo* drawing) { return D(drawing).Vistas.Count; }
	internal static unsafe partial int CountDrawingEntities(Dibujo* drawing) { return D(drawing).SistemasLocales.Count; }
	internal static unsafe partial void ResetEditor(EditorDibujo* editor)
	{
		var s = E(editor).Dibujo.SistemasLocales;
		if (s.Count > 0) s.RemoveAt(s.Count - 1);
	}
	internal static unsafe partial void SetDrawingFlag(Dibujo* drawing, bool value, int flag) { D(drawing).RefMascara = flag; }

	// Current colour: by index (a small ACI palette) or by 0xFFRRGGBB, kept ABGR
	private static readonly uint[] paleta = { 0xFF000000, 0xFF0000FF, 0xFF00FFFF, 0xFF00FF00, 0xFFFFFF00, 0xFFFF0000, 0xFFFF00FF, 0xFFFFFFFF };
	private static bool ColorIndice(DibujoCAD d, int indice)
	{
		if (indice < 0 || indice > 256) return false;
		uint gris = (uint)(indice * 255 / 256);
		d.ColorAbgr = indice < paleta.Length ? paleta[indice] : indice == 256 ? 0xFFFFFFFF : 0xFF000000 | gris << 16 | gris << 8 | gris;
		return true;
	}
	private static bool ColorRgb(DibujoCAD d, uint argb)
	{
		d.ColorAbgr = (argb & 0xFF00FF00) | (argb & 0xFF) << 16 | (argb >> 16 & 0xFF);
		return true;
	}
	internal static unsafe partial bool IsEditorModeActive(EditorDibujo* editor, int mode) { return ColorIndice(E(editor).Dibujo, mode); }
	internal static unsafe partial bool DrawingHasEntityType(Dibujo* drawing, int type) { return ColorIndice(D(drawing), type); }
	internal static unsafe partial bool SetEditorFlags(EditorDibujo* editor, uint flags) { return ColorRgb(E(editor).Dibujo, flags); }
	internal static unsafe partial bool DrawingHasEntityFlag(Dibujo* drawing, uint flag) { return ColorRgb(D(drawing), flag); }
	internal static unsafe partial uint GetDrawingFlags(Dibujo* drawing) { return D(drawing).ColorAbgr; }

	// Configuration: one shared object
	private static unsafe Configuracion* configuracion;
	internal static unsafe partial Configuracion* CreateConfiguration()
	{
		if (configuracion == null) configuracion = (Configuracion*)@new(8);
		return configuracion;
	}
	internal static unsafe partial void SetConfigElementValue(Configuracion* config, Configuracion.valor_elemento element, int value) { Motor.Configuracion[(int)element] = value; }
	internal static unsafe partial int GetConfigElementValue(Configuracion* config, Configuracion.valor_elemento element)
	{
		int v;
		return Motor.Configuracion.TryGetValue((int)element, out v) ? v : 0;
	}

	//
	// Entities: built in the wrapper's block, taken by the drawing on insertion (the block is freed then)
	//
	private static unsafe void Entidad(void* bloque, string tipo, int n, double* xyz, bool cerrada)
	{
		var c = new double[Math.Max(0, n) * 3];
		for (int i = 0; i < c.Length; i++) c[i] = xyz[i];
		Motor.Objetos[(IntPtr)bloque] = new EntidadCAD(tipo, c, cerrada);
	}
	internal static unsafe partial Polilinea* SetPolylineVertexArray(Polilinea* polyline, int count, double* coordinates) { Entidad(polyline, "Polilinea", count, coordinates, false); return polyline; }
	internal static unsafe partial Poligono* SetPolygonVertices(Poligono* polygon, int count, double* coordinates) { Entidad(polygon, "Poligono", count, coordinates, true); return polygon; }
	internal static unsafe partial Cara3D* SetFace3DVertices(Cara3D* face, int count, double* coordinates) { Entidad(face, "Cara3D", count, coordinates, true); return face; }
	internal static unsafe partial Punto* CreatePoint3D(Punto* point, double x, double y, double z, int color)
	{
		double* c = stackalloc double[] { x, y, z };
		Entidad(point, "Punto", 1, c, false);
		return point;
	}
	private static unsafe bool Inserta(DibujoCAD d, Entidad* entity)
	{
		var e = Motor.De<EntidadCAD>(entity);
		Motor.Objetos.Remove((IntPtr)entity);
		Marshal.FreeHGlobal((IntPtr)entity);
		return e != null && d.Inserta(e);
	}
	internal static unsafe partial bool EditorContainsEntity(EditorDibujo* editor, Entidad* entity) { return Inserta(E(editor).Dibujo, entity); }
	internal static unsafe partial bool DrawingContainsEntity(Dibujo* drawing, Entidad* entity) { return Inserta(D(drawing), entity); }
	internal static unsafe partial bool AddDrawingEntity(Dibujo* drawing, long entity, bool redraw) { return D(drawing).Elimina(new[] { entity }); }
	internal static unsafe int GetEntityVertices(Dibujo* drawing, long id, double* xyz, int max)
	{
		var e = D(drawing).Entidad(id);
		if (e == null) return -1;
		for (int i = 0; xyz != null && i < Math.Min(max, e.Vertices) * 3; i++) xyz[i] = e.Xyz[i];
		return e.Vertices;
	}

	// Selection and marked vertices
	internal static unsafe partial void RemoveDrawingEntity(Dibujo* drawing, long entity)
	{
		var d = D(drawing);
		if (d.Entidad(entity) != null && d.Seleccion.Add(entity)) d.Actualiza(Reactores.kSeleccion);
	}
	internal static unsafe partial void SelectDrawingEntity(Dibujo* drawing, long entity) { var d = D(drawing); if (d.Seleccion.Remove(entity)) d.Actualiza(Reactores.kSeleccion); }
	internal static unsafe partial void ClearDrawingSelection(Dibujo* drawing) { var d = D(drawing); d.Seleccion.Clear(); d.Actualiza(Reactores.kSeleccion); }
	internal static unsafe partial void ClearEditorSelection(EditorDibujo* editor) { var d = E(editor).Dibujo; d.Seleccion.Clear(); d.Actualiza(Reactores.kSeleccion); }
	internal static unsafe partial void SetEditorEntityFlags(EditorDibujo* editor, long entity, uint setFlags, uint clearFlags)
	{
		var d = E(editor).Dibujo;
		var e = d.Entidad(entity);
		if (e == null || setFlags > clearFlags || clearFlags >= e.Vertices) return;
		d.Marcas[entity] = new[] { setFlags, clearFlags };
		d.Actualiza(Reactores.kSeleccion);
	}
	internal static unsafe partial void SelectEditorEntity(EditorDibujo* editor, long entity) { var d = E(editor).Dibujo; if (d.Marcas.Remove(entity)) d.Actualiza(Reactores.kSeleccion); }

	//
	// The editor
	//
	internal static unsafe partial EditorDibujo* CreateDrawingEditor(EditorDibujo* editor, Dibujo* drawing, PantallaCAD* screen)
	{
		var e = new EditorCAD { Dibujo = D(drawing), Pantalla = P(screen) };
		e.Dibujo.Editor = e;
		if (e.Pantalla != null) e.Pantalla.Editores.Add(e);
		Motor.Objetos[(IntPtr)editor] = e;
		return editor;
	}
	internal static unsafe partial void CloseDrawingEditor(EditorDibujo* editor)
	{
		var e = E(editor);
		e.Cancela();
		if (e.Pantalla != null) e.Pantalla.Editores.Remove(e);
		if (e.Dibujo.Editor == e) e.Dibujo.Editor = null;
	}
	internal static unsafe void SetEditorReactor(EditorDibujo* editor, int tipo, void* funcion)
	{
		E(editor).Reactores[tipo] = funcion == null ? null : Marshal.GetDelegateForFunctionPointer((IntPtr)funcion, Reactores.Tipos[tipo]);
	}
	internal static unsafe partial void SetEditorUpdateFlag(EditorDibujo* editor, EditorDibujo.actualiza_e update, bool value) { }
	internal static unsafe partial void SetEditorOptions(EditorDibujo* editor, int options, bool snap, bool grid, bool ortho) { E(editor).Tecla(options); }
	internal static unsafe partial bool IsEditorEntityReady(EditorDibujo* editor) { return E(editor).Activo != null; }

	// Undo/redo, clipboard
	internal static unsafe partial bool IsEditorActive(EditorDibujo* editor) { return E(editor).Dibujo.Deshacer.Count > 0; }
	internal static unsafe partial bool IsEditorDirty(EditorDibujo* editor) { return E(editor).Dibujo.Rehacer.Count > 0; }
	internal static unsafe partial void UndoEditorAction(EditorDibujo* editor) { E(editor).Dibujo.Deshace(true); }
	internal static unsafe partial void RedoEditorAction(EditorDibujo* editor) { E(editor).Dibujo.Deshace(false); }
	internal static unsafe partial void CommitEditorTransaction(EditorDibujo* editor)
	{
		var d = E(editor).Dibujo;
		if (d.Seleccion.Count > 0) Motor.Portapapeles = d.Seleccionadas().Select(x => x.Copia()).ToList();
	}
	internal static unsafe partial void BeginEditorTransaction(EditorDibujo* editor)
	{
		CommitEditorTransaction(editor);
		var d = E(editor).Dibujo;
		d.Elimina(d.Seleccion);
	}
	internal static unsafe partial void CancelEditorTransaction(EditorDibujo* editor)
	{
		var d = E(editor).Dibujo;
		var cambios = d.Nuevas(Motor.Portapapeles.Select(x => x.Copia()).ToList(), Reactores.kPegada);
		d.Hecho(cambios);
		d.Seleccion.Clear();
		foreach (var c in cambios) d.Seleccion.Add(c.Id);
	}

	// Picks the caller waits for, and the cursor
	internal static unsafe partial bool PickEditorPoint(EditorDibujo* editor, Coordinates* result, sbyte* prompt, cursor_t* cursor, bool allowEmpty)
	{
		var e = E(editor);
		e.Inicia("Punto", 1, null);
		var c = e.Activo;
		if (prompt != null) e.Texto(Motor.Cadena(prompt));
		if (!e.Espera(c)) return false;
		double* r = (double*)result;
		r[0] = c.Picks[0][0]; r[1] = c.Picks[0][1]; r[2] = c.Picks[0][2];
		return true;
	}
	internal static unsafe bool PickEditorEntity(EditorDibujo* editor, sbyte* prompt, sbyte* tipo, long* id)
	{
		var e = E(editor);
		string filtro = Motor.Cadena(tipo);
		e.Inicia("Seleccion", 0, null, string.IsNullOrEmpty(filtro) ? null : filtro, true);
		var c = e.Activo;
		if (prompt != null) e.Texto(Motor.Cadena(prompt));
		if (!e.Espera(c)) return false;
		*id = c.Entidad;
		return true;
	}
	internal static unsafe partial cursor_t* GetEditorCursor(EditorDibujo* editor, cursor_t* result)
	{
		var e = E(editor);
		double* r = (double*)result;
		r[0] = e.CursorX; r[1] = e.CursorY;
		*(int*)(r + 2) = 0;
		return result;
	}

	//
	// The view: the camera, the mouse and the redraw
	//
	internal static unsafe PantallaCAD* CreateScreen(int ancho, int alto)
	{
		var p = (PantallaCAD*)@new(8);
		Motor.Objetos[(IntPtr)p] = new PantallaEstado { Ancho = ancho, Alto = alto };
		return p;
	}
	internal static unsafe void DestroyScreen(PantallaCAD* screen)
	{
		if (P(screen) == null) return;
		foreach (var e in P(screen).Editores) e.Pantalla = null;
		delete(screen, 8);
	}
	internal static unsafe void ScreenEvent(PantallaCAD* screen, Reactores.Raton evento, int x, int y, int botones)
	{
		var p = P(screen);
		if (p == null) return;
		if (evento == Reactores.Raton.Redimensiona) { p.Ancho = x; p.Alto = y; return; }
		if (evento == Reactores.Raton.Arriba) return;
		double wx, wy;
		p.Mundo(x, y, out wx, out wy);
		foreach (var e in p.Editores.ToList())
		{
			e.CursorX = wx; e.CursorY = wy;
			if (evento != Reactores.Raton.Abajo) continue;
			if ((botones & 2) != 0) e.Intro();
			else if ((botones & 1) != 0) e.Pick(wx, wy, 0);
		}
	}
	private static void Extension(DibujoCAD d, PantallaEstado p, IEnumerable<EntidadCAD> entidades, double fAncho, double fAlto)
	{
		double[] c;
		if (p != null && d.Extension(entidades, out c)) { p.Ajusta(c[0], c[1], c[2], c[3], fAncho, fAlto); d.Actualiza(Reactores.kVista); }
	}
	internal static unsafe partial void SetDrawingScreenRefresh(Dibujo* drawing, bool enabled, PantallaCAD* screen)
	{
		var p = P(screen);
		if (p != null) p.Modo2D = enabled;
	}
	internal static unsafe partial void PanDrawingToPoint(Dibujo* drawing, double x, double y, PantallaCAD* screen) { Extension(D(drawing), P(screen), D(drawing).Entidades.Values, x, y); }
	internal static unsafe partial void ZoomDrawingFactor(Dibujo* drawing, double factor, PantallaCAD* screen) { Extension(D(drawing), P(screen), D(drawing).Entidades.Values, factor, factor); }
	internal static unsafe partial void SetEditorScale(EditorDibujo* editor, double scale) { var p = E(editor).Pantalla; if (p != null && scale > 0) p.Escala = scale; }
	// zoomVentana passes x0, x1, y0, y1, z0, z1 in that order, whatever the parameter names say
	internal static unsafe partial void SetEditorViewport(EditorDibujo* editor, double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
	{
		var p = E(editor).Pantalla;
		if (p != null) p.Ajusta(minX, minZ, minY, maxX, 1, 1);
	}
	internal static unsafe partial void SetEditorGridSize(EditorDibujo* editor, int x, int y, int width, int height)
	{
		var p = E(editor).Pantalla;
		if (p == null) return;
		double x0, y0, x1, y1;
		p.Mundo(x, y, out x0, out y0);
		p.Mundo(x + width, y + height, out x1, out y1);
		p.Ajusta(x0, y1, x1, y0, 1, 1);
	}
	internal static unsafe partial bool IsEditorEntitySelected(EditorDibujo* editor, long entity)
	{
		var e = E(editor);
		var ent = e.Dibujo.Entidad(entity);
		if (ent == null || e.Pantalla == null) return false;
		Extension(e.Dibujo, e.Pantalla, new[] { ent }, 1.1, 1.1);
		return true;
	}
	internal static unsafe partial bool IsEditorAnySelected(EditorDibujo* editor)
	{
		var d = E(editor).Dibujo;
		Extension(d, E(editor).Pantalla, d.Seleccion.Count > 0 ? d.Seleccionadas() : d.Entidades.Values, 1.1, 1.1);
		return true;
	}
	// dibuja: nothing is rendered
	internal static unsafe partial void RefreshDrawingScreen(Dibujo* drawing, PantallaCAD* screen) { }
	internal static unsafe partial bool IsDrawingScreenAttached(Dibujo* drawing, PantallaCAD* screen) { return false; }
	internal static unsafe partial void ZoomDrawingExtents(Dibujo* drawing, PantallaCAD* screen) { }
	internal static unsafe partial void SetEditorScreenMode(EditorDibujo* editor, PantallaCAD* screen, bool enabled) { }
	internal static unsafe partial void RedrawDrawingScreen(Dibujo* drawing, PantallaCAD* screen) { }

	//
	// The property inspector: "General" (Capa: the layers, Color, Tipo) and "Geometria" (Vertices: a list, Cerrada: No/Si)
	//
	private static readonly string[][] propiedades = { new[] { "General", "Capa", "Color", "Tipo" }, new[] { "Geometria", "Vertices", "Cerrada" } };
	private static unsafe EntidadCAD Inspeccionada(EditorDibujo* editor, long id, int categoria)
	{
		return categoria >= 0 && categoria < propiedades.Length ? E(editor).Dibujo.Entidad(id) : null;
	}
	internal static unsafe partial int GetEditorEntityIndex(EditorDibujo* editor, long id) { return E(editor).Dibujo.Entidad(id) != null ? propiedades.Length : 0; }
	internal static unsafe partial sbyte* GetEditorEntityName(EditorDibujo* editor, long id, int index) { return Inspeccionada(editor, id, index) != null ? Motor.Texto(propiedades[index][0]) : null; }
	internal static unsafe partial int GetEditorEntityType(EditorDibujo* editor, long id, int index) { return Inspeccionada(editor, id, index) != null ? propiedades[index].Length - 1 : 0; }
	internal static unsafe partial int GetEditorEntityValue(EditorDibujo* editor, long id, int group, int index)
	{
		if (Inspeccionada(editor, id, group) == null) return 0;
		return group == 0 && index == 0 ? E(editor).Dibujo.Capas.Count : group == 1 && index == 1 ? 2 : 0;
	}
	internal static unsafe partial sbyte* GetEditorEntityLabel(EditorDibujo* editor, long id, int group, int index, int item)
	{
		if (item < 0 || item >= GetEditorEntityValue(editor, id, group, index)) return null;
		return Motor.Texto(group == 0 ? E(editor).Dibujo.Capas[item] : item == 1 ? "Si" : "No");
	}
	internal static unsafe partial void SetEditorEntityIndex(EditorDibujo* editor, long id, int group, int index, int value)
	{
		if (value < 0 || value >= GetEditorEntityValue(editor, id, group, index)) return;
		E(editor).Dibujo.Edita(id, Reactores.kMueveEntidad, -1, 0, 0, 0, e => { if (group == 0) e.Capa = value; else e.Cerrada = value == 1; });
	}
	internal static unsafe partial int CountEditorEntityItems(EditorDibujo* editor, long id, int group, int index)
	{
		var e = Inspeccionada(editor, id, group);
		return e != null && group == 1 && index == 0 ? e.Vertices : 0;
	}
}
