/*
 * Each method checks that its native pointer exists, passes strings as ANSI copies in unmanaged
 * memory that a finally block frees, calls the matching Module1 function and copies the native
 * result into ref parameters. The polyline helpers pass a pinned array of x, y, z triples to
 * native code. WrapPantallaCAD owns one native screen pointer from its constructor until Dispose.
 * Its mouse and resize calls all go through Module1.ScreenEvent with an event kind and three
 * integers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WraperCAD
{
    // The calls the editors make on their canvas: picks that wait for the user (the engine runs the events
    // through ProcesoEventos until a pick through WrapPantallaCAD, ESC or cancelaComando ends them),
    // polylines from arrays and their vertices.
    public partial class WrapDibujoCAD
    {
        /// <summary>
        /// Returns false and leaves x, y and z untouched when there is no editor or the pick
        /// returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getPunto(string prompt, ref double x, ref double y, ref double z)
        {
            if (this.mEditor == null)
            {
                return false;
            }
            // A null prompt becomes an empty string, so the native call always gets a valid
            // string.
            IntPtr texto = Marshal.StringToHGlobalAnsi(prompt ?? "");
            try
            {
                Coordinates punto;
                cad.cursor_t cursor;
                if (!Module1.PickEditorPoint(this.mEditor, &punto, (sbyte*)texto, &cursor, false))
                {
                    return false;
                }
                // punto is read as three consecutive doubles: x, y, z.
                double* c = (double*)&punto;
                x = c[0];
                y = c[1];
                z = c[2];
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(texto);
            }
        }

        /// <summary>
        /// tipo is passed as the filter for the pick, and handle changes only when the pick
        /// succeeds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool seleccionaEntidad(string prompt, string tipo, ref long handle)
        {
            if (this.mEditor == null)
            {
                return false;
            }
            IntPtr texto = Marshal.StringToHGlobalAnsi(prompt ?? "");
            IntPtr filtro = Marshal.StringToHGlobalAnsi(tipo ?? "");
            try
            {
                long id = 0;
                if (!Module1.PickEditorEntity(this.mEditor, (sbyte*)texto, (sbyte*)filtro, &id))
                {
                    return false;
                }
                handle = id;
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(texto);
                Marshal.FreeHGlobal(filtro);
            }
        }

        /// <summary>
        /// Sends key code 27, the ASCII escape, with all three flags false. It does nothing when
        /// there is no editor.
        /// </summary>
        public unsafe void cancelaComando()
        {
            if (this.mEditor != null)
            {
                Module1.EditorKeyPressed(this.mEditor, 27, false, false, false);
            }
        }

        public unsafe void getCursor(ref double x, ref double y, ref int vista)
        {
            if (this.mEditor == null)
            {
                return;
            }
            // cursor is read as two doubles, x and y, followed by an int holding the view. Without
            // an editor the outputs keep their values.
            cad.cursor_t cursor;
            Module1.GetEditorCursor(this.mEditor, &cursor);
            double* c = (double*)&cursor;
            x = c[0];
            y = c[1];
            vista = *(int*)(c + 2);
        }

        /// <summary>
        /// The vertex count is Length / 3, so 9 values give 3 vertices and 10 values also give 3,
        /// because the last value is dropped. Null or fewer than 3 values return 0.
        /// </summary>
        public unsafe long nuevaPolilinea3D(double[] coordenadas)
        {
            if (coordenadas == null || coordenadas.Length < 3)
            {
                return 0;
            }
            // fixed pins the array so the garbage collector cannot move it while native code reads
            // it.
            fixed (double* c = coordenadas)
            {
                return this.nuevaPolilinea(coordenadas.Length / 3, c);
            }
        }

        /// <summary>
        /// Works in two passes: a call with a null buffer and 0 returns the vertex count n, and a
        /// second call fills 3n doubles. A negative n or a null list returns false and leaves the
        /// list untouched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool getSoloVertices(long handle, List<double> vertices)
        {
            int n = Module1.GetEntityVertices(this.mDibujo, handle, null, 0);
            if (n < 0 || vertices == null)
            {
                return false;
            }
            double[] xyz = new double[n * 3];
            fixed (double* c = xyz)
            {
                Module1.GetEntityVertices(this.mDibujo, handle, c, n);
            }
            // The list is replaced only after both calls, so on success it holds exactly the
            // polyline's x, y, z values.
            vertices.Clear();
            vertices.AddRange(xyz);
            return true;
        }
    }

    // The OpenGL view the drawing is shown in (the engine's PantallaCAD), sized in pixels; the mouse calls feed
    // the picks of the interactive command of the editor shown in it.
    public unsafe class WrapPantallaCAD : IDisposable
    {
        /// <summary>
        /// Set by the constructor and set back to null by Dispose.
        /// </summary>
        internal cad.PantallaCAD* mPantalla;

        public WrapPantallaCAD(int ancho, int alto)
        {
            this.mPantalla = Module1.CreateScreen(ancho, alto);
        }

        public void redimensiona(int ancho, int alto)
        {
            // A resize reuses the mouse event form: the width and height go in the x and y slots,
            // and the buttons are 0.
            Module1.ScreenEvent(this.mPantalla, cad.Reactores.Raton.Redimensiona, ancho, alto, 0);
        }

        public void ratonAbajo(int x, int y, int botones)
        {
            Module1.ScreenEvent(this.mPantalla, cad.Reactores.Raton.Abajo, x, y, botones);
        }

        public void ratonMovido(int x, int y, int botones)
        {
            Module1.ScreenEvent(this.mPantalla, cad.Reactores.Raton.Movido, x, y, botones);
        }

        public void ratonArriba(int x, int y, int botones)
        {
            Module1.ScreenEvent(this.mPantalla, cad.Reactores.Raton.Arriba, x, y, botones);
        }

        /// <summary>
        /// Nulling the pointer makes a second Dispose do nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.mPantalla != null)
            {
                Module1.DestroyScreen(this.mPantalla);
                this.mPantalla = null;
            }
        }
    }
}
