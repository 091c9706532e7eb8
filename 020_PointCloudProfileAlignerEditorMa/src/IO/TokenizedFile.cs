using System;
using System.Globalization;
using System.IO;

namespace Wellemex.App.Editor.PointCloudProfileAligner.IO
{
  /// <summary>
  /// Fichero tokenizable con tokenizador funcional.
  /// </summary>
  abstract class TokenizedFile
  {
    /// <summary>
    /// Pareseo de un token dado.
    /// </summary>
    /// <param name="label"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    protected abstract bool ParseToken(string label, string value);

    /// <summary>
    /// Indicador de que un fichero es válido.
    /// </summary>
    public bool IsValid { get; private set; }

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    /// <param name="path"></param>
    public TokenizedFile(string path)
    {
      // ParseFile and the abstract ParseToken run from this base constructor, before any derived
      // constructor body. An override can only rely on state that needs no constructor-body setup,
      // such as the zero-defaulted fields below.
      IsValid = ParseFile(path);
    }

    /// <summary>
    /// Pareseo de un fichero dado token a token.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    protected virtual bool ParseFile(string path)
    {
      // A missing file gives IsValid false without throwing.
      if (!File.Exists(path))
      {
        return false;
      }

      try
      {
        var result = true;

        using (var stream = File.OpenRead(path))
        {
          using (StreamReader reader = new StreamReader(stream))
          {
            while (!reader.EndOfStream)
            {
              var line = reader.ReadLine();

              // Blank lines and comment lines are skipped. Only the first character is checked, so
              // a line like "  # note" with leading spaces is not treated as a comment and goes on
              // to the split.
              if (!string.IsNullOrWhiteSpace(line) &&
                !(line[0] == '#' || line[0] == '*'))
              {
                // Lines without exactly one '=' are ignored and do not affect validity: "a" gives
                // 1 part and "a=b=c" gives 3.
                var pair = line.Split('=');

                if (pair.Length == 2)
                {
                  // Labels are trimmed and lower-cased, so "SourceX = 1.5" matches "sourcex";
                  // values are only trimmed.
                  if (!ParseToken(pair[0].Trim().ToLower(), pair[1].Trim()))
                  {
                    // A rejected token does not stop the read. Later lines are still parsed, but
                    // the file ends up invalid.
                    result = false;
                  }
                }
              }
            }
          }
        }

        return result;
      }
      catch
      {
        // Any exception while opening or reading also marks the file invalid.
        return false;
      }
    }
  }

  /// <summary>
  /// Fichero de referencia de alineación (en el fondo es un fichero java y por eso no uso Properties).
  /// </summary>
  class AlignReferenceFile : TokenizedFile
  {
    private double _SrcX;
    private double _SrcY;
    private double _SrcZ;
    private double _TrgX;
    private double _TrgY;
    private double _TrgZ;

    public double SrcX { get { return _SrcX; } }
    public double SrcY { get { return _SrcY; } }
    public double SrcZ { get { return _SrcZ; } }
    public double TrgX { get { return _TrgX; } }
    public double TrgY { get { return _TrgY; } }
    public double TrgZ { get { return _TrgZ; } }

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    /// <param name="path"></param>
    public AlignReferenceFile(string path) : base(path) { }

    /// <summary>
    /// Pareseo de token elementales.
    /// </summary>
    /// <param name="label"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    protected override bool ParseToken(string label, string value)
    {
      // An empty label or value makes the whole file invalid, as does any label not listed in the
      // switch.
      if (string.IsNullOrWhiteSpace(label) || 
          string.IsNullOrWhiteSpace(value))
      {
        return false;
      }

      switch (label)
      {
        case "sourcex":
          // InvariantCulture makes '.' the decimal separator whatever the system locale.
          // NumberStyles.Float accepts a sign, an exponent and surrounding spaces, but not
          // thousands separators; for example, "1.2e3" gives 1200. A failed parse stores 0. A key
          // absent from the file stays 0 while the file remains valid, and a repeated key keeps
          // its last value.
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _SrcX);
        case "sourcey":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _SrcY);
        case "sourcez":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _SrcZ);
        case "targetx":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _TrgX);
        case "targety":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _TrgY);
        case "targetz":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _TrgZ);
        default:
          return false;
      }
    }
  }

  /// <summary>
  /// Fichero de transformación (en el fondo es un fichero java y por eso no uso Properties).
  /// </summary>
  class TransformationFile : TokenizedFile
  {
    private double _DX;
    private double _DY;
    private double _DZ;
    private double _Angle;
    private double _CX;
    private double _CY;

    public double DX { get { return _DX;  } }
    public double DY { get { return _DY; } }
    public double DZ { get { return _DZ; } }
    public double Angle { get { return _Angle; } }
    public double CX { get { return _CX; } }
    public double CY { get { return _CY; } }

    /// <summary>
    /// Constructor por defecto.
    /// </summary>
    /// <param name="path"></param>
    public TransformationFile(string path) : base(path) { }

    /// <summary>
    /// Pareseo de token elementales.
    /// </summary>
    /// <param name="label"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    protected override bool ParseToken(string label, string value)
    {
      // The rules match AlignReferenceFile: unknown labels, empty values or unparsable numbers
      // invalidate the file, and absent keys stay at 0.
      if (string.IsNullOrWhiteSpace(label) || 
          string.IsNullOrWhiteSpace(value))
      {
        return false;
      }

      switch (label)
      {
        case "dx":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _DX);
        case "dy":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _DY);
        case "dz":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _DZ);
        case "angle":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _Angle);
        case "cx":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _CX);
        case "cy":
          return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _CY);
        default:
          return false;
      }
    }
  }
}
