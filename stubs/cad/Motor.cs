// Stand-in for the company's in-house C++ CAD engine (namespace cad: Dibujo, EditorDibujo, PantallaCAD, the
// entities...), which WraperCAD linked in and which can't be had. Plain state only, no geometry modelling and no
// rendering: entities by 64-bit id (type, vertices, layer), layers, materials, views, local systems, the
// current colour (kept ABGR, as the engine does), undo/redo, the clipboard, the selection and marked vertices, the
// configuration, the camera of each view, the reactors, and one interactive command at a time fed by the picks of
// the view's mouse calls and ended by its last pick, Enter/right button, or ESC.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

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
		internal static readonly Type[] Tipos = { typeof(Evento), typeof(Actualiza), typeof(SalidaTexto), typeof(Evento), typeof(Edicion), typeof(Insercion), typeof(Actualiza), typeof(Evento), typeof(Evento) };
		// tipoActualizacion, tipoEdicionEntidades, tipoInsercionEntidades, estadoComandoInteractivo of the wrapper
		internal const int kDibujo = 1, kSeleccion = 2, kVista = 3;
		internal const int kMueveVertice = 0, kInsertaVertice = 1, kBorraVertice = 2, kMueveEntidad = 3, kBorraEntidad = 4;
		internal const int kNueva = 0, kPegada = 1, kCopiada = 2;
		internal const int kInicio = 0, kFin = 1, kCancelado = 2;
	}

	// The engine objects behind the blocks the wrapper allocates (new/delete), and the strings it hands out.
	internal static class Motor
	{
		internal static readonly Dictionary<IntPtr, object> Objetos = new Dictionary<IntPtr, object>();
		internal static readonly Dictionary<int, int> Configuracion = new Dictionary<int, int> { { 0, 1 }, { 1, 1000000 } };
		internal static List<EntidadCAD> Portapapeles = new List<EntidadCAD>();
		private static readonly Queue<IntPtr> textos = new Queue<IntPtr>();

		internal static unsafe T De<T>(void* bloque) where T : class
		{
			object o;
			return bloque != null && Objetos.TryGetValue((IntPtr)bloque, out o) ? o as T : null;
		}
		internal static unsafe sbyte* Texto(string s)
		{
			if (s == null) return null;
			IntPtr p = Marshal.StringToHGlobalAnsi(s);
			textos.Enqueue(p);
			if (textos.Count > 64) Marshal.FreeHGlobal(textos.Dequeue());
			return (sbyte*)p;
		}
		internal static unsafe string Cadena(sbyte* s) { return s == null ? null : Marshal.PtrToStringAnsi((IntPtr)s); }
	}

	internal sealed class EntidadCAD
	{
		public long Id;
		public string Tipo;
		public double[] Xyz;
		public int Capa;
		public bool Cerrada;
		public int Vertices { get { return Xyz.Length / 3; } }
		public EntidadCAD(string tipo, double[] xyz, bool cerrada) { Tipo = tipo; Xyz = xyz; Cerrada = cerrada; }
		public EntidadCAD Copia() { var e = (EntidadCAD)MemberwiseClone(); e.Xyz = (double[])Xyz.Clone(); return e; }
		public void Mueve(double dx, double dy, double dz) { for (int i = 0; i < Xyz.Length; i += 3) { Xyz[i] += dx; Xyz[i + 1] += dy; Xyz[i + 2] += dz; } }
		public int VerticeCercano(double x, double y)
		{
			int mejor = 0;
			for (int i = 1; i < Vertices; i++)
				if (D2(i, x, y) < D2(mejor, x, y)) mejor = i;
			return mejor;
		}
		public double D2(int i, double x, double y) { double dx = Xyz[3 * i] - x, dy = Xyz[3 * i + 1] - y; return dx * dx + dy * dy; }
		// Distance in plan from (x, y) to the entity's vertices and edges.
		public double Distancia(double x, double y)
		{
			double d = Math.Sqrt(D2(0, x, y));
			int n = Vertices, lados = Cerrada ? n : n - 1;
			for (int i = 0; i < lados; i++)
			{
				int j = (i + 1) % n;
				double ax = Xyz[3 * i], ay = Xyz[3 * i + 1], bx = Xyz[3 * j] - ax, by = Xyz[3 * j + 1] - ay;
				double l = bx * bx + by * by, t = l == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - ax) * bx + (y - ay) * by) / l));
				d = Math.Min(d, Math.Sqrt(Math.Pow(ax + t * bx - x, 2) + Math.Pow(ay + t * by - y, 2)));
			}
			return d;
		}
		public double Longitud()
		{
			double l = 0;
			int lados = Cerrada ? Vertices : Vertices - 1;
			for (int i = 0; i < lados; i++) { int j = (i + 1) % Vertices; l += Math.Sqrt(Math.Pow(Xyz[3 * j] - Xyz[3 * i], 2) + Math.Pow(Xyz[3 * j + 1] - Xyz[3 * i + 1], 2) + Math.Pow(Xyz[3 * j + 2] - Xyz[3 * i + 2], 2)); }
			return l;
		}
	}

	// One change of an undo step: the entity before and after (null: absent).
	internal sealed class Cambio { public long Id; public EntidadCAD Antes, Despues; }

	internal sealed class DibujoCAD
	{
		public readonly SortedDictionary<long, EntidadCAD> Entidades = new SortedDictionary<long, EntidadCAD>();
		public long UltimoId, SiguienteId = 1;
		public List<string> Capas = new List<string> { "0" }, Materiales = new List<string> { "Global" }, Vistas = new List<string>();
		public List<double[]> SistemasLocales = new List<double[]>();
		public int RefMascara;
		public uint ColorAbgr = 0xFFFFFFFF;
		public bool Modificado;
		public readonly List<List<Cambio>> Deshacer = new List<List<Cambio>>(), Rehacer = new List<List<Cambio>>();
		public readonly HashSet<long> Seleccion = new HashSet<long>();
		public readonly Dictionary<long, uint[]> Marcas = new Dictionary<long, uint[]>();
		public EditorCAD Editor;

		public void Vacia()
		{
			Entidades.Clear(); Deshacer.Clear(); Rehacer.Clear(); Seleccion.Clear(); Marcas.Clear(); SistemasLocales.Clear(); Vistas.Clear();
			Capas = new List<string> { "0" }; Materiales = new List<string> { "Global" };
			UltimoId = 0; Modificado = false;
			Actualiza(Reactores.kDibujo);
		}
		public void Actualiza(int tipo) { if (Editor != null) Editor.Actualiza(tipo); }
		public EntidadCAD Entidad(long id) { EntidadCAD e; return Entidades.TryGetValue(id, out e) ? e : null; }
		public IEnumerable<EntidadCAD> Seleccionadas() { return Seleccion.Select(Entidad).Where(e => e != null).ToList(); }

		// One undo step: applies the changes, records them and clears the redo list.
		public void Hecho(List<Cambio> cambios)
		{
			if (cambios.Count == 0) return;
			Aplica(cambios, true);
			Deshacer.Add(cambios);
			Rehacer.Clear();
		}
		public void Aplica(List<Cambio> cambios, bool adelante)
		{
			foreach (var c in adelante ? cambios : Enumerable.Reverse(cambios))
			{
				var e = adelante ? c.Despues : c.Antes;
				if (e == null) { Entidades.Remove(c.Id); Seleccion.Remove(c.Id); Marcas.Remove(c.Id); }
				else Entidades[c.Id] = e.Copia();
			}
			Modificado = true;
			Actualiza(Reactores.kDibujo);
		}
		public void Deshace(bool deshacer)
		{
			var de = deshacer ? Deshacer : Rehacer;
			if (de.Count == 0) return;
			var paso = de[de.Count - 1];
			de.RemoveAt(de.Count - 1);
			Aplica(paso, !deshacer);
			(deshacer ? Rehacer : Deshacer).Add(paso);
		}

		// New entities take an id (never reused); the insertion reactor may refuse them.
		public List<Cambio> Nuevas(IEnumerable<EntidadCAD> entidades, int tipo)
		{
			var cambios = new List<Cambio>();
			foreach (var e in entidades)
			{
				e.Id = SiguienteId++;
				if (Editor != null && !Editor.Insercion(e.Id, tipo)) continue;
				cambios.Add(new Cambio { Id = e.Id, Despues = e });
				UltimoId = e.Id;
			}
			return cambios;
		}
		public bool Inserta(EntidadCAD e)
		{
			if (e.Vertices == 0) return false;
			var cambios = Nuevas(new[] { e }, Reactores.kNueva);
			Hecho(cambios);
			return cambios.Count > 0;
		}
		public void Borra(IEnumerable<long> ids, List<Cambio> cambios)
		{
			foreach (var id in ids.ToList())
			{
				var e = Entidad(id);
				if (e == null || (Editor != null && !Editor.Edicion(id, Reactores.kBorraEntidad, -1, 0, 0, 0))) continue;
				cambios.Add(new Cambio { Id = id, Antes = e.Copia() });
			}
		}
		// One undo step deleting the entities the edition reactor lets go.
		public bool Elimina(IEnumerable<long> ids)
		{
			var cambios = new List<Cambio>();
			Borra(ids, cambios);
			Hecho(cambios);
			return cambios.Count > 0;
		}
		// An edition of one entity (its vertices or properties), checked by the edition reactor.
		public bool Edita(long id, int tipo, int indice, double x, double y, double z, Action<EntidadCAD> cambio)
		{
			var e = Entidad(id);
			if (e == null || (Editor != null && !Editor.Edicion(id, tipo, indice, x, y, z))) return false;
			var despues = e.Copia();
			cambio(despues);
			Hecho(new List<Cambio> { new Cambio { Id = id, Antes = e.Copia(), Despues = despues } });
			return true;
		}
		public void Une(DibujoCAD otro)
		{
			foreach (var n in otro.Capas.Where(n => !Capas.Contains(n))) Capas.Add(n);
			foreach (var n in otro.Materiales.Where(n => !Materiales.Contains(n))) Materiales.Add(n);
			Vistas.AddRange(otro.Vistas);
			SistemasLocales.AddRange(otro.SistemasLocales.Select(s => (double[])s.Clone()));
			Hecho(Nuevas(otro.Entidades.Values.Select(e => { var c = e.Copia(); c.Capa = Capas.IndexOf(otro.Capas[e.Capa]); return c; }).ToList(), Reactores.kCopiada));
		}
		public bool Extension(IEnumerable<EntidadCAD> entidades, out double[] caja)
		{
			caja = new[] { double.MaxValue, double.MaxValue, double.MinValue, double.MinValue };
			foreach (var e in entidades)
				for (int i = 0; i < e.Xyz.Length; i += 3)
				{
					caja[0] = Math.Min(caja[0], e.Xyz[i]); caja[1] = Math.Min(caja[1], e.Xyz[i + 1]);
					caja[2] = Math.Max(caja[2], e.Xyz[i]); caja[3] = Math.Max(caja[3], e.Xyz[i + 1]);
				}
			return caja[0] <= caja[2];
		}
		public EntidadCAD Cercana(double x, double y, double tolerancia, string tipo)
		{
			return Entidades.Values.Where(e => string.IsNullOrEmpty(tipo) || e.Tipo == tipo)
				.Select(e => new { e, d = e.Distancia(x, y) }).Where(p => p.d <= tolerancia).OrderBy(p => p.d).Select(p => p.e).FirstOrDefault();
		}
	}

	// A view: its size in pixels and its camera (centre, world units per pixel), the editors shown in it.
	internal sealed class PantallaEstado
	{
		public int Ancho, Alto;
		public double Cx, Cy, Escala = 1;
		public bool Modo2D;
		public readonly List<EditorCAD> Editores = new List<EditorCAD>();
		public void Mundo(int px, int py, out double x, out double y) { x = Cx + (px - Ancho / 2.0) * Escala; y = Cy - (py - Alto / 2.0) * Escala; }
		public void Ajusta(double x0, double y0, double x1, double y1, double fAncho, double fAlto)
		{
			Cx = (x0 + x1) / 2; Cy = (y0 + y1) / 2;
			double e = Math.Max(Math.Abs(x1 - x0) * fAncho / Math.Max(1, Ancho), Math.Abs(y1 - y0) * fAlto / Math.Max(1, Alto));
			if (e > 0) Escala = e;
		}
	}

	// An interactive command: an entity of a type to pick first (the command ends there when it needs no points), the
	// points it needs then (0: until Enter), and what it does at its end.
	internal sealed class Comando
	{
		public string Nombre, Filtro;
		public int Puntos;
		public bool NecesitaEntidad, Hecho;
		public long Entidad;
		public readonly List<double[]> Picks = new List<double[]>();
		public Action<Comando> Fin;
	}

	internal sealed class EditorCAD
	{
		public DibujoCAD Dibujo;
		public PantallaEstado Pantalla;
		public readonly Delegate[] Reactores = new Delegate[9];
		public Comando Activo;
		public double CursorX, CursorY;

		private Delegate Reactor(Reactores.Tipo t) { return Reactores[(int)t]; }
		public void Evento(Reactores.Tipo t) { var f = Reactor(t) as cad.Reactores.Evento; if (f != null) f(); }
		public void Actualiza(int tipo) { var f = Reactor(cad.Reactores.Tipo.Actualiza) as cad.Reactores.Actualiza; if (f != null) f(tipo); }
		public unsafe void Texto(string s)
		{
			var f = Reactor(cad.Reactores.Tipo.SalidaTexto) as cad.Reactores.SalidaTexto;
			if (f == null) return;
			IntPtr p = Marshal.StringToHGlobalAnsi(s);
			try { f((sbyte*)p); } finally { Marshal.FreeHGlobal(p); }
		}
		public bool Edicion(long id, int tipo, int i, double x, double y, double z) { var f = Reactor(cad.Reactores.Tipo.Edicion) as cad.Reactores.Edicion; return f == null || f(id, tipo, i, x, y, z) != 0; }
		public bool Insercion(long id, int tipo) { var f = Reactor(cad.Reactores.Tipo.Insercion) as cad.Reactores.Insercion; return f == null || f(id, tipo) != 0; }
		private void Estado(int estado) { var f = Reactor(cad.Reactores.Tipo.ComandoInteractivo) as cad.Reactores.Actualiza; if (f != null) f(estado); }
		public double Tolerancia { get { return Pantalla != null ? 8 * Pantalla.Escala : 1.0; } }

		public bool Inicia(string nombre, int puntos, Action<Comando> fin, string filtro = null, bool entidad = false, long id = 0)
		{
			Cancela();
			Activo = new Comando { Nombre = nombre, Puntos = puntos, Fin = fin, Filtro = filtro, NecesitaEntidad = entidad && id == 0, Entidad = id };
			Estado(cad.Reactores.kInicio);
			Texto(nombre + (Activo.NecesitaEntidad ? ": designe " + (filtro ?? "una entidad") : ": designe un punto"));
			return true;
		}
		public void Cancela()
		{
			var c = Activo;
			if (c == null) return;
			Activo = null;
			Estado(cad.Reactores.kCancelado);
		}
		private void Termina()
		{
			var c = Activo;
			Activo = null;
			c.Hecho = true;
			if (c.Fin != null) c.Fin(c);
			Estado(cad.Reactores.kFin);
		}
		// Enter (or the right button) ends a command that takes picks until then.
		public void Intro() { if (Activo != null && Activo.Puntos == 0 && !Activo.NecesitaEntidad) Termina(); }

		// A pick at (x, y, z): object snap to the nearest vertex within the tolerance when a reference mask is set.
		public void Pick(double x, double y, double z)
		{
			CursorX = x; CursorY = y;
			if (Dibujo.RefMascara != 0)
			{
				Evento(cad.Reactores.Tipo.InicioReferencia);
				var e = Dibujo.Cercana(x, y, Tolerancia, null);
				if (e != null) { int i = e.VerticeCercano(x, y); if (e.D2(i, x, y) <= Tolerancia * Tolerancia) { x = e.Xyz[3 * i]; y = e.Xyz[3 * i + 1]; z = e.Xyz[3 * i + 2]; } }
				Evento(cad.Reactores.Tipo.FinReferencia);
			}
			var c = Activo;
			if (c == null)
			{
				var e = Dibujo.Cercana(x, y, Tolerancia, null);
				if (e != null) { Dibujo.Seleccion.Add(e.Id); Actualiza(cad.Reactores.kSeleccion); }
				return;
			}
			if (c.NecesitaEntidad)
			{
				var e = Dibujo.Cercana(x, y, Tolerancia, c.Filtro);
				if (e == null) return;
				c.Entidad = e.Id;
				c.NecesitaEntidad = false;
				if (c.Puntos == 0) Termina();
				return;
			}
			c.Picks.Add(new[] { x, y, z });
			if (c.Puntos > 0 && c.Picks.Count >= c.Puntos) Termina();
		}

		// A pick the caller waits for: the events run through ProcesoEventos until the command ends.
		public bool Espera(Comando c)
		{
			while (Activo == c)
			{
				if (Reactor(cad.Reactores.Tipo.ProcesoEventos) == null) Cancela();
				else Evento(cad.Reactores.Tipo.ProcesoEventos);
			}
			return c.Hecho;
		}

		public void Tecla(int codigo)
		{
			if (codigo == 27) Cancela();
			else if (codigo == 13) Intro();
			else if (codigo == 46 && Activo == null) Dibujo.Elimina(Dibujo.Seleccion);
		}
	}
}
