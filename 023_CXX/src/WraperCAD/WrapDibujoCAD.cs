/*
 * Wraps a native CAD drawing and its editor in a managed class. The constructor builds the native
 * drawing first, then an editor over that drawing that has no screen. setPantalla later swaps that
 * editor for one bound to a screen. Many public methods forward to a Module1 function on mDibujo
 * or mEditor, and most of those check the pointer first and return false, 0 or nothing when it is
 * null. Managed callbacks are kept in delegate fields, and private ejecuta helpers call them only
 * when they are set. New entities are inserted through the editor when there is one, otherwise
 * into the drawing, and their handle is read back afterwards.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WraperCAD
{
    public partial class WrapDibujoCAD : System.IDisposable
    {
        /// <summary>
        /// Native drawing allocated in the constructor. It is passed in every time an editor is
        /// created, so it must exist before mEditor. Several drawing-level calls use it without
        /// checking it for null.
        /// </summary>
        private unsafe cad.Dibujo* mDibujo;
        /// <summary>
        /// Native editor over mDibujo. setPantalla replaces it, closing and freeing the old one
        /// first. While it is null, the comando methods return false and the edit helpers do
        /// nothing.
        /// </summary>
        private unsafe cad.EditorDibujo* mEditor;
        /// <summary>
        /// Screen pointer copied from a WrapPantallaCAD in setPantalla rather than allocated here.
        /// It is null until a screen is set, and again after setPantalla(null). Zoom, 2D mode and
        /// regeneration receive it as it stands.
        /// </summary>
        private unsafe cad.PantallaCAD* mPantalla;
        /// <summary>
        /// Update callback. actualiza and both comandoZoomExtension overloads call it with a
        /// tipoActualizacion value.
        /// </summary>
        private ActualizaDelegate mActualiza;
        /// <summary>
        /// Each delegate field has a matching _Wrapper field that its crea method builds. Holding
        /// both in fields keeps them reachable for as long as this object lives.
        /// </summary>
        private ActualizaDelegate_Wrapper mActualizaDelegateWrapper;
        /// <summary>
        /// Event-processing callback taken from the constructor. ejecutaProcesoEventos calls it
        /// when it is set.
        /// </summary>
        private ProcesoEventosDelegate mProcesoEventos;
        private ProcesoEventosDelegate_Wrapper mProcesosEventosDelegateWrapper;
        /// <summary>
        /// Text-output callback. Both the public salidaTexto and the private ejecutaSalidaTextos
        /// forward text to it.
        /// </summary>
        private SalidaTextoDelegate mSalidaTexto;
        private SalidaTextoDelegate_Wrapper mSalidaTextoDelegateWrapper;
        /// <summary>
        /// Edit reactor. Its boolean answer is returned by ejecutaReactorEdicion, which returns
        /// true when no reactor is set.
        /// </summary>
        private EdicionEntidadesDelegate mReactorEdicion;
        private EdicionEntidadesDelegate_Wrapper mReactorEdicionDelegateWrapper;
        /// <summary>
        /// Insertion reactor. ejecutaReactorInsercion applies the same rule and returns true when
        /// none is set.
        /// </summary>
        private InsercionEntidadesDelegate mReactorInsercion;
        private InsercionEntidadesDelegate_Wrapper mReactorInsercionDelegateWrapper;
        /// <summary>
        /// Reactor told the estadoComandoInteractivo state of interactive commands through
        /// ejecutaReactorComandoInteractivo.
        /// </summary>
        private ComandoInteractivoDelegate mReactorComandoInteractivo;
        private ComandoInteractivoDelegate_Wrapper mReactorComandoInteractivoDelagateWrapper;
        /// <summary>
        /// Callback run by ejecutaReactorInicioProcesoReferenciaEntidades. It takes no arguments.
        /// </summary>
        private InicioProcesoReferenciaEntidadesDelegate mReactorInicioProcesoReferenciaEntidades;
        private InicioProcesoReferenciaEntidadesDelegate_Wrapper mInicioProcesoReferenciaEntidadesDelegateWrapper;
        /// <summary>
        /// Callback run by ejecutaReactorFinalizaProcesoReferenciaEntidades. It takes no arguments.
        /// </summary>
        private FinalizaProcesoReferenciaEntidadesDelegate mReactorFinalizaProcesoReferenciaEntidades;
        private FinalizaProcesoReferenciaEntidadesDelegate_Wrapper mFinalizaProcesoReferenciaEntidadesDelegateWrapper;
        /// <summary>
        /// Properties-viewer callback, run by ejecutaVisorPropiedades.
        /// </summary>
        private VisorPropiedadesDelegate mVisorPropiedades;
        private VisorPropiedadesDelegate_Wrapper mVisorPropiedadesWrapper;

        /// <summary>
        /// The order matters. The drawing is built first because CreateDrawingEditor takes mDibujo,
        /// and registraReactores runs last, once mEditor is set. The update callback is only stored
        /// here; its wrapper is built later by setActualiza or setPantalla.
        /// </summary>
        public unsafe WrapDibujoCAD(ProcesoEventosDelegate procesoEventos, ActualizaDelegate actualizacion)
        {
            mEditor = null;
            mPantalla = null;
            // Raw memory comes from Module1.@new and is handed to CreateDrawing, which constructs
            // the drawing inside it. Module1.delete receives the same byte count if that
            // construction throws.
            cad.Dibujo* memoriaDibujo = (cad.Dibujo*) Module1.@new(736UL);
            // Both branches set the flag only after they finish. The finally block therefore frees
            // the block only when CreateDrawing threw, and the exception still propagates to the
            // caller.
            bool construidoDibujo = false;
            cad.Dibujo* dibujo;
            try
            {
                if ((memoriaDibujo != null))
                {
                    dibujo = Module1.CreateDrawing(memoriaDibujo);
                    construidoDibujo = true;
                }
                else
                {
                    // When allocation returned null the drawing stays null. Methods that check
                    // mDibujo then do nothing or return false.
                    dibujo = null;
                    construidoDibujo = true;
                }
            }
            finally
            {
                if ((construidoDibujo == false))
                {
                    // Example: if CreateDrawing throws, construidoDibujo is still false here, so
                    // the 736-byte block is released before the exception leaves the constructor.
                    Module1.delete(memoriaDibujo, 736UL);
                }
            }
            this.mDibujo = dibujo;
            this.mProcesoEventos = procesoEventos;
            this.mActualiza = actualizacion;
            // The editor uses the same allocate-then-construct pattern. It receives mDibujo and a
            // null screen, so the first editor is bound to no screen.
            cad.EditorDibujo* memoriaEditor = (cad.EditorDibujo*) Module1.@new(1216UL);
            bool construidoEditor = false;
            cad.EditorDibujo* editor;
            try
            {
                if ((memoriaEditor != null))
                {
                    editor = Module1.CreateDrawingEditor(memoriaEditor, this.mDibujo, null);
                    construidoEditor = true;
                }
                else
                {
                    editor = null;
                    construidoEditor = true;
                }
            }
            finally
            {
                if ((construidoEditor == false))
                {
                    Module1.delete(memoriaEditor, 1216UL);
                }
            }
            this.mEditor = editor;
            // Called only after mEditor is assigned. setPantalla makes this call again after every
            // editor replacement.
            this.registraReactores();
        }

        /// <summary>
        /// Stores the update callback. The wrapper is rebuilt only for a non-null delegate, so
        /// passing null clears mActualiza without this method touching the wrapper field.
        /// </summary>
        public void setActualiza(ActualizaDelegate actualizacion)
        {
            this.mActualiza = actualizacion;
            if ((actualizacion != null))
            {
                this.creaWrapperActualizacion();
            }
        }

        /// <summary>
        /// Same rule as setActualiza, applied to text output. salidaTexto returns false once the
        /// callback is cleared.
        /// </summary>
        public void setSalidaTexto(SalidaTextoDelegate salida)
        {
            this.mSalidaTexto = salida;
            if ((salida != null))
            {
                this.creaWrapperSalidaTexto();
            }
        }

        /// <summary>
        /// Unlike the other setters, this one calls creaWrapperVisorPropiedades even when visor is
        /// null.
        /// </summary>
        public void setVisorPropiedades(VisorPropiedadesDelegate visor)
        {
            this.mVisorPropiedades = visor;
            this.creaWrapperVisorPropiedades();
        }

        /// <summary>
        /// Replaces the editor with one bound to the given screen, or to no screen when pantalla is
        /// null. The old editor is closed first and then freed with the size used to allocate it.
        /// mDibujo is kept and handed to the new editor.
        /// </summary>
        public unsafe void setPantalla(WrapPantallaCAD pantalla)
        {
            if ((this.mEditor != null))
            {
                Module1.CloseDrawingEditor(this.mEditor);
                Module1.delete(this.mEditor, 1216UL);
            }
            cad.EditorDibujo* nuevoEditor;
            if ((pantalla != null))
            {
                // mPantalla is taken from the wrapper here, so later zoom, regeneration and
                // 2D-mode calls use the same screen this editor is given.
                this.mPantalla = pantalla.mPantalla;
                cad.EditorDibujo* memoria = (cad.EditorDibujo*) Module1.@new(1216UL);
                bool construido = false;
                cad.EditorDibujo* editor;
                try
                {
                    if ((memoria != null))
                    {
                        // The new editor is constructed in the raw block over the existing mDibujo
                        // and the wrapper's native screen.
                        editor = Module1.CreateDrawingEditor(memoria, this.mDibujo, pantalla.mPantalla);
                        construido = true;
                    }
                    else
                    {
                        editor = null;
                        construido = true;
                    }
                }
                finally
                {
                    if ((construido == false))
                    {
                        // Runs only when CreateDrawingEditor threw. The new block is released and
                        // the exception propagates.
                        Module1.delete(memoria, 1216UL);
                    }
                }
                this.mEditor = editor;
            }
            else
            {
                // With a null screen, mPantalla is cleared and the editor is built over mDibujo
                // with no screen, exactly as in the constructor.
                this.mPantalla = null;
                cad.EditorDibujo* memoria = (cad.EditorDibujo*) Module1.@new(1216UL);
                bool construido = false;
                try
                {
                    if ((memoria != null))
                    {
                        nuevoEditor = Module1.CreateDrawingEditor(memoria, this.mDibujo, null);
                        construido = true;
                    }
                    else
                    {
                        nuevoEditor = null;
                        construido = true;
                    }
                }
                finally
                {
                    if ((construido == false))
                    {
                        Module1.delete(memoria, 1216UL);
                    }
                }
                this.mEditor = nuevoEditor;
            }
            // Only the update and text-output wrappers are rebuilt here, and only when their
            // callbacks are already set. registraReactores then runs once the new editor is in
            // place.
            if ((this.mActualiza != null))
            {
                this.creaWrapperActualizacion();
            }
            if ((this.mSalidaTexto != null))
            {
                this.creaWrapperSalidaTexto();
            }
            this.registraReactores();
        }

        /// <summary>
        /// Stores the edit reactor and builds its wrapper only when it is non-null. The next four
        /// setters follow the same rule for their own reactors.
        /// </summary>
        public void setReactorEdicion(EdicionEntidadesDelegate reactor)
        {
            this.mReactorEdicion = reactor;
            if ((reactor != null))
            {
                this.creaWrapperReactorEdicion();
            }
        }

        public void setReactorInsercion(InsercionEntidadesDelegate reactor)
        {
            this.mReactorInsercion = reactor;
            if ((reactor != null))
            {
                this.creaWrapperReactorInsercion();
            }
        }

        public void setReactorComandoInteractivo(ComandoInteractivoDelegate reactor)
        {
            this.mReactorComandoInteractivo = reactor;
            if ((reactor != null))
            {
                this.creaWrapperReactorComandoInteractivo();
            }
        }

        public void setReactorInicioReferenciaEntidades(InicioProcesoReferenciaEntidadesDelegate del)
        {
            this.mReactorInicioProcesoReferenciaEntidades = del;
            if ((del != null))
            {
                this.creaWrapperReactorInicioProcesoReferenciaEntidades();
            }
        }

        public void setReactorFinReferenciaEntidades(FinalizaProcesoReferenciaEntidadesDelegate del)
        {
            this.mReactorFinalizaProcesoReferenciaEntidades = del;
            if ((del != null))
            {
                this.creaWrapperReactorFinalizaProcesoReferenciaEntidades();
            }
        }

        /// <summary>
        /// The managed tipoCursor is cast to the native enum by its numeric value, so the two enums
        /// must keep matching values. mDibujo is used without a null check.
        /// </summary>
        public unsafe void setCursor(tipoCursor cursor)
        {
            Module1.SwapDrawingCursorType(this.mDibujo, ((cad.Dibujo.tipoCursor) cursor));
        }

        /// <summary>
        /// Exposes the raw editor pointer, which is IntPtr.Zero when mEditor is null. setPantalla
        /// frees the editor this pointer refers to, so a value obtained earlier does not follow the
        /// swap.
        /// </summary>
        public unsafe IntPtr getEditorDibujoCPP()
        {
            return new IntPtr(this.mEditor);
        }

        /// <summary>
        /// Does nothing without a drawing. mPantalla may still be null if no screen has been set.
        /// </summary>
        public unsafe void setModo2D([MarshalAs(UnmanagedType.U1)] bool m2D)
        {
            if ((this.mDibujo != null))
            {
                Module1.SetDrawingMode2D(this.mDibujo, m2D, this.mPantalla);
            }
        }

        /// <summary>
        /// Merges otro's drawing into this one. otro itself must be non-null because its field is
        /// read directly. Nothing happens when either native drawing is null.
        /// </summary>
        public unsafe void une(WrapDibujoCAD otro)
        {
            if (((this.mDibujo != null) && (otro.mDibujo != null)))
            {
                Module1.MergeDrawing(this.mDibujo, otro.mDibujo);
            }
        }

        /// <summary>
        /// Starts a new document on the existing drawing object, and only when one exists.
        /// </summary>
        public unsafe void nuevoDocumento()
        {
            if ((this.mDibujo != null))
            {
                Module1.NewDrawingDocument(this.mDibujo);
            }
        }

        /// <summary>
        /// Destroys the drawing's document without freeing mDibujo itself. It does nothing when
        /// there is no drawing.
        /// </summary>
        public unsafe void destruyeDocumento()
        {
            if ((this.mDibujo != null))
            {
                Module1.DestroyDrawingDocument(this.mDibujo);
            }
        }

        /// <summary>
        /// Unlike deshacer, this method and puedeRehacer pass mEditor to the native call without
        /// checking it for null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool puedeDeshacer()
        {
            return Module1.CanEditorUndo(this.mEditor);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool puedeRehacer()
        {
            return Module1.CanEditorRedo(this.mEditor);
        }

        /// <summary>
        /// Undo and redo run only when an editor exists. Nothing is returned, so callers ask
        /// puedeDeshacer or puedeRehacer beforehand.
        /// </summary>
        public unsafe void deshacer()
        {
            if ((this.mEditor != null))
            {
                Module1.UndoEditorAction(this.mEditor);
            }
        }

        public unsafe void rehacer()
        {
            if ((this.mEditor != null))
            {
                Module1.RedoEditorAction(this.mEditor);
            }
        }

        /// <summary>
        /// Cut, copy and paste act on the editor's selection and clipboard, and do nothing without
        /// an editor.
        /// </summary>
        public unsafe void cortar()
        {
            if ((this.mEditor != null))
            {
                Module1.CutEditorSelection(this.mEditor);
            }
        }

        public unsafe void copiar()
        {
            if ((this.mEditor != null))
            {
                Module1.CopyEditorSelection(this.mEditor);
            }
        }

        public unsafe void pegar()
        {
            if ((this.mEditor != null))
            {
                Module1.PasteEditorClipboard(this.mEditor);
            }
        }

        /// <summary>
        /// Forwards the key code and its modifier state to the editor. After the editor has
        /// processed the key, code 27 also clears the selection, but only when no interactive
        /// command is still running.
        /// </summary>
        public unsafe void teclaPulsada(int codigo, [MarshalAs(UnmanagedType.U1)] bool shift, [MarshalAs(UnmanagedType.U1)] bool control, [MarshalAs(UnmanagedType.U1)] bool alt)
        {
            if ((this.mEditor != null))
            {
                Module1.EditorKeyPressed(this.mEditor, codigo, shift, control, alt);
                if (((codigo == 27) && (Module1.IsEditorInCommand(this.mEditor) == false)))
                {
                    Module1.ClearEditorSelection(this.mEditor);
                }
            }
        }

        /// <summary>
        /// Reports false when there is no editor, so a missing editor looks the same as an idle
        /// one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool dentroComandoInteractivo()
        {
            if ((this.mEditor != null))
            {
                return Module1.IsEditorInCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a text-output callback was set and has been called. False tells
        /// the caller the text went nowhere. Copying the field into a local makes the check and the
        /// call use the same delegate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool salidaTexto(string texto)
        {
            SalidaTextoDelegate temp = this.mSalidaTexto;
            if ((temp != null))
            {
                temp(texto);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Change tracking lives on the drawing: hayCambios reads the mark and borraMarcaCambios
        /// clears it. Neither method checks mDibujo for null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool hayCambios()
        {
            return Module1.HasDrawingChanges(this.mDibujo);
        }

        public unsafe void borraMarcaCambios()
        {
            Module1.ClearDrawingChangeMark(this.mDibujo);
        }

        /// <summary>
        /// Redraws the drawing directly, without the refresh and zoom steps that dibuja performs.
        /// </summary>
        public unsafe void redibuja()
        {
            Module1.RedrawDrawing(this.mDibujo);
        }

        /// <summary>
        /// Only the true case acts. With an editor, the kRepinta update flag is set to false.
        /// Passing false, or having no editor, does nothing.
        /// </summary>
        public unsafe void dibujoActivo([MarshalAs(UnmanagedType.U1)] bool activo)
        {
            if (((this.mEditor != null) 
                        && (activo == true)))
            {
                Module1.SetEditorUpdateFlag(this.mEditor, cad.EditorDibujo.actualiza_e.kRepinta, false);
            }
        }

        /// <summary>
        /// Each call obtains a configuration object from CreateConfiguration and reads the element
        /// through it. valorElemento is cast to the native enum by its numeric value.
        /// </summary>
        public unsafe int getValorConfiguracion(WrapDibujoCAD.valorElemento elemento)
        {
            cad.Configuracion* configuracion = Module1.CreateConfiguration();
            return Module1.GetConfigElementValue(configuracion, ((cad.Configuracion.valor_elemento) elemento));
        }

        /// <summary>
        /// Writes the setting, then redraws the drawing when there is one so the new value shows at
        /// once.
        /// </summary>
        public unsafe void setValorConfiguracion(WrapDibujoCAD.valorElemento elemento, int valor)
        {
            cad.Configuracion* configuracion = Module1.CreateConfiguration();
            Module1.SetConfigElementValue(configuracion, ((cad.Configuracion.valor_elemento) elemento), valor);
            if ((this.mDibujo != null))
            {
                Module1.RedrawDrawing(this.mDibujo);
            }
        }

        /// <summary>
        /// Starts the editor's camera-position command and returns its result. Without an editor it
        /// returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPosicionCamara()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorCameraPositionCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Layer count for the drawing, read without checking mDibujo for null.
        /// </summary>
        public unsafe int numeroCapas()
        {
            return Module1.CountDrawingLayers(this.mDibujo);
        }

        /// <summary>
        /// Copies the native ANSI layer name into a managed string. A null native pointer gives
        /// null. The index is passed through unchecked.
        /// </summary>
        public unsafe string capa(int indice)
        {
            sbyte* pchar = Module1.GetDrawingLayerName(this.mDibujo, indice);
            return Marshal.PtrToStringAnsi(new IntPtr(pchar));
        }

        /// <summary>
        /// refGlobal and the bit mask are passed to the drawing unchanged.
        /// </summary>
        public unsafe void setReferenciaEntidades([MarshalAs(UnmanagedType.U1)] bool refGlobal, int mascara)
        {
            Module1.SetDrawingEntityReference(this.mDibujo, refGlobal, mascara);
        }

        /// <summary>
        /// With an editor the colour is set through the editor, otherwise straight on the drawing.
        /// The result is whatever the chosen native call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setColorActualIndice(int indice)
        {
            if ((this.mEditor != null))
            {
                return Module1.SetEditorColorIndex(this.mEditor, indice);
            }
            else
            {
                return Module1.SetDrawingColorIndex(this.mDibujo, indice);
            }
        }

        /// <summary>
        /// Chooses between the editor and the drawing the same way as setColorActualIndice, after
        /// packing the three channels into one value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setColorActualRGB(byte r, byte g, byte b)
        {
            // r goes into bits 16-23, g into bits 8-15 and b into bits 0-7, then the top byte is
            // forced to 0xFF. Example: r=0x12, g=0x34, b=0x56 gives 0xFF123456.
            uint rgb = (((((uint) r << 8) 
                        | g) 
                        << 8) 
                        | (b | 4278190080u));
            if ((this.mEditor != null))
            {
                return Module1.SetEditorColorRgb(this.mEditor, rgb);
            }
            else
            {
                return Module1.SetDrawingColorRgb(this.mDibujo, rgb);
            }
        }

        /// <summary>
        /// Unpacks the drawing's current colour with r from bits 0-7, g from bits 8-15 and b from
        /// bits 16-23, ignoring the top byte. Example: 0x00563412 yields r=0x12, g=0x34, b=0x56.
        /// </summary>
        public unsafe void getColorActualRGB(ref byte r, ref byte g, ref byte b)
        {
            uint rgb = Module1.GetDrawingCurrentColor(this.mDibujo);
            r = ((byte) rgb);
            g = ((byte) (rgb >> 8));
            b = ((byte) (rgb >> 16));
        }

        /// <summary>
        /// Returns 0 when there is no drawing, the same answer as a drawing with no materials.
        /// </summary>
        public unsafe int numeroMateriales()
        {
            if ((this.mDibujo != null))
            {
                return Module1.CountDrawingMaterials(this.mDibujo);
            }
            return 0;
        }

        /// <summary>
        /// Removes the material with this short id from the drawing, and only when a drawing
        /// exists.
        /// </summary>
        public unsafe void borraMaterial(short id)
        {
            if ((this.mDibujo != null))
            {
                Module1.RemoveDrawingMaterial(this.mDibujo, id);
            }
        }

        /// <summary>
        /// Builds a point at (x, y, z) with the given colour, using the same allocate and
        /// release-on-throw pattern as the constructor. It then inserts the point and returns its
        /// handle, or 0 when insertion fails.
        /// </summary>
        public unsafe long nuevoPunto(double x, double y, double z, int color)
        {
            cad.Punto* memoria = (cad.Punto*) Module1.@new(200UL);
            bool construido = false;
            cad.Punto* e;
            try
            {
                if ((memoria != null))
                {
                    e = Module1.CreatePoint3D(memoria, x, y, z, color);
                    construido = true;
                }
                else
                {
                    e = null;
                    construido = true;
                }
            }
            finally
            {
                if ((construido == false))
                {
                    Module1.delete(memoria, 200UL);
                }
            }
            // The handle is the drawing's last entity id, read by insertaEntidadGetHandle right
            // after the insert.
            return this.insertaEntidadGetHandle(((cad.Entidad*) e));
        }

        /// <summary>
        /// coordenadas must point to the coordinates of numeroVertices vertices. Neither the
        /// pointer nor the count is checked here.
        /// </summary>
        public unsafe long nuevaCara3D(int numeroVertices, double* coordenadas)
        {
            cad.Cara3D* memoria = (cad.Cara3D*) Module1.@new(472UL);
            bool construido = false;
            cad.Cara3D* e;
            try
            {
                if ((memoria != null))
                {
                    // SetFace3DVertices constructs the face inside the raw block and loads its
                    // vertices in the same call.
                    e = Module1.SetFace3DVertices(memoria, numeroVertices, coordenadas);
                    construido = true;
                }
                else
                {
                    e = null;
                    construido = true;
                }
            }
            finally
            {
                if ((construido == false))
                {
                    Module1.delete(memoria, 472UL);
                }
            }
            return this.insertaEntidadGetHandle(((cad.Entidad*) e));
        }

        /// <summary>
        /// Same pattern as nuevaCara3D. SetPolylineVertexArray builds the polyline from the same
        /// vertex count and coordinate pointer.
        /// </summary>
        public unsafe long nuevaPolilinea(int numeroVertices, double* coordenadas)
        {
            cad.Polilinea* memoria = (cad.Polilinea*) Module1.@new(208UL);
            bool construido = false;
            cad.Polilinea* e;
            try
            {
                if ((memoria != null))
                {
                    e = Module1.SetPolylineVertexArray(memoria, numeroVertices, coordenadas);
                    construido = true;
                }
                else
                {
                    e = null;
                    construido = true;
                }
            }
            finally
            {
                if ((construido == false))
                {
                    Module1.delete(memoria, 208UL);
                }
            }
            return this.insertaEntidadGetHandle(((cad.Entidad*) e));
        }

        /// <summary>
        /// Same pattern again. SetPolygonVertices builds the polygon from the vertex count and
        /// coordinate pointer.
        /// </summary>
        public unsafe long nuevoPoligono(int numeroVertices, double* coordenadas)
        {
            cad.Poligono* memoria = (cad.Poligono*) Module1.@new(208UL);
            bool construido = false;
            cad.Poligono* e;
            try
            {
                if ((memoria != null))
                {
                    e = Module1.SetPolygonVertices(memoria, numeroVertices, coordenadas);
                    construido = true;
                }
                else
                {
                    e = null;
                    construido = true;
                }
            }
            finally
            {
                if ((construido == false))
                {
                    Module1.delete(memoria, 208UL);
                }
            }
            return this.insertaEntidadGetHandle(((cad.Entidad*) e));
        }

        /// <summary>
        /// Reads the drawing's last entity id. insertaEntidadGetHandle uses the same value after
        /// each insert.
        /// </summary>
        public unsafe long ultimaEntidadCreada()
        {
            return Module1.GetDrawingLastEntityId(this.mDibujo);
        }

        /// <summary>
        /// The comando methods below share one shape: they return false without an editor, and
        /// otherwise return the result of the editor command.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEncuadre()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorPanCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoRotacion()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorRotationCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The native command returns an integer here, and any non-zero value becomes true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPunto()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorPointCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoLinea()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorLineCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// una and cerrar pass straight through. The overload without arguments sends false for
        /// both.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPolilinea([MarshalAs(UnmanagedType.U1)] bool una, [MarshalAs(UnmanagedType.U1)] bool cerrar)
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorPolylineCommand(this.mEditor, una, cerrar) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPolilinea()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorPolylineCommand(this.mEditor, false, false) != 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// pol and borrarTrasFusion pass through unchanged. The shorter overloads send true for
        /// borrarTrasFusion and 0 for pol, so comandoFusionPolilineasNueva() equals
        /// comandoFusionPolilineasNueva(0, true).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineasNueva(long pol, [MarshalAs(UnmanagedType.U1)] bool borrarTrasFusion)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesNewCommand(this.mEditor, pol, borrarTrasFusion);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineasNueva(long pol)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesNewCommand(this.mEditor, pol, true);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineasNueva()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesNewCommand(this.mEditor, 0L, true);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same overload scheme: a missing polFusion or pol becomes 0, and borrarTrasFusion
        /// defaults to true. For example, comandoFusionPolilineas(5) sends (5, 0, true).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineas(long pol, long polFusion, [MarshalAs(UnmanagedType.U1)] bool borrarTrasFusion)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesCommand(this.mEditor, pol, polFusion, borrarTrasFusion);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineas(long pol, long polFusion)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesCommand(this.mEditor, pol, polFusion, true);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineas(long pol)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesCommand(this.mEditor, pol, 0L, true);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoFusionPolilineas()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorMergePolylinesCommand(this.mEditor, 0L, 0L, true);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The face, plane, cube and model commands below return integers, and any non-zero value
        /// becomes true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoCara3D3()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorFace3D3Command(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoCara3D4()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorFace3D4Command(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoCara()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorFaceCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPlano()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorPlaneCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoCubo()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorCubeCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoModeloCubo()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorCubeModelCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoModeloCilindro()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorCylinderModelCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoModeloEsfera()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorSphereModelCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoConvierteObjeto3D()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorConvertObject3DCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// From here some commands return the native bool directly, with no integer comparison.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoParalelaPlano()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorParallelPlaneCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPerpendicularPlano()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorPerpendicularPlaneCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoContornoPlano()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorPlaneContourCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The native measurement returns a double. A measured distance of exactly 0 therefore
        /// reports false, the same as having no editor.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoDistancia()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorDistanceCommand(this.mEditor) != 0d);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports true whenever an editor exists, whatever the native command does.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoDistanciaPolilinea()
        {
            if ((this.mEditor != null))
            {
                Module1.EditorPolylineDistanceCommand(this.mEditor);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule as comandoDistancia: an area of exactly 0 reports false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoArea()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorAreaCommand(this.mEditor) != 0d);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Like comandoDistanciaPolilinea, this reports true whenever an editor exists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoAngulo()
        {
            if ((this.mEditor != null))
            {
                Module1.EditorAngleCommand(this.mEditor);
                return true;
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPropiedades()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorPropertiesCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Delete, move and copy return integers, and any non-zero value becomes true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrar()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorDeleteCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoMover()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorMoveCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// x, y and z are passed to the editor's move command unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoMoverXYZ(double x, double y, double z)
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorMoveXYZCommand(this.mEditor, x, y, z) != 0);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoCopiar()
        {
            if ((this.mEditor != null))
            {
                return (Module1.EditorCopyCommand(this.mEditor) != 0);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every comandoEditar overload passes true as the last native argument. Missing values
        /// default to indice -1, soloUnaVez false and handle 0, so comandoEditar(7) sends (7, -1,
        /// false, true).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditar(long handle, int indice, [MarshalAs(UnmanagedType.U1)] bool soloUnaVez)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditCommand(this.mEditor, handle, indice, soloUnaVez, true);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditar(long handle, int indice)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditCommand(this.mEditor, handle, indice, false, true);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditar(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditCommand(this.mEditor, handle, -1, false, true);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditar()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditCommand(this.mEditor, 0L, -1, false, true);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// comandoEditPol() calls the native overload that takes no handle, rather than passing 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditPol(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditPolylineCommand(this.mEditor, handle);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditPol()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditPolylineCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Missing values default to handle 0 and indEdicion -1, following the convention of
        /// comandoEditar.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditarVertsPolPerfil(long handle, int indEdicion)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditProfilePolylineVerticesCommand(this.mEditor, handle, indEdicion);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditarVertsPolPerfil(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditProfilePolylineVerticesCommand(this.mEditor, handle, -1);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoEditarVertsPolPerfil()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEditProfilePolylineVerticesCommand(this.mEditor, 0L, -1);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The overload without arguments passes handle 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoInsertaVertsPolPerfil(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorInsertProfilePolylineVerticesCommand(this.mEditor, handle);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoInsertaVertsPolPerfil()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorInsertProfilePolylineVerticesCommand(this.mEditor, 0L);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Missing values default to handle 0 and indInsercion -1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoInsertaVertsPol(long handle, int indInsercion)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorInsertPolylineVerticesCommand(this.mEditor, handle, indInsercion);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoInsertaVertsPol(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorInsertPolylineVerticesCommand(this.mEditor, handle, -1);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoInsertaVertsPol()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorInsertPolylineVerticesCommand(this.mEditor, 0L, -1);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The vertex-delete, range-delete and window-delete commands each have an overload without
        /// arguments that passes handle 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrarVertsPol(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeletePolylineVerticesCommand(this.mEditor, handle);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrarVertsPol()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeletePolylineVerticesCommand(this.mEditor, 0L);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrarRangoVertsPol(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeletePolylineVertexRangeCommand(this.mEditor, handle);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrarRangoVertsPol()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeletePolylineVertexRangeCommand(this.mEditor, 0L);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrarVentanaVertsPol(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeletePolylineVertexWindowCommand(this.mEditor, handle);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorrarVentanaVertsPol()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeletePolylineVertexWindowCommand(this.mEditor, 0L);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Starts entity extrusion through the editor and returns the native bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoExtrusionEntidad()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorEntityExtrusionCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// fuera passes through to the editor's extrusion command unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoExtrusion([MarshalAs(UnmanagedType.U1)] bool fuera)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorExtrusionCommand(this.mEditor, fuera);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The edge split passes n through unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoParteArista(int n)
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorSplitEdgeCommand(this.mEditor, n);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoParteCara()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorSplitFaceCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoUneVertices()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorJoinVerticesCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoRecortaCara()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorTrimFaceCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoRellenaHueco()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorFillHoleCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoInvierteNormales()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorFlipNormalsCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorraVerticeModelo()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeleteModelVertexCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorraAristaModelo()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeleteModelEdgeCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoBorraCaraModelo()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorDeleteModelFaceCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoHueco()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorHoleCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoHuecoPolilinea()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorPolylineHoleCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoIsolineas()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorIsolinesCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// extiendePlanos, unePlanos and comandoInterseccionPlanos return nothing and do nothing
        /// without an editor.
        /// </summary>
        public unsafe void extiendePlanos()
        {
            if ((this.mEditor != null))
            {
                Module1.EditorExtendPlanesCommand(this.mEditor);
            }
        }

        public unsafe void unePlanos()
        {
            if ((this.mEditor != null))
            {
                Module1.EditorJoinPlanesCommand(this.mEditor);
            }
        }

        public unsafe void comandoInterseccionPlanos()
        {
            if ((this.mEditor != null))
            {
                Module1.EditorIntersectPlanesCommand(this.mEditor);
            }
        }

        /// <summary>
        /// Regenerates by running the private dibuja with mPantalla as it stands, null included.
        /// </summary>
        public unsafe void comandoRegen()
        {
            this.dibuja(this.mPantalla);
        }

        /// <summary>
        /// Calls the editor without checking mEditor for null, then notifies the update callback
        /// with kControl and returns the native result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoZoomExtension(long handle)
        {
            bool modificado = Module1.EditorZoomExtensionCommand(this.mEditor, handle);
            ActualizaDelegate temp = this.mActualiza;
            if ((temp != null))
            {
                temp(tipoActualizacion.kControl);
            }
            return modificado;
        }

        /// <summary>
        /// The zoom runs only when there is an editor, but kControl is sent to any set update
        /// callback either way, and the return value is always false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoZoomExtension()
        {
            if ((this.mEditor != null))
            {
                Module1.EditorZoomExtensionCommand(this.mEditor);
            }
            ActualizaDelegate temp = this.mActualiza;
            if ((temp != null))
            {
                temp(tipoActualizacion.kControl);
            }
            return false;
        }

        /// <summary>
        /// Starts the interactive zoom-window command. Without an editor it returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoZoomVentana()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorZoomWindowCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Two overloads, one with separate width and height factors and one with a single factor.
        /// Both are applied with mPantalla and without null checks.
        /// </summary>
        public unsafe void zoomExtension(double factorAncho, double factorAlto)
        {
            Module1.ZoomDrawingExtension(this.mDibujo, factorAncho, factorAlto, this.mPantalla);
        }

        public unsafe void zoomExtension(double factor)
        {
            Module1.ZoomDrawingExtension(this.mDibujo, factor, this.mPantalla);
        }

        /// <summary>
        /// Sets the editor's scale directly, without checking mEditor for null.
        /// </summary>
        public unsafe void zoomEscala(double escala)
        {
            Module1.SetEditorScale(this.mEditor, escala);
        }

        /// <summary>
        /// Zooms to a window given as x, y and z ranges. The next overload takes an integer
        /// rectangle: a position plus a width and a height.
        /// </summary>
        public unsafe void zoomVentana(double x0, double x1, double y0, double y1, double z0, double z1)
        {
            Module1.ZoomEditorWindow(this.mEditor, x0, x1, y0, y1, z0, z1);
        }

        public unsafe void zoomVentana(int x, int y, int ancho, int alto)
        {
            Module1.ZoomEditorWindow(this.mEditor, x, y, ancho, alto);
        }

        /// <summary>
        /// Starts the reference-plane command. Without an editor it returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoPlanoReferencia()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorReferencePlaneCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool comandoCentroRotacion()
        {
            if ((this.mEditor != null))
            {
                return Module1.EditorRotationCentreCommand(this.mEditor);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deselects one entity on the drawing by handle, with no null check.
        /// </summary>
        public unsafe void deselecciona(long handle)
        {
            Module1.DeselectDrawingEntity(this.mDibujo, handle);
        }

        /// <summary>
        /// Clears the selection through the editor when there is one, otherwise through the
        /// drawing. With neither, nothing happens.
        /// </summary>
        public unsafe void deselecciona()
        {
            if ((this.mEditor != null))
            {
                Module1.ClearEditorSelection(this.mEditor);
            }
            else if ((this.mDibujo != null))
            {
                Module1.ClearDrawingSelection(this.mDibujo);
            }
        }

        /// <summary>
        /// Returns true whenever a drawing exists, whatever the handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool seleccionaEntidad(long handle)
        {
            if ((this.mDibujo != null))
            {
                Module1.SelectDrawingEntity(this.mDibujo, handle);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Passes the handle and both vertex indices to the editor as given.
        /// </summary>
        public unsafe void marcaVerticesEntidad(long handle, uint indiceInicial, uint indiceFinal)
        {
            Module1.MarkEditorEntityVertices(this.mEditor, handle, indiceInicial, indiceFinal);
        }

        public unsafe void quitaMarcasVerticesEntidad(long handle)
        {
            Module1.UnmarkEditorEntityVertices(this.mEditor, handle);
        }

        /// <summary>
        /// The last native argument is always true here, and the native result is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool borraEntidad(long handle)
        {
            if ((this.mDibujo != null))
            {
                return Module1.DeleteDrawingEntity(this.mDibujo, handle, true);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The steps run in order: refresh, query, zoom to extents, then redraw. The attachment
        /// state read from the drawing is handed to the editor's screen mode. Without a drawing,
        /// detenido stays false and the zoom is skipped.
        /// </summary>
        private unsafe void dibuja(cad.PantallaCAD* pantalla)
        {
            Module1.RefreshDrawingScreen(this.mDibujo, pantalla);
            bool detenido = false;
            if ((this.mDibujo != null))
            {
                detenido = Module1.IsDrawingScreenAttached(this.mDibujo, pantalla);
                Module1.ZoomDrawingExtents(this.mDibujo, pantalla);
            }
            if ((this.mEditor != null))
            {
                Module1.SetEditorScreenMode(this.mEditor, pantalla, detenido);
            }
            Module1.RedrawDrawingScreen(this.mDibujo, pantalla);
        }

        /// <summary>
        /// pantalla itself must be non-null because its field is read. A wrapper whose native
        /// screen is null is ignored.
        /// </summary>
        public unsafe void dibuja(WrapPantallaCAD pantalla)
        {
            if ((pantalla.mPantalla != null))
            {
                this.dibuja(pantalla.mPantalla);
            }
        }

        /// <summary>
        /// Entity properties form a tree keyed by handle: categories, then properties in each
        /// category, then enumerated values or list items. Each query returns 0 or false when there
        /// is no editor.
        /// </summary>
        public unsafe int numeroCategorias(long handle)
        {
            if ((this.mEditor != null))
            {
                return Module1.CountEditorEntityCategories(this.mEditor, handle);
            }
            return 0;
        }

        /// <summary>
        /// nombre is assigned only when an editor exists. Otherwise it keeps the caller's value and
        /// the method returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool nombreCategoria(long handle, int categoria, ref string nombre)
        {
            if ((this.mEditor != null))
            {
                sbyte* nombreC = Module1.GetEditorEntityCategoryName(this.mEditor, handle, categoria);
                nombre = Marshal.PtrToStringAnsi(new IntPtr(nombreC));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Number of properties in the given category of the entity. Returns 0 without an editor.
        /// </summary>
        public unsafe int numeroPropiedadesCategoria(long handle, int categoria)
        {
            if ((this.mEditor != null))
            {
                return Module1.CountEditorEntityCategoryProperties(this.mEditor, handle, categoria);
            }
            return 0;
        }

        /// <summary>
        /// Number of enumerated values for one property. valorEnumerado accepts an index into these
        /// values.
        /// </summary>
        public unsafe int numeroValoresEnumerados(long handle, int categoria, int propiedad)
        {
            if ((this.mEditor != null))
            {
                return Module1.CountEditorEntityEnumValues(this.mEditor, handle, categoria, propiedad);
            }
            return 0;
        }

        /// <summary>
        /// Copies the native ANSI value text into valor. Without an editor, valor is left unchanged
        /// and false is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool valorEnumerado(long handle, int categoria, int propiedad, int indice, ref string valor)
        {
            if ((this.mEditor != null))
            {
                sbyte* valorC = Module1.GetEditorEntityEnumValue(this.mEditor, handle, categoria, propiedad, indice);
                valor = Marshal.PtrToStringAnsi(new IntPtr(valorC));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever an editor exists. The outcome of the native setter is not
        /// reported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool setEnumerado(long handle, int categoria, int propiedad, int indice)
        {
            if ((this.mEditor != null))
            {
                Module1.SetEditorEntityEnumValue(this.mEditor, handle, categoria, propiedad, indice);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Number of list items in one property. Returns 0 without an editor.
        /// </summary>
        public unsafe int numeroElementosLista(long handle, int categoria, int propiedad)
        {
            if ((this.mEditor != null))
            {
                return Module1.CountEditorEntityListItems(this.mEditor, handle, categoria, propiedad);
            }
            return 0;
        }

        /// <summary>
        /// Builds a ContextMenu with three fixed items and shows it at (x, y) relative to control.
        /// The menu is disposed once Show returns, and no item has a click handler.
        /// </summary>
        public void muestraMenuContexto(Control control, int x, int y)
        {
            ContextMenu Menu = new ContextMenu();
            Menu.MenuItems.Add(new MenuItem("1"));
            Menu.MenuItems.Add(new MenuItem("2"));
            Menu.MenuItems.Add(new MenuItem("3"));
            Point p = new Point(x, y);
            Menu.Show(control, p);
            Menu.Dispose();
        }

        /// <summary>
        /// Returns true without calling any native function, and handle is not read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool liberaRecursosEntidad(long handle)
        {
            return true;
        }

        /// <summary>
        /// View and local-system counts come from the drawing, without null checks.
        /// </summary>
        public unsafe int numeroVistas()
        {
            return Module1.CountDrawingViews(this.mDibujo);
        }

        public unsafe int numeroSistemasLocales()
        {
            return Module1.CountDrawingLocalSystems(this.mDibujo);
        }

        /// <summary>
        /// Removes the local system through the editor, without checking mEditor for null.
        /// </summary>
        public unsafe void quitaSistemaLocal()
        {
            Module1.RemoveEditorLocalSystem(this.mEditor);
        }

        /// <summary>
        /// The private helpers below each read their callback field into a local and call it only
        /// when it is set.
        /// </summary>
        private void actualiza(tipoActualizacion tipo)
        {
            ActualizaDelegate temp = this.mActualiza;
            if ((temp != null))
            {
                temp(tipo);
            }
        }

        private void ejecutaProcesoEventos()
        {
            ProcesoEventosDelegate temp = this.mProcesoEventos;
            if ((temp != null))
            {
                temp();
            }
        }

        private void ejecutaSalidaTextos(string texto)
        {
            SalidaTextoDelegate temp = this.mSalidaTexto;
            if ((temp != null))
            {
                temp(texto);
            }
        }

        /// <summary>
        /// With no edit reactor the result is true. Otherwise the reactor receives the handle, edit
        /// type, coordinate index and position, and its answer is returned unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ejecutaReactorEdicion(long handle, tipoEdicionEntidades tipo, int indiceCoordenada, double x, double y, double z)
        {
            EdicionEntidadesDelegate temp = this.mReactorEdicion;
            if ((temp != null))
            {
                return temp(handle, tipo, indiceCoordenada, x, y, z);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same rule as ejecutaReactorEdicion: true without a reactor, otherwise the reactor's
        /// answer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ejecutaReactorInsercion(long handle, tipoInsercionEntidades tipo)
        {
            InsercionEntidadesDelegate temp = this.mReactorInsercion;
            if ((temp != null))
            {
                return temp(handle, tipo);
            }
            else
            {
                return true;
            }
        }

        private void ejecutaReactorComandoInteractivo(estadoComandoInteractivo estado)
        {
            ComandoInteractivoDelegate temp = this.mReactorComandoInteractivo;
            if ((temp != null))
            {
                temp(estado);
            }
        }

        private void ejecutaReactorInicioProcesoReferenciaEntidades()
        {
            InicioProcesoReferenciaEntidadesDelegate temp = this.mReactorInicioProcesoReferenciaEntidades;
            if ((temp != null))
            {
                temp();
            }
        }

        private void ejecutaReactorFinalizaProcesoReferenciaEntidades()
        {
            FinalizaProcesoReferenciaEntidadesDelegate temp = this.mReactorFinalizaProcesoReferenciaEntidades;
            if ((temp != null))
            {
                temp();
            }
        }

        private void ejecutaVisorPropiedades()
        {
            VisorPropiedadesDelegate temp = this.mVisorPropiedades;
            if ((temp != null))
            {
                temp();
            }
        }

        /// <summary>
        /// Inserts through the editor when there is one, otherwise straight into the drawing, and
        /// returns the native result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool insertaEntidad(cad.Entidad* e)
        {
            if ((this.mEditor != null))
            {
                return Module1.InsertEditorEntity(this.mEditor, e);
            }
            else
            {
                return Module1.InsertDrawingEntity(this.mDibujo, e);
            }
        }

        /// <summary>
        /// Uses the same editor-or-drawing choice as insertaEntidad. After a successful insert it
        /// returns the drawing's last entity id; when the insert fails it returns 0.
        /// </summary>
        private unsafe long insertaEntidadGetHandle(cad.Entidad* e)
        {
            bool insertada;
            if ((this.mEditor != null))
            {
                insertada = Module1.InsertEditorEntity(this.mEditor, e);
            }
            else
            {
                insertada = Module1.InsertDrawingEntity(this.mDibujo, e);
            }
            if ((insertada != false))
            {
                return Module1.GetDrawingLastEntityId(this.mDibujo);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Only the disposing path releases native resources through libera. Dispose(false) does
        /// nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.libera();
            }
        }

        /// <summary>
        /// GC.SuppressFinalize follows Dispose(true), so no finalizer for this object runs after
        /// explicit disposal.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Vertical values sit in bits 2-3 and horizontal values in bits 0-1, so each combined
        /// member is a bitwise OR of one of each. Example: kAlineacionMedDer = 4 | 2 = 6, and
        /// kAlineacionInfIzq is 0 because both of its parts are 0.
        /// </summary>
        public enum alineacionTexto
        {
            kAlineacionVerticalSup = 8,
            kAlineacionVerticalMed = 4,
            kAlineacionVerticalInf = 0,
            kAlineacionHorizontalIzq = 0,
            kAlineacionHorizontalCen = 1,
            kAlineacionHorizontalDer = 2,
            kAlineacionSupIzq = (kAlineacionVerticalSup | kAlineacionHorizontalIzq),
            kAlineacionSupCen = (kAlineacionVerticalSup | kAlineacionHorizontalCen),
            kAlineacionSupDer = (kAlineacionVerticalSup | kAlineacionHorizontalDer),
            kAlineacionMedIzq = (kAlineacionVerticalMed | kAlineacionHorizontalIzq),
            kAlineacionMedCen = (kAlineacionVerticalMed | kAlineacionHorizontalCen),
            kAlineacionMedDer = (kAlineacionVerticalMed | kAlineacionHorizontalDer),
            kAlineacionInfIzq = (kAlineacionVerticalInf | kAlineacionHorizontalIzq),
            kAlineacionInfCen = (kAlineacionVerticalInf | kAlineacionHorizontalCen),
            kAlineacionInfDer = (kAlineacionVerticalInf | kAlineacionHorizontalDer),
        }

        /// <summary>
        /// Sequential indices 0 to 9, one for each element that has its own colour.
        /// </summary>
        public enum colorElemento
        {
            kPuntosCalientes = 0,
            kAristasCalientes = 1,
            kCarasCalientes = 2,
            kVectoresCalientes = 3,
            kAzimutsCalientes = 4,
            kSeleccionado = 5,
            kCursor = 6,
            kLineaElastica = 7,
            kFondo = 8,
            kSeleccionNube = 9,
        }

        /// <summary>
        /// 16-bit patterns: 0xFFFF has every bit set, 0xAAAA alternates single bits, and 0xF0F0
        /// alternates runs of four set and four clear bits.
        /// </summary>
        public enum modo_linea
        {
            kLineaContinua = 0xFFFF,
            kLineaPuntos = 0xAAAA,
            kLineaDiscontinua = 0xF0F0,
        }

        /// <summary>
        /// Sequential values 0 to 5, one for each model display mode.
        /// </summary>
        public enum representacion_modelos
        {
            kAlambrica = 0,
            kConceptual = 1,
            kOculto = 2,
            kRealista = 3,
            kRayosX = 4,
            kTexturas = 5,
        }

        /// <summary>
        /// Sequential values 0 to 5, one for each point-cloud display mode.
        /// </summary>
        public enum representacion_nubes
        {
            kMonoColor = 0,
            kIntensidad = 1,
            kColor = 2,
            kCategorias = 3,
            kNormales = 4,
            kCota = 5,
        }

        /// <summary>
        /// Sequential type tags 0 to 13 for property values.
        /// </summary>
        public enum tipoPropiedad
        {
            Booleano = 0,
            Entero = 1,
            Doble = 2,
            DoblePositivo = 3,
            Cadena = 4,
            Color = 5,
            ColorCad = 6,
            Material = 7,
            Enumerado = 8,
            Coordenada = 9,
            Vector = 10,
            Orientacion = 11,
            ListaCoordenadas = 12,
            Leyenda = 13,
        }

        /// <summary>
        /// Three selection shapes, numbered 0 to 2.
        /// </summary>
        public enum tipoSeleccion
        {
            kVentana = 0,
            kPolilinea = 1,
            kEsfera = 2,
        }

        /// <summary>
        /// Sequential values 0 to 6 for mesh symbology.
        /// </summary>
        public enum tipoSimbologiaMallas
        {
            tsmEntidad = 0,
            tsmCota = 1,
            tsmPendiente = 2,
            tsmOrientacionPendiente = 3,
            tsmSombreado = 4,
            tsmMovimientoTierras = 5,
            tsmOrtofoto = 6,
        }

        /// <summary>
        /// Values accepted by getValorConfiguracion and setValorConfiguracion, cast straight to the
        /// native configuration enum, so their numbers must match it.
        /// </summary>
        public enum valorElemento
        {
            kVentanaReferencia = 0,
            kNumeroPuntosVisibles = 1,
        }
    }
}
