// Stand-in for the in-house CAD engine: the natives WrapDibujoCAD calls, each doing what its caller means, over
// the state of Motor.cs. The engine object of a block lives in Motor.Objetos.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using cad;
using std;

internal partial class Module1
{
	private static unsafe DibujoCAD DibujoDe(Dibujo* d) { return Motor.De<DibujoCAD>(d); }
	private static unsafe EditorCAD EditorDe(EditorDibujo* e) { return Motor.De<EditorCAD>(e); }
	private static unsafe PantallaEstado PantallaDe(PantallaCAD* p) { return Motor.De<PantallaEstado>(p); }

	// Memory: zeroed blocks; deleting one ends the engine object built in it.
	internal static unsafe partial void* @new(ulong size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
		// The stub zeroes every byte of the new block, whereas C++ operator new leaves its storage
		// uninitialized, so code that reads a field before writing it sees 0 here.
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
	internal static unsafe partial void MergeDrawing(Dibujo* drawing, Dibujo* source) { DibujoDe(drawing).Une(DibujoDe(source)); }
	internal static unsafe partial bool NewDrawingDocument(Dibujo* drawing) { DibujoDe(drawing).Vacia(); return true; }
	internal static unsafe partial bool DestroyDrawingDocument(Dibujo* drawing) { DibujoDe(drawing).Vacia(); return true; }
	internal static unsafe partial bool HasDrawingChanges(Dibujo* drawing) { return DibujoDe(drawing).Modificado; }
	internal static unsafe partial void ClearDrawingChangeMark(Dibujo* drawing) { DibujoDe(drawing).Modificado = false; }
	internal static unsafe partial void RedrawDrawing(Dibujo* drawing) { DibujoDe(drawing).Actualiza(Reactores.kDibujo); }
	internal static unsafe partial Dibujo.tipoCursor SwapDrawingCursorType(Dibujo* drawing, Dibujo.tipoCursor cursorType) { return cursorType; }
	internal static unsafe partial long GetDrawingLastEntityId(Dibujo* drawing) { return DibujoDe(drawing).UltimoId; }

	// Layers, materials, views, local systems, object snap
	internal static unsafe partial int CountDrawingLayers(Dibujo* drawing) { return DibujoDe(drawing).Capas.Count; }
	internal static unsafe partial sbyte* GetDrawingLayerName(Dibujo* drawing, int index)
	{
		var capas = DibujoDe(drawing).Capas;
		return index >= 0 && index < capas.Count ? Motor.Texto(capas[index]) : null;
	}
	internal static unsafe partial int CountDrawingMaterials(Dibujo* drawing) { return DibujoDe(drawing).Materiales.Count; }
	internal static unsafe partial void RemoveDrawingMaterial(Dibujo* drawing, short id)
	{
		var d = DibujoDe(drawing);
		if (id >= 0 && id < d.Materiales.Count) { d.Materiales.RemoveAt(id); d.Modificado = true; }
	}
	internal static unsafe partial int CountDrawingViews(Dibujo* drawing) { return DibujoDe(drawing).Vistas.Count; }
	internal static unsafe partial int CountDrawingLocalSystems(Dibujo* drawing) { return DibujoDe(drawing).SistemasLocales.Count; }
	internal static unsafe partial void RemoveEditorLocalSystem(EditorDibujo* editor)
	{
		var s = EditorDe(editor).Dibujo.SistemasLocales;
		if (s.Count > 0) s.RemoveAt(s.Count - 1);
	}
	internal static unsafe partial void SetDrawingEntityReference(Dibujo* drawing, bool global, int mask) { DibujoDe(drawing).RefMascara = mask; }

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
	internal static unsafe partial bool SetEditorColorIndex(EditorDibujo* editor, int index) { return ColorIndice(EditorDe(editor).Dibujo, index); }
	internal static unsafe partial bool SetDrawingColorIndex(Dibujo* drawing, int index) { return ColorIndice(DibujoDe(drawing), index); }
	internal static unsafe partial bool SetEditorColorRgb(EditorDibujo* editor, uint argb) { return ColorRgb(EditorDe(editor).Dibujo, argb); }
	internal static unsafe partial bool SetDrawingColorRgb(Dibujo* drawing, uint argb) { return ColorRgb(DibujoDe(drawing), argb); }
	internal static unsafe partial uint GetDrawingCurrentColor(Dibujo* drawing) { return DibujoDe(drawing).ColorAbgr; }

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
	internal static unsafe partial bool InsertEditorEntity(EditorDibujo* editor, Entidad* entity) { return Inserta(EditorDe(editor).Dibujo, entity); }
	internal static unsafe partial bool InsertDrawingEntity(Dibujo* drawing, Entidad* entity) { return Inserta(DibujoDe(drawing), entity); }
	internal static unsafe partial bool DeleteDrawingEntity(Dibujo* drawing, long entity, bool redraw) { return DibujoDe(drawing).Elimina(new[] { entity }); }
	internal static unsafe int GetEntityVertices(Dibujo* drawing, long id, double* xyz, int max)
	{
		var e = DibujoDe(drawing).Entidad(id);
		if (e == null) return -1;
		for (int i = 0; xyz != null && i < Math.Min(max, e.Vertices) * 3; i++) xyz[i] = e.Xyz[i];
		return e.Vertices;
	}

	// Selection and marked vertices
	internal static unsafe partial void SelectDrawingEntity(Dibujo* drawing, long entity)
	{
		var d = DibujoDe(drawing);
		if (d.Entidad(entity) != null && d.Seleccion.Add(entity)) d.Actualiza(Reactores.kSeleccion);
	}
	internal static unsafe partial void DeselectDrawingEntity(Dibujo* drawing, long entity) { var d = DibujoDe(drawing); if (d.Seleccion.Remove(entity)) d.Actualiza(Reactores.kSeleccion); }
	internal static unsafe partial void ClearDrawingSelection(Dibujo* drawing) { var d = DibujoDe(drawing); d.Seleccion.Clear(); d.Actualiza(Reactores.kSeleccion); }
	internal static unsafe partial void ClearEditorSelection(EditorDibujo* editor) { var d = EditorDe(editor).Dibujo; d.Seleccion.Clear(); d.Actualiza(Reactores.kSeleccion); }
	internal static unsafe partial void MarkEditorEntityVertices(EditorDibujo* editor, long entity, uint first, uint last)
	{
		var d = EditorDe(editor).Dibujo;
		var e = d.Entidad(entity);
		if (e == null || first > last || last >= e.Vertices) return;
		d.Marcas[entity] = new[] { first, last };
		d.Actualiza(Reactores.kSeleccion);
	}
	internal static unsafe partial void UnmarkEditorEntityVertices(EditorDibujo* editor, long entity) { var d = EditorDe(editor).Dibujo; if (d.Marcas.Remove(entity)) d.Actualiza(Reactores.kSeleccion); }

	//
	// The editor
	//
	internal static unsafe partial EditorDibujo* CreateDrawingEditor(EditorDibujo* editor, Dibujo* drawing, PantallaCAD* screen)
	{
		var e = new EditorCAD { Dibujo = DibujoDe(drawing), Pantalla = PantallaDe(screen) };
		e.Dibujo.Editor = e;
		if (e.Pantalla != null) e.Pantalla.Editores.Add(e);
		Motor.Objetos[(IntPtr)editor] = e;
		return editor;
	}
	internal static unsafe partial void CloseDrawingEditor(EditorDibujo* editor)
	{
		var e = EditorDe(editor);
		e.Cancela();
		if (e.Pantalla != null) e.Pantalla.Editores.Remove(e);
		if (e.Dibujo.Editor == e) e.Dibujo.Editor = null;
	}
	internal static unsafe void SetEditorReactor(EditorDibujo* editor, int tipo, void* funcion)
	{
		EditorDe(editor).Reactores[tipo] = funcion == null ? null : Marshal.GetDelegateForFunctionPointer((IntPtr)funcion, Reactores.Tipos[tipo]);
	}
	internal static unsafe partial void SetEditorUpdateFlag(EditorDibujo* editor, EditorDibujo.actualiza_e update, bool value) { }
	internal static unsafe partial void EditorKeyPressed(EditorDibujo* editor, int key, bool shift, bool control, bool alt) { EditorDe(editor).Tecla(key); }
	internal static unsafe partial bool IsEditorInCommand(EditorDibujo* editor) { return EditorDe(editor).Activo != null; }

	// Undo/redo, clipboard
	internal static unsafe partial bool CanEditorUndo(EditorDibujo* editor) { return EditorDe(editor).Dibujo.Deshacer.Count > 0; }
	internal static unsafe partial bool CanEditorRedo(EditorDibujo* editor) { return EditorDe(editor).Dibujo.Rehacer.Count > 0; }
	internal static unsafe partial void UndoEditorAction(EditorDibujo* editor) { EditorDe(editor).Dibujo.Deshace(true); }
	internal static unsafe partial void RedoEditorAction(EditorDibujo* editor) { EditorDe(editor).Dibujo.Deshace(false); }
	internal static unsafe partial void CopyEditorSelection(EditorDibujo* editor)
	{
		var d = EditorDe(editor).Dibujo;
		if (d.Seleccion.Count > 0) Motor.Portapapeles = d.Seleccionadas().Select(x => x.Copia()).ToList();
	}
	internal static unsafe partial void CutEditorSelection(EditorDibujo* editor)
	{
		CopyEditorSelection(editor);
		var d = EditorDe(editor).Dibujo;
		d.Elimina(d.Seleccion);
	}
	internal static unsafe partial void PasteEditorClipboard(EditorDibujo* editor)
	{
		var d = EditorDe(editor).Dibujo;
		var cambios = d.Nuevas(Motor.Portapapeles.Select(x => x.Copia()).ToList(), Reactores.kPegada);
		d.Hecho(cambios);
		d.Seleccion.Clear();
		foreach (var c in cambios) d.Seleccion.Add(c.Id);
	}

	// Picks the caller waits for, and the cursor
	internal static unsafe partial bool PickEditorPoint(EditorDibujo* editor, Coordinates* result, sbyte* prompt, cursor_t* cursor, bool allowEmpty)
	{
		var e = EditorDe(editor);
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
		var e = EditorDe(editor);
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
		var e = EditorDe(editor);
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
		if (PantallaDe(screen) == null) return;
		foreach (var e in PantallaDe(screen).Editores) e.Pantalla = null;
		delete(screen, 8);
	}
	internal static unsafe void ScreenEvent(PantallaCAD* screen, Reactores.Raton evento, int x, int y, int botones)
	{
		var p = PantallaDe(screen);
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
	internal static unsafe partial void SetDrawingMode2D(Dibujo* drawing, bool mode2D, PantallaCAD* screen)
	{
		var p = PantallaDe(screen);
		if (p != null) p.Modo2D = mode2D;
	}
	internal static unsafe partial void ZoomDrawingExtension(Dibujo* drawing, double widthFactor, double heightFactor, PantallaCAD* screen) { Extension(DibujoDe(drawing), PantallaDe(screen), DibujoDe(drawing).Entidades.Values, widthFactor, heightFactor); }
	internal static unsafe partial void ZoomDrawingExtension(Dibujo* drawing, double factor, PantallaCAD* screen) { Extension(DibujoDe(drawing), PantallaDe(screen), DibujoDe(drawing).Entidades.Values, factor, factor); }
	internal static unsafe partial void SetEditorScale(EditorDibujo* editor, double scale) { var p = EditorDe(editor).Pantalla; if (p != null && scale > 0) p.Escala = scale; }
	internal static unsafe partial void ZoomEditorWindow(EditorDibujo* editor, double x0, double x1, double y0, double y1, double z0, double z1)
	{
		var p = EditorDe(editor).Pantalla;
		if (p != null) p.Ajusta(x0, y0, x1, y1, 1, 1);
	}
	internal static unsafe partial void ZoomEditorWindow(EditorDibujo* editor, int x, int y, int width, int height)
	{
		var p = EditorDe(editor).Pantalla;
		if (p == null) return;
		double x0, y0, x1, y1;
		p.Mundo(x, y, out x0, out y0);
		p.Mundo(x + width, y + height, out x1, out y1);
		p.Ajusta(x0, y1, x1, y0, 1, 1);
	}
	internal static unsafe partial bool EditorZoomExtensionCommand(EditorDibujo* editor, long entity)
	{
		var e = EditorDe(editor);
		var ent = e.Dibujo.Entidad(entity);
		if (ent == null || e.Pantalla == null) return false;
		Extension(e.Dibujo, e.Pantalla, new[] { ent }, 1.1, 1.1);
		return true;
	}
	internal static unsafe partial bool EditorZoomExtensionCommand(EditorDibujo* editor)
	{
		var d = EditorDe(editor).Dibujo;
		Extension(d, EditorDe(editor).Pantalla, d.Seleccion.Count > 0 ? d.Seleccionadas() : d.Entidades.Values, 1.1, 1.1);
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
		return categoria >= 0 && categoria < propiedades.Length ? EditorDe(editor).Dibujo.Entidad(id) : null;
	}
	internal static unsafe partial int CountEditorEntityCategories(EditorDibujo* editor, long id) { return EditorDe(editor).Dibujo.Entidad(id) != null ? propiedades.Length : 0; }
	internal static unsafe partial sbyte* GetEditorEntityCategoryName(EditorDibujo* editor, long id, int category) { return Inspeccionada(editor, id, category) != null ? Motor.Texto(propiedades[category][0]) : null; }
	internal static unsafe partial int CountEditorEntityCategoryProperties(EditorDibujo* editor, long id, int category) { return Inspeccionada(editor, id, category) != null ? propiedades[category].Length - 1 : 0; }
	internal static unsafe partial int CountEditorEntityEnumValues(EditorDibujo* editor, long id, int category, int property)
	{
		if (Inspeccionada(editor, id, category) == null) return 0;
		return category == 0 && property == 0 ? EditorDe(editor).Dibujo.Capas.Count : category == 1 && property == 1 ? 2 : 0;
	}
	internal static unsafe partial sbyte* GetEditorEntityEnumValue(EditorDibujo* editor, long id, int category, int property, int index)
	{
		if (index < 0 || index >= CountEditorEntityEnumValues(editor, id, category, property)) return null;
		return Motor.Texto(category == 0 ? EditorDe(editor).Dibujo.Capas[index] : index == 1 ? "Si" : "No");
	}
	internal static unsafe partial void SetEditorEntityEnumValue(EditorDibujo* editor, long id, int category, int property, int index)
	{
		if (index < 0 || index >= CountEditorEntityEnumValues(editor, id, category, property)) return;
		EditorDe(editor).Dibujo.Edita(id, Reactores.kMueveEntidad, -1, 0, 0, 0, e => { if (category == 0) e.Capa = index; else e.Cerrada = index == 1; });
	}
	internal static unsafe partial int CountEditorEntityListItems(EditorDibujo* editor, long id, int category, int property)
	{
		var e = Inspeccionada(editor, id, category);
		return e != null && category == 1 && property == 0 ? e.Vertices : 0;
	}
}
