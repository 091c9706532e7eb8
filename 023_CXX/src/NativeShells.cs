// Opaque shells of the native types that the CAD wrapper's files name (the in-house CAD engine, the C++ library, the C runtime).
// Sizes from the new(N) calls and the element sizes of the buffers (std::string 32, a point of three doubles 24, a float vector 12,
// cursor_t: x, y (doubles) and the view (int)); the others are only handled through pointers.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Coordinates { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EntityFilter { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ModelItem { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Progress { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _EXCEPTION_POINTERS { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct __std_exception_data { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _s__ThrowInfo { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct constCharPtr { private long _data; }

namespace cad
{
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Arista { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Aristas { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BoundsCorner { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Capa { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 472)] internal struct Cara3D { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Color { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorCapa { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Configuracion { private long _data; [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct color_elemento { private long _data; } internal enum valor_elemento {  } }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Cubo { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 736)] internal struct Dibujo { private long _data; internal enum seleccion {  } internal enum tipoCursor {  } }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Direction { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 1216)] internal struct EditorDibujo { private long _data; internal enum actualiza_e { kRepinta } [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct seleccion_e { private long _data; } }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Entidad { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EntidadConEscalaConstante { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EntidadConTexto { private long _data; internal enum alineacion {  } }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EntidadPuntual { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EstiloLinea { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EstiloTexto { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ExportaDXF { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Foto360 { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GestorMensajes { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GrupoPuntos { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Linea { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineaComandos { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Material { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ModelVertexInfo { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Modelo3D { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Objeto3D { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjetoCAD { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PantallaCAD { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Policara { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 208)] internal struct Poligono { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 208)] internal struct Polilinea { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Prop { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 200)] internal struct Punto { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PuntoControl { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PuntosCalientes { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ReferenciaCapa { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ReferenciaEntidades { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SeleccionEntidades { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SistemaLocal { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Superficie { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Texto { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TomaCamara { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Transform { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ViewLimit { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ViewSettings { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Vista { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct cara_t { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct cursor_t { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct elemento_seleccionado_t { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vertice_t { private long _data; }
}

namespace std
{
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AristaHolder { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AristaHolderAlt { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AristaIterator { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AristaStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CaraIterator { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CaraPointerHolder { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CkValue { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ClHolder { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ClStorageAlt { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CuValue { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EdIterator { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EdStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct EntityHandle { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct EntityStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FuStorage { private long _data; [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Bxty { private long _data; } }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HbStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HbStorageAlt { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntHolder { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IntStorage2 { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeRecordFive { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeRecordFour { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeRecordOne { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeRecordThree { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NativeRecordTwo { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PointerGrid { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PointerHolder { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SegmentStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SelectionStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ShortIterator { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct VerticeHolder { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct VerticeIterator { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct VerticeStorage { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Container_base0 { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Container_base12 { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base0 { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Nil { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bf { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bj { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bm { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gb { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gh { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gv { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gw { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hb { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hg { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hi { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hj { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hk { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hm { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hn { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ho { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hp { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hq { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hr { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hu { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hv { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hw { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hy { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hz { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ib { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ic { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ig { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ih { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ij { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ik { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct im { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct io { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ip { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ja { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jb { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jf { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jg { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jh { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jj { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jk { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jl { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jm { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jn { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jo { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jp { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jq { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jr { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct js { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jt { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ju { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jv { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jw { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jx { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jy { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jz { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ka { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kb { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kc { private long _data; }
}
