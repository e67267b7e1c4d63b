using System.Runtime.InteropServices;

/// <summary>
/// A straight line in dB against log10 of frequency, as the *_lines routines build it.
/// </summary>
struct LineStruct
{
    public float fGradient;
    public float fIntercept;
}

enum IntReturnCodes
{
    NoErr = 0
}

/// <summary>
/// One construction record of 26448 bytes, as FormConstructionBase allocates and writes it and
/// BinDbFile stores it. Strings are UTF-16 and end with a 0 char.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 26448)]
public unsafe struct structConstruction
{
    [FieldOffset(24)] public fixed char sName[320];
    [FieldOffset(664)] public fixed char sKind[400];
    [FieldOffset(1464)] public fixed char sType[86];
    [FieldOffset(1636)] public fixed float fR[16];
    [FieldOffset(1764)] public short IIR;
    [FieldOffset(1768)] public fixed float fLn[16];
    [FieldOffset(1896)] public short IIm;
    [FieldOffset(1900)] public short Rw;
    [FieldOffset(1902)] public short RwP;
    [FieldOffset(1904)] public short RwPHi;
    [FieldOffset(1906)] public short lnw;
    [FieldOffset(1908)] public short ll;
    [FieldOffset(1910)] public short lnw_2;
    [FieldOffset(1912)] public byte BoolHarmless;
    [FieldOffset(1913)] public byte BoolHarmlessLnw;
    [FieldOffset(1914)] public byte bEditable;
    [FieldOffset(26036)] public float d;
}

/// <summary>
/// The material that FormMaterial hands to its caller in picker mode.
/// </summary>
public unsafe struct structMaterial
{
    public float m_fDensity;
    public float m_fYoungs;
    public float m_fVelocity;
    public float m_fDamping;
    public fixed char m_sName[64];
    public fixed char m_sMaterialCategory[64];
}

/// <summary>
/// One of Module1's rating tables: a value for each of the 16 bands.
/// </summary>
unsafe struct BandTable { public fixed float v[16]; }

/// <summary>
/// One of Module1's tables of names, which this program does not fill.
/// </summary>
struct NameTable { }
