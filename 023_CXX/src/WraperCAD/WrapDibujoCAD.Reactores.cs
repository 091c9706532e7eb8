/*
 * Connects a native drawing editor's reactor callbacks to WrapDibujoCAD's managed methods. For
 * each managed callback that is set, registraReactores builds a wrapper holding a delegate of the
 * matching cad.Reactores type. That delegate translates the native arguments: integers cast to the
 * enums below, a char pointer read as an ANSI string, and bool results returned as byte 1 or 0.
 * registra then hands the delegate's function pointer to Module1.SetEditorReactor under the
 * reactor type's integer. libera closes and deletes the editor, deletes the drawing and drops the
 * screen reference.
 */
using System;
using System.Runtime.InteropServices;

namespace WraperCAD
{
    /// <summary>
    /// Public signatures of the callbacks a client can set; the edition and insertion ones return
    /// bool, which the wrappers pass back to the engine as a byte.
    /// </summary>
    public delegate void ProcesoEventosDelegate();
    public delegate void ActualizaDelegate(tipoActualizacion tipo);
    public delegate void SalidaTextoDelegate(string texto);
    public delegate void VisorPropiedadesDelegate();
    public delegate bool EdicionEntidadesDelegate(long handle, tipoEdicionEntidades tipo, int indiceCoordenada, double x, double y, double z);
    public delegate bool InsercionEntidadesDelegate(long handle, tipoInsercionEntidades tipo);
    public delegate void ComandoInteractivoDelegate(estadoComandoInteractivo estado);
    public delegate void InicioProcesoReferenciaEntidadesDelegate();
    public delegate void FinalizaProcesoReferenciaEntidadesDelegate();

    /// <summary>
    /// Values are explicit because the wrappers cast the engine's integers straight into these
    /// enums; a C# enum cast does not check range, so an unknown integer arrives as an unnamed
    /// value rather than failing.
    /// </summary>
    public enum tipoCursor { kCursorNormal = 0, kCursorCruz = 1, kCursorSeleccion = 2, kCursorMano = 3, kCursorEspera = 4 }
    public enum tipoActualizacion { kControl = 0, kDibujo = 1, kSeleccion = 2, kVista = 3, kCapas = 4 }
    public enum tipoEdicionEntidades { kMueveVertice = 0, kInsertaVertice = 1, kBorraVertice = 2, kMueveEntidad = 3, kBorraEntidad = 4 }
    public enum tipoInsercionEntidades { kNueva = 0, kPegada = 1, kCopiada = 2 }
    public enum estadoComandoInteractivo { kInicio = 0, kFin = 1, kCancelado = 2 }

    // The reactors: each wrapper turns the engine's callback (a native function pointer) into the call of the
    // matching private ejecuta* method. The wrappers are kept in fields so that their delegates stay alive.
    public partial class WrapDibujoCAD
    {
        /// <summary>
        /// Base of every reactor wrapper: it owns one delegate for its whole life and only exposes
        /// it as a native pointer.
        /// </summary>
        private abstract class ReactorWrapper
        {
            private readonly Delegate mNativo;
            protected ReactorWrapper(Delegate nativo) { mNativo = nativo; }
            /// <summary>
            /// Marshal.GetFunctionPointerForDelegate gives a pointer valid only while mNativo is
            /// reachable, which this object keeps it.
            /// </summary>
            internal unsafe void* puntero() { return (void*)Marshal.GetFunctionPointerForDelegate(mNativo); }
        }
        private sealed class ProcesoEventosDelegate_Wrapper : ReactorWrapper
        {
            /// <summary>
            /// Parameterless reactors (this one, VisorPropiedades and both reference-process ones)
            /// share the cad.Reactores.Evento type.
            /// </summary>
            internal ProcesoEventosDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.Evento(d.ejecutaProcesoEventos)) { }
        }
        private sealed class ActualizaDelegate_Wrapper : ReactorWrapper
        {
            internal ActualizaDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.Actualiza(t => d.actualiza((tipoActualizacion)t))) { }
        }
        private sealed unsafe class SalidaTextoDelegate_Wrapper : ReactorWrapper
        {
            /// <summary>
            /// The class is unsafe because the native argument is a pointer; PtrToStringAnsi reads
            /// up to the first zero byte and gives null for a null pointer.
            /// </summary>
            internal SalidaTextoDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.SalidaTexto(t => d.ejecutaSalidaTextos(Marshal.PtrToStringAnsi(new IntPtr(t))))) { }
        }
        private sealed class VisorPropiedadesDelegate_Wrapper : ReactorWrapper
        {
            internal VisorPropiedadesDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.Evento(d.ejecutaVisorPropiedades)) { }
        }
        private sealed class EdicionEntidadesDelegate_Wrapper : ReactorWrapper
        {
            internal EdicionEntidadesDelegate_Wrapper(WrapDibujoCAD d)
                : base(new cad.Reactores.Edicion((h, t, i, x, y, z) => (byte)(d.ejecutaReactorEdicion(h, (tipoEdicionEntidades)t, i, x, y, z) ? 1 : 0))) { }
        }
        private sealed class InsercionEntidadesDelegate_Wrapper : ReactorWrapper
        {
            internal InsercionEntidadesDelegate_Wrapper(WrapDibujoCAD d)
                : base(new cad.Reactores.Insercion((h, t) => (byte)(d.ejecutaReactorInsercion(h, (tipoInsercionEntidades)t) ? 1 : 0))) { }
        }
        private sealed class ComandoInteractivoDelegate_Wrapper : ReactorWrapper
        {
            /// <summary>
            /// Reuses the Actualiza delegate type, whose single integer argument is cast here to
            /// estadoComandoInteractivo instead of tipoActualizacion.
            /// </summary>
            internal ComandoInteractivoDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.Actualiza(e => d.ejecutaReactorComandoInteractivo((estadoComandoInteractivo)e))) { }
        }
        private sealed class InicioProcesoReferenciaEntidadesDelegate_Wrapper : ReactorWrapper
        {
            internal InicioProcesoReferenciaEntidadesDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.Evento(d.ejecutaReactorInicioProcesoReferenciaEntidades)) { }
        }
        private sealed class FinalizaProcesoReferenciaEntidadesDelegate_Wrapper : ReactorWrapper
        {
            internal FinalizaProcesoReferenciaEntidadesDelegate_Wrapper(WrapDibujoCAD d) : base(new cad.Reactores.Evento(d.ejecutaReactorFinalizaProcesoReferenciaEntidades)) { }
        }

        /// <summary>
        /// Without an editor nothing reaches the engine, though the caller has already stored the
        /// wrapper in its field.
        /// </summary>
        private unsafe void registra(cad.Reactores.Tipo tipo, ReactorWrapper wrapper)
        {
            if (this.mEditor != null)
            {
                Module1.SetEditorReactor(this.mEditor, (int)tipo, wrapper.puntero());
            }
        }

        /// <summary>
        /// Each creaWrapper* method stores its wrapper in a field before registering it; calling
        /// one again replaces that field, so only the latest wrapper of each kind is held by this
        /// object.
        /// </summary>
        private void creaWrapperProcesoEventos()
        {
            this.mProcesosEventosDelegateWrapper = new ProcesoEventosDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.ProcesoEventos, this.mProcesosEventosDelegateWrapper);
        }

        private void creaWrapperActualizacion()
        {
            this.mActualizaDelegateWrapper = new ActualizaDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.Actualiza, this.mActualizaDelegateWrapper);
        }

        private void creaWrapperSalidaTexto()
        {
            this.mSalidaTextoDelegateWrapper = new SalidaTextoDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.SalidaTexto, this.mSalidaTextoDelegateWrapper);
        }

        private void creaWrapperVisorPropiedades()
        {
            this.mVisorPropiedadesWrapper = new VisorPropiedadesDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.VisorPropiedades, this.mVisorPropiedadesWrapper);
        }

        private void creaWrapperReactorEdicion()
        {
            this.mReactorEdicionDelegateWrapper = new EdicionEntidadesDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.Edicion, this.mReactorEdicionDelegateWrapper);
        }

        private void creaWrapperReactorInsercion()
        {
            this.mReactorInsercionDelegateWrapper = new InsercionEntidadesDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.Insercion, this.mReactorInsercionDelegateWrapper);
        }

        private void creaWrapperReactorComandoInteractivo()
        {
            this.mReactorComandoInteractivoDelagateWrapper = new ComandoInteractivoDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.ComandoInteractivo, this.mReactorComandoInteractivoDelagateWrapper);
        }

        private void creaWrapperReactorInicioProcesoReferenciaEntidades()
        {
            this.mInicioProcesoReferenciaEntidadesDelegateWrapper = new InicioProcesoReferenciaEntidadesDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.InicioReferencia, this.mInicioProcesoReferenciaEntidadesDelegateWrapper);
        }

        private void creaWrapperReactorFinalizaProcesoReferenciaEntidades()
        {
            this.mFinalizaProcesoReferenciaEntidadesDelegateWrapper = new FinalizaProcesoReferenciaEntidadesDelegate_Wrapper(this);
            this.registra(cad.Reactores.Tipo.FinReferencia, this.mFinalizaProcesoReferenciaEntidadesDelegateWrapper);
        }

        // Hands every callback that is set to the current editor (after the constructor and after setPantalla,
        // which builds a new editor).
        private void registraReactores()
        {
            // A callback left null gets no wrapper, so that reactor type is never registered with
            // the editor.
            if (this.mProcesoEventos != null) this.creaWrapperProcesoEventos();
            if (this.mActualiza != null) this.creaWrapperActualizacion();
            if (this.mSalidaTexto != null) this.creaWrapperSalidaTexto();
            if (this.mVisorPropiedades != null) this.creaWrapperVisorPropiedades();
            if (this.mReactorEdicion != null) this.creaWrapperReactorEdicion();
            if (this.mReactorInsercion != null) this.creaWrapperReactorInsercion();
            if (this.mReactorComandoInteractivo != null) this.creaWrapperReactorComandoInteractivo();
            if (this.mReactorInicioProcesoReferenciaEntidades != null) this.creaWrapperReactorInicioProcesoReferenciaEntidades();
            if (this.mReactorFinalizaProcesoReferenciaEntidades != null) this.creaWrapperReactorFinalizaProcesoReferenciaEntidades();
        }

        /// <summary>
        /// The editor is closed before it is deleted, and each pointer is nulled afterwards, so a
        /// second call does nothing.
        /// </summary>
        private unsafe void libera()
        {
            if (this.mEditor != null)
            {
                Module1.CloseDrawingEditor(this.mEditor);
                Module1.delete(this.mEditor, 1216UL);
                this.mEditor = null;
            }
            if (this.mDibujo != null)
            {
                Module1.delete(this.mDibujo, 736UL);
                this.mDibujo = null;
            }
            // The screen reference is only dropped; nothing here deletes it.
            this.mPantalla = null;
        }
    }
}
