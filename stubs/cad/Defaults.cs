// Stand-in for the in-house CAD engine (namespace cad): the natives that WrapDibujoCAD calls.
using System;
using System.Runtime.InteropServices;
using cad;
using std;

internal partial class Module1
{
	internal static unsafe partial Dibujo* CreateDrawing(Dibujo* drawing) { return default; }
	internal static unsafe partial void CopyDrawing(Dibujo* drawing, Dibujo* source) { }
	internal static unsafe partial bool IsDrawingEmpty(Dibujo* drawing) { return default; }
	internal static unsafe partial bool IsDrawingModified(Dibujo* drawing) { return default; }
	internal static unsafe partial bool IsDrawingSaved(Dibujo* drawing) { return default; }
	internal static unsafe partial void SetDrawingScreenRefresh(Dibujo* drawing, bool enabled, PantallaCAD* screen) { }
	internal static unsafe partial int GetDrawingVersion(Dibujo* drawing) { return default; }
	internal static unsafe partial void PanDrawingToPoint(Dibujo* drawing, double x, double y, PantallaCAD* screen) { }
	internal static unsafe partial void ZoomDrawingFactor(Dibujo* drawing, double factor, PantallaCAD* screen) { }
	internal static unsafe partial int CountDrawingEntities(Dibujo* drawing) { return default; }
	internal static unsafe partial int GetDrawingUnits(Dibujo* drawing) { return default; }
	internal static unsafe partial void SetDrawingCurrentLayer(Dibujo* drawing, short layer) { }
	internal static unsafe partial int GetDrawingCurrentLayer(Dibujo* drawing) { return default; }
	internal static unsafe partial sbyte* GetDrawingEntityHandle(Dibujo* drawing, int index) { return default; }
	internal static unsafe partial uint GetDrawingFlags(Dibujo* drawing) { return default; }
	internal static unsafe partial void ResetDrawing(Dibujo* drawing) { }
	internal static unsafe partial void SetDrawingFlag(Dibujo* drawing, bool value, int flag) { }
	internal static unsafe partial bool DrawingContainsEntity(Dibujo* drawing, Entidad* entity) { return default; }
	internal static unsafe partial bool AddDrawingEntity(Dibujo* drawing, long entity, bool redraw) { return default; }
	internal static unsafe partial void RemoveDrawingEntity(Dibujo* drawing, long entity) { }
	internal static unsafe partial void SelectDrawingEntity(Dibujo* drawing, long entity) { }
	internal static unsafe partial void ClearDrawingSelection(Dibujo* drawing) { }
	internal static unsafe partial bool DrawingHasEntityType(Dibujo* drawing, int type) { return default; }
	internal static unsafe partial bool DrawingHasEntityFlag(Dibujo* drawing, uint flag) { return default; }
	internal static unsafe partial void RefreshDrawingScreen(Dibujo* drawing, PantallaCAD* screen) { }
	internal static unsafe partial void RedrawDrawingScreen(Dibujo* drawing, PantallaCAD* screen) { }
	internal static unsafe partial void ZoomDrawingExtents(Dibujo* drawing, PantallaCAD* screen) { }
	internal static unsafe partial bool IsDrawingScreenAttached(Dibujo* drawing, PantallaCAD* screen) { return default; }
	internal static unsafe partial void UpdateDrawingSelection(Dibujo* drawing) { }
	internal static unsafe partial Dibujo.tipoCursor SwapDrawingCursorType(Dibujo* drawing, Dibujo.tipoCursor cursorType) { return default; }
	internal static unsafe partial long GetDrawingNextId(Dibujo* drawing) { return default; }
	internal static unsafe partial Polilinea* SetPolylineVertexArray(Polilinea* polyline, int count, double* coordinates) { return default; }
	internal static unsafe partial Cara3D* SetFace3DVertices(Cara3D* face, int count, double* coordinates) { return default; }
	internal static unsafe partial Punto* CreatePoint3D(Punto* point, double x, double y, double z, int color) { return default; }
	internal static unsafe partial Configuracion* CreateConfiguration() { return default; }
	internal static unsafe partial void SetConfigElementValue(Configuracion* config, Configuracion.valor_elemento element, int value) { }
	internal static unsafe partial int GetConfigElementValue(Configuracion* config, Configuracion.valor_elemento element) { return default; }
	internal static unsafe partial Poligono* SetPolygonVertices(Poligono* polygon, int count, double* coordinates) { return default; }
	internal static unsafe partial EditorDibujo* CreateDrawingEditor(EditorDibujo* editor, Dibujo* drawing, PantallaCAD* screen) { return default; }
	internal static unsafe partial void CloseDrawingEditor(EditorDibujo* editor) { }
	internal static unsafe partial void SetEditorScreenMode(EditorDibujo* editor, PantallaCAD* screen, bool enabled) { }
	internal static unsafe partial void SetEditorOptions(EditorDibujo* editor, int options, bool snap, bool grid, bool ortho) { }
	internal static unsafe partial bool IsEditorActive(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorDirty(EditorDibujo* editor) { return default; }
	internal static unsafe partial void UndoEditorAction(EditorDibujo* editor) { }
	internal static unsafe partial void RedoEditorAction(EditorDibujo* editor) { }
	internal static unsafe partial void BeginEditorTransaction(EditorDibujo* editor) { }
	internal static unsafe partial void CommitEditorTransaction(EditorDibujo* editor) { }
	internal static unsafe partial void CancelEditorTransaction(EditorDibujo* editor) { }
	internal static unsafe partial void SetEditorUpdateFlag(EditorDibujo* editor, EditorDibujo.actualiza_e update, bool value) { }
	internal static unsafe partial bool IsEditorModeActive(EditorDibujo* editor, int mode) { return default; }
	internal static unsafe partial bool SetEditorFlags(EditorDibujo* editor, uint flags) { return default; }
	internal static unsafe partial bool EditorContainsEntity(EditorDibujo* editor, Entidad* entity) { return default; }
	internal static unsafe partial bool PickEditorPoint(EditorDibujo* editor, Coordinates* result, sbyte* prompt, cursor_t* cursor, bool allowEmpty) { return default; }
	internal static unsafe partial cursor_t* GetEditorCursor(EditorDibujo* editor, cursor_t* result) { return default; }
	internal static unsafe partial void ClearEditorSelection(EditorDibujo* editor) { }
	internal static unsafe partial bool IsEditorSelectionEmpty(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorReadOnly(EditorDibujo* editor) { return default; }
	internal static unsafe partial void ResetEditor(EditorDibujo* editor) { }
	internal static unsafe partial int GetEditorState(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorMode(EditorDibujo* editor) { return default; }
	internal static unsafe partial int SetEditorRedraw(EditorDibujo* editor, bool redraw, bool refresh) { return default; }
	internal static unsafe partial bool AddEditorPolyline(EditorDibujo* editor, long polyline, bool redraw) { return default; }
	internal static unsafe partial bool ReplaceEditorPolyline(EditorDibujo* editor, long oldPolyline, long newPolyline, bool redraw) { return default; }
	internal static unsafe partial int CountEditorPolylines(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorEntityCount(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorLayerCount(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorStyleCount(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorMaterialCount(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorChanged(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool CanEditorUndo(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool CanEditorRedo(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorLastError(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorVersion(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorSelectionCount(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorPickCount(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorCommandIndex(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorHistorySize(EditorDibujo* editor) { return default; }
	internal static unsafe partial int SetEditorPosition(EditorDibujo* editor, double x, double y, double z) { return default; }
	internal static unsafe partial int GetEditorZoomLevel(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool InsertEditorEntity(EditorDibujo* editor, long entity, int layer, bool select, bool redraw) { return default; }
	internal static unsafe partial bool IsEditorPolylineClosed(EditorDibujo* editor, long polyline) { return default; }
	internal static unsafe partial bool IsEditorDrawing(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool SetEditorPolylineIndex(EditorDibujo* editor, long polyline, int index) { return default; }
	internal static unsafe partial bool RemoveEditorPolyline(EditorDibujo* editor, long polyline) { return default; }
	internal static unsafe partial bool MoveEditorPolyline(EditorDibujo* editor, long polyline, int offset) { return default; }
	internal static unsafe partial bool SelectEditorPolyline(EditorDibujo* editor, long polyline) { return default; }
	internal static unsafe partial bool DeselectEditorPolyline(EditorDibujo* editor, long polyline) { return default; }
	internal static unsafe partial bool IsEditorPolylineSelected(EditorDibujo* editor, long polyline) { return default; }
	internal static unsafe partial bool IsEditorIdle(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool SetEditorBusy(EditorDibujo* editor, bool busy) { return default; }
	internal static unsafe partial bool SetEditorTool(EditorDibujo* editor, int tool) { return default; }
	internal static unsafe partial bool HasEditorSelection(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorInsertMode(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorSnapEnabled(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorGridVisible(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorOrthoMode(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorPolarMode(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorOsnapEnabled(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorDynamicInput(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorLocked(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorInitialized(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorValid(EditorDibujo* editor) { return default; }
	internal static unsafe partial double GetEditorScale(EditorDibujo* editor) { return default; }
	internal static unsafe partial double GetEditorRotation(EditorDibujo* editor) { return default; }
	internal static unsafe partial double GetEditorTolerance(EditorDibujo* editor) { return default; }
	internal static unsafe partial void ResetEditorView(EditorDibujo* editor) { }
	internal static unsafe partial bool IsEditorEmpty(EditorDibujo* editor) { return default; }
	internal static unsafe partial void SetEditorEntityFlags(EditorDibujo* editor, long entity, uint setFlags, uint clearFlags) { }
	internal static unsafe partial void SelectEditorEntity(EditorDibujo* editor, long entity) { }
	internal static unsafe partial bool HasEditorPendingChanges(EditorDibujo* editor) { return default; }
	internal static unsafe partial void SetEditorScale(EditorDibujo* editor, double scale) { }
	internal static unsafe partial void SetEditorViewport(EditorDibujo* editor, double minX, double minY, double minZ, double maxX, double maxY, double maxZ) { }
	internal static unsafe partial void SetEditorGridSize(EditorDibujo* editor, int x, int y, int width, int height) { }
	internal static unsafe partial bool IsEditorReady(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorSaved(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorEntitySelected(EditorDibujo* editor, long entity) { return default; }
	internal static unsafe partial bool IsEditorAnySelected(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorMultiSelect(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorSnapping(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorTracking(EditorDibujo* editor) { return default; }
	internal static unsafe partial bool IsEditorDragging(EditorDibujo* editor) { return default; }
	internal static unsafe partial int GetEditorEntityIndex(EditorDibujo* editor, long id) { return default; }
	internal static unsafe partial sbyte* GetEditorEntityName(EditorDibujo* editor, long id, int index) { return default; }
	internal static unsafe partial int GetEditorEntityType(EditorDibujo* editor, long id, int index) { return default; }
	internal static unsafe partial int GetEditorEntityValue(EditorDibujo* editor, long id, int group, int index) { return default; }
	internal static unsafe partial sbyte* GetEditorEntityLabel(EditorDibujo* editor, long id, int group, int index, int item) { return default; }
	internal static unsafe partial void SetEditorEntityIndex(EditorDibujo* editor, long id, int group, int index, int value) { }
	internal static unsafe partial int CountEditorEntityItems(EditorDibujo* editor, long id, int group, int index) { return default; }
	internal static unsafe partial bool IsEditorEntityReady(EditorDibujo* editor) { return default; }
	internal static unsafe partial void delete(void* block, ulong size) { }
	internal static unsafe partial void* @new(ulong size) { return default; }
}
namespace cad
{
	internal static class Reactores
	{
		internal enum Tipo { ProcesoEventos, Actualiza, SalidaTexto, VisorPropiedades, Edicion, Insercion, ComandoInteractivo, InicioReferencia, FinReferencia }
		internal enum Raton { Abajo, Movido, Arriba, Redimensiona }
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal delegate void Evento();
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal delegate void Actualiza(int tipo);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal unsafe delegate void SalidaTexto(sbyte* texto);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal delegate byte Edicion(long handle, int tipo, int indice, double x, double y, double z);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)] internal delegate byte Insercion(long handle, int tipo);
	}
}
internal partial class Module1
{
	internal static unsafe void SetEditorReactor(EditorDibujo* editor, int tipo, void* funcion) { }
	internal static unsafe bool PickEditorEntity(EditorDibujo* editor, sbyte* prompt, sbyte* tipo, long* id) { return false; }
	internal static unsafe int GetEntityVertices(Dibujo* drawing, long id, double* xyz, int max) { return -1; }
	internal static unsafe PantallaCAD* CreateScreen(int ancho, int alto) { return null; }
	internal static unsafe void DestroyScreen(PantallaCAD* screen) { }
	internal static unsafe void ScreenEvent(PantallaCAD* screen, cad.Reactores.Raton evento, int x, int y, int botones) { }
}
