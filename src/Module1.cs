/*
 * Collects the static helpers for a Windows Forms program. Main runs SIP.Form1, C runtime exports
 * are bound through P/Invoke, and float wrappers send math through System.Math. Two builders fill
 * a caller's LineStruct array with five gradient/intercept lines on a log10 axis in the unit of
 * fc, and YLookup evaluates such line sets piecewise at given breakpoints. JUSRwLookup maps a
 * category and purpose pair to two limit values, and FillResultLabel shows a result with pass or
 * fail colouring. CompressFiles and DecompressFiles share one record layout, a length followed by
 * deflate bytes, and ReadAllBytesFromStream drains the decompressor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

internal static partial class Module1
{
    #region msvcr80.dll (MSVC++ generated ANSI CRT)
   /// <summary>
   /// Each import below is bound lazily. MSVCR80.DLL is loaded on the first call to any of them,
   /// and a missing DLL or export shows up only then, as DllNotFoundException or
   /// EntryPointNotFoundException. SuppressUnmanagedCodeSecurity skips the runtime's permission
   /// stack walk on each call. SetLastError makes the marshaller save the thread's last error,
   /// which Marshal.GetLastWin32Error reads. clock returns processor time in the C runtime's clock
   /// ticks.
   /// </summary>
   [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
   CharSet = CharSet.Ansi, SetLastError = true),
   System.Security.SuppressUnmanagedCodeSecurity]
   public static extern int clock();

    /// <summary>
    /// strcmp compares two NUL-terminated byte strings and returns a negative, zero or positive
    /// int. The arguments are raw sbyte pointers, so nothing is marshalled and the CharSet setting
    /// has no effect on them.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern int strcmp(sbyte* p0, sbyte* p1);

    /// <summary>
    /// memmove copies p2 bytes from p1 to p0 and handles overlapping ranges correctly. By the C
    /// standard it returns p0.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Bound through the explicit EntryPoint string because that export name can't be written as a
    /// C# identifier. The managed name is delete.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, EntryPoint = "??3@YAXPAX@Z", SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern void delete(void* p0);

    /// <summary>
    /// strcpy_s copies the NUL-terminated string at p2 into p0, where p1 is the destination's
    /// capacity in elements, counting the terminator. It returns zero on success.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern int strcpy_s(
    sbyte* p0,
    uint p1,
    sbyte* p2);

    /// <summary>
    /// strlen counts the bytes before the first NUL, so the pointer must reach a terminated string
    /// or the scan runs on past the buffer.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern uint strlen(sbyte* p0);

    /// <summary>
    /// malloc returns null when the block can't be allocated. A block from it is released with free
    /// from the same DLL.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern void* malloc(uint p0);

    /// <summary>
    /// By the C standard, free accepts null and does nothing with it.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern void free(void* p0);

    /// <summary>
    /// Bound by its explicit EntryPoint string, like delete above. The managed name needs the @
    /// prefix because new is a C# keyword.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, EntryPoint = "??2@YAPAXI@Z", SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern void* @new(uint p0);

    /// <summary>
    /// _vswprintf works on UTF-16 text: p0 is the output buffer and p1 the format, both as char*.
    /// The variable arguments go through the ArgIterator.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    unsafe public static extern int _vswprintf(
    char* p0,
    char* p1,
    System.ArgIterator p2);

    /// <summary>
    /// The double math imports from here on share names with the float overloads further down, and
    /// overload resolution picks by argument type. sqrt(2.0) calls this import and sqrt(2.0f) calls
    /// the managed float version. An int argument also goes to the float version, since float
    /// converts implicitly to double but not back.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double sqrt(double p0);

    /// <summary>
    /// sin and cos take their argument in radians, as in the C library.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double sin(double p0);

    /// <summary>
    /// pow raises p0 to the power p1. A float call with the same name resolves to the managed
    /// overload below, not to this import.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double pow(double p0, double p1);

    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double log10(double p0);

    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double fabs(double p0);

    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double cos(double p0);

    /// <summary>
    /// By the C standard, atan returns an angle in radians between -π/2 and π/2.
    /// </summary>
    [DllImport("MSVCR80.DLL", CallingConvention = CallingConvention.Cdecl,
    CharSet = CharSet.Ansi, SetLastError = true),
    System.Security.SuppressUnmanagedCodeSecurity]
    public static extern double atan(double p0);
    #endregion

    /// <summary>
    /// Each static table below carries FixedAddressValueType, so the runtime keeps the field at one
    /// address for its whole lifetime, and a pointer taken to it stays valid without pinning.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal BandTable afXValues;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal BandTable afLnro;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal BandTable afLnRef;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal BandTable afRef;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal BandTable afCtrref;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal BandTable afCref;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal NameTable constructionbasenodes;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal NameTable horizontallayernames;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal NameTable verticallayernames;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal NameTable connectiontypes;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    static internal NameTable barriertypes;

    /// <summary>
    /// Builds the per-user data path from the Documents folder named by SpecialFolder.Personal,
    /// adding \URSA by plain string concatenation. The folder is not created here. Every other
    /// GetUserDataFolder variant returns the same string.
    /// </summary>
    static internal string GetUserDataFolder()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    /// <summary>
    /// Returns the directory that holds the running executable. Every GetStartupFolder variant in
    /// this class returns this same value.
    /// </summary>
    static internal string GetStartupFolder()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetStartupFolder2()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetUserDataFolder2()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetUserDataFolder3()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetStartupFolder3()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetStartupFolder4()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetUserDataFolder4()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetUserDataFolder5()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetStartupFolder5()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetUserDataFolder6()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetStartupFolder6()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetUserDataFolder7()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetUserDataFolder8()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    /// <summary>
    /// Any exception that escapes the message loop is caught here: its message is shown, and the
    /// process exit code is 1.
    /// </summary>
    [STAThreadAttribute]
    static internal int Main(String[] args)
    {
        // Both settings must run before the first window is created, because
        // SetCompatibleTextRenderingDefault throws InvalidOperationException once a window exists.
        // Passing false makes controls default to GDI text drawing through TextRenderer.
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        try
        {
            // Run shows the form and stays in the message loop until that form closes, so the
            // return 0 below is reached only after a normal close.
            System.Windows.Forms.Application.Run(new SIP.Form1());
        }
        catch (Exception e)
        {
            // The caption is fixed, and only the exception's Message is shown, with no type name
            // or stack trace.
            String s0 = "main" + ": Error";
            System.Windows.Forms.MessageBox.Show(e.Message, s0);
            return 1;
        }
        return 0;
    }

    static internal string GetUserDataFolder9()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    static internal string GetStartupFolder7()
    {
        return System.Windows.Forms.Application.StartupPath;
    }

    static internal string GetUserDataFolder10()
    {
        return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\URSA";
    }

    /// <summary>
    /// Each float wrapper widens its argument to double, calls System.Math and narrows the result
    /// back to float, so a value outside float range becomes infinity. The f-suffixed names have no
    /// import of the same name, so they always run managed code.
    /// </summary>
    static internal float fabsf(float _X)
    {
        return (float)System.Math.Abs(_X);
    }

    static internal float atanf(float _X)
    {
        return (float)System.Math.Atan(_X);
    }

    static internal float cosf(float _X)
    {
        return (float)System.Math.Cos(_X);
    }

    static internal float log10f(float _X)
    {
        return (float)System.Math.Log10(_X);
    }

    static internal float powf(float _X, float _Y)
    {
        return (float)System.Math.Pow(_X, _Y);
    }

    static internal float sinf(float _X)
    {
        return (float)System.Math.Sin(_X);
    }

    static internal float sqrtf(float _X)
    {
        return (float)System.Math.Sqrt(_X);
    }

    /// <summary>
    /// The same wrappers appear here under the names of the double imports. A float argument
    /// resolves here and a double argument goes to MSVCR80.DLL: cos(0.5f) runs System.Math.Cos,
    /// while cos(0.5) runs the C runtime's cos. abs is the only one of these with no matching
    /// import.
    /// </summary>
    static internal float abs(float _X)
    {
        return (float)System.Math.Abs(_X);
    }

    static internal float atan(float _X)
    {
        return (float)System.Math.Atan(_X);
    }

    static internal float cos(float _X)
    {
        return (float)System.Math.Cos(_X);
    }

    static internal float log10(float _X)
    {
        return (float)System.Math.Log10(_X);
    }

    static internal float pow(float _X, float _Y)
    {
        return (float)System.Math.Pow(_X, _Y);
    }

    static internal float sin(float _X)
    {
        return (float)System.Math.Sin(_X);
    }

    static internal float sqrt(float _X)
    {
        return (float)System.Math.Sqrt(_X);
    }

    /// <summary>
    /// Multiplies in double so there is no float rounding between the steps, then narrows once. f =
    /// 3 gives 27, and f = -2 gives -8, because the odd power keeps the sign.
    /// </summary>
    static internal float thirdpower(float f)
    {
        double x = f;
        return (float)(x * x * f);
    }

    /// <summary>
    /// Squares in double and narrows once: 2.5 gives 6.25. An input above about 1.8e19 exceeds
    /// float range after squaring and becomes infinity.
    /// </summary>
    static internal float square(float f)
    {
        double x = f;
        return (float)(x * x);
    }

    /// <summary>
    /// Rounds half away from zero. The sum is done in double and the int cast truncates toward
    /// zero, so 2.5 gives 3, -2.5 gives -3, 2.49 gives 2 and -0.5 gives -1.
    /// </summary>
    static internal int round(float f)
    {
        return f >= 0 ? (int)(f + 0.5) : (int)(f - 0.5);
    }

    unsafe static internal float YLookup(float fX, LineStruct* spLines, int iNumLines, float* pfIntersections)
    {
        int iSegment = 0, iLast = iNumLines - 1;
        if (0 < iLast)
        {
            double x1 = fX;
            // Example with three lines and breakpoints {2, 5}. fX = 1 stops at segment 0. fX = 4
            // passes 2 and stops at segment 1. fX = 6 passes both and reaches segment 2, where the
            // iLast check ends the loop before it reads past the last breakpoint.
            while (pfIntersections[iSegment] < x1)
            {
                iSegment++;
                if (iSegment >= iLast)
                {
                    break;
                }
            }
        }
        // The selected line is evaluated as gradient * fX + intercept, formed in double and
        // narrowed to float.
        return (float)(((double)spLines[iSegment].fGradient * fX) + spLines[iSegment].fIntercept);
    }

    /// <summary>
    /// Fills spLines[0..4] with five lines in the form YLookup evaluates, with x a log10 value in
    /// the unit of fc, and sets *ipNumLines to 5, so spLines must have room for five entries. Every
    /// path returns IntReturnCodes.NoErr.
    /// </summary>
    unsafe static internal int Masivne_jednostruke_homogene_pregrade_lines(float d, float ro, float eta, float E, float fc, float Rpl, LineStruct* spLines, int* ipNumLines)
    {
        float fRpl3;
        float c1 = d * ro;
        float c2 = (float)Math.Log10((float)((double)c1 * fc));
        // fRpl3 is 20 log10(d·ro·fc) - 42 - 10 log10(1/eta). Example: d·ro = 200, fc = 100 and eta
        // = 0.01 give 20 × 4.301 - 42 - 20 = 24.02.
        fRpl3 = (float)(c2 * 20.0 - 42.0 - (float)Math.Log10((float)(1.0 / eta)) * 10.0);
        if (fRpl3 > Rpl)
        {
            Rpl = fRpl3;
        }

        // On a log10 axis, a gradient of k / log10(2) rises by k for each doubling of x, because a
        // doubling moves log10 by exactly log10(2). dc11 is therefore 6 per doubling, about 19.93
        // per decade.
        float lg2 = (float)Math.Log10(2.0);
        float dc11 = (float)(6.0 / lg2);
        spLines[0].fGradient = dc11;
        spLines[0].fIntercept = (float)((float)Math.Log10((double)c1 * 3.14159f / 414.0) * 20.0 - 5.0);
        spLines[1].fGradient = 0;
        spLines[1].fIntercept = (float)Rpl;
        float dc22 = (float)(9.0 / lg2);
        spLines[2].fGradient = dc22;
        float lclc1 = (float)Math.Log10(fc);
        spLines[2].fIntercept = (float)(fRpl3 - (double)dc22 * lclc1);
        float dc33 = (float)(7.5 / lg2);
        spLines[3].fGradient = dc33;
        float lc2 = (float)Math.Log10(fc * 2f);
        spLines[3].fIntercept = (float)(fRpl3 + 9.0 - (double)dc33 * lc2);

        spLines[4].fGradient = dc11;
        float lc3 = (float)Math.Log10(fc * 4f);
        spLines[4].fIntercept = (float)(fRpl3 + 16.5 - (double)dc11 * lc3);
        *ipNumLines = 5;

        return (int)IntReturnCodes.NoErr;
    }

    /// <summary>
    /// Fills five lines in the same form as the method above, with x a log10 value in the unit of
    /// fc, and sets *ipNumLines to 5. Every path returns IntReturnCodes.NoErr. Here the flat level
    /// is fRpl3, derived from fRpl4 and eta.
    /// </summary>
    unsafe static internal int Lake_jednostruke_homogene_pregrade_lines(float d, float ro, float eta, float E, float fc, float Rpl, LineStruct* spLines, int* ipNumLines)
    {
        float fGrad, fRpl3, fRpl4;
        float c1 = d * ro;
        float f1 = (float)Math.Log10((float)((double)c1 * fc));
        float f2 = (float)Math.Log10((float)(1.0 / eta));
        // fRpl4 uses the same formula as fRpl3 in the method above, and fRpl3 here adds 3
        // log10(1/eta) on top of it. Example: eta = 0.01 gives log10(1/eta) = 2, so fRpl3 = fRpl4
        // + 6.
        fRpl4 = (float)(f1 * 20.0 - 42.0 - f2 * 10.0);
        fRpl3 = (float)(f2 * 3.0 + fRpl4);
        float lg2 = (float)Math.Log10(2.0);
        if (eta < 0.015f)
        {
            fGrad = (float)(4.5 / lg2);
        }
        else if (eta > 0.025f)
        {
            fGrad = (float)(6.0 / lg2);
        }
        else
        {
            // The blend weights 6 by (eta - 0.015) and 4.5 by (0.025 - eta) over the 0.01 span, so
            // it meets both outer branches. eta = 0.015 gives 4.5, eta = 0.025 gives 6 and eta =
            // 0.02 gives 5.25 per doubling, each divided by log10(2).
            fGrad = (float)((float)(((double)eta - 0.02f + 0.005f) * 6.0 + (0.025f - (double)eta) * 4.5) / 0.01f / lg2);
        }
        spLines[0].fGradient = fGrad;
        float lclc1 = (float)Math.Log10(fc * 0.5f);
        spLines[0].fIntercept = (float)(fRpl3 - (double)lclc1 * fGrad);
        spLines[1].fGradient = 0;
        spLines[1].fIntercept = fRpl3;
        float dc22 = (float)(((double)fRpl4 - fRpl3) / lg2);
        spLines[2].fGradient = dc22;
        float lc1 = (float)Math.Log10(fc);
        spLines[2].fIntercept = (float)(fRpl4 - (double)dc22 * lc1);
        float dc33 = (float)(7.5 / lg2);
        spLines[3].fGradient = dc33;
        float lc2 = (float)Math.Log10(fc);
        spLines[3].fIntercept = (float)(fRpl4 - (double)dc33 * lc2);
        float dc44 = (float)(6.0 / lg2);
        spLines[4].fGradient = dc44;
        float lc3 = (float)Math.Log10(fc * 4f);
        spLines[4].fIntercept = (float)(fRpl4 + 15.0 - (double)dc44 * lc3);

        *ipNumLines = 5;
        return (int)IntReturnCodes.NoErr;
    }

    /// <summary>
    /// Evaluates a closed-form expression in double, narrowing to float between steps. With ω =
    /// 2π·fc and c1 = Rs·p / (ro·ω), it forms the angle fTau = atan(c1/hi) - atan(c1/(hi - 0.5))/2.
    /// It also forms the magnitude sqrtc2 = sqrt(hi² + c1²)·ro·343 / ((hi - 0.5)² + c1²), and then
    /// splits it into cosine and sine parts.
    /// </summary>
    static internal float promena_eta(float ro, float Rs, float p, float hi, float b, float fc, float ms)
    {
        float fReturnValue;
        double dc1 = fc * (double)(2 * 3.14159f);
        float c1 = (float)((double)Rs * p / (ro * dc1));
        float atan0 = (float)Math.Atan((float)((double)c1 / hi));
        float atan1 = (float)Math.Atan((float)(c1 / (hi - 0.5)));
        float fTau = (float)(atan0 - atan1 * 0.5);
        double sqrtc0 = (double)c1 * c1;
        float sqrt1 = (float)Math.Sqrt((float)((double)hi * hi + sqrtc0));
        double ro343 = ro * 343.0;
        float sqrtc3 = hi - 0.5f;
        float sqrtc2 = (float)(sqrt1 * ro343 / ((float)((double)sqrtc3 * sqrtc3) + sqrtc0));
        float e0 = (float)((float)Math.Cos(fTau) * (double)sqrtc2);
        double psd = b * dc1;
        float psd0 = (float)(e0 * psd);
        float psd1 = (float)((float)((float)Math.Sin(fTau) * (double)sqrtc2) * psd + ro343 * 343.0);
        // The result is e0·ro²·343⁴ / (psd0² + psd1²), divided by ms·ω, where psd0 = e0·b·ω and
        // psd1 = sqrtc2·sin(fTau)·b·ω + ro·343². A zero in ro, fc or ms makes a division yield
        // infinity or NaN rather than an exception, because all the arithmetic is floating point.
        fReturnValue = (float)((float)((double)e0 * ro * ro * 343.0 * 343.0 * 343.0 * 343.0 / ((double)(float)((double)psd0 * psd0) + (double)(float)((double)psd1 * psd1))) / (ms * dc1));

        return fReturnValue;
    }

    /// <summary>
    /// Reads exactly 16 values from Ln and sums them on an energy basis as 10^(Ln/10). It converts
    /// the sum back with 10·log10, subtracts 15 and Lnw, and stores the result as a short in *ipCl.
    /// Example: 16 values of 50 sum to 1.6e6, 10·log10 gives 62.04, and with Lnw = 50 the result
    /// -2.96 is stored as -3.
    /// </summary>
    unsafe static internal void UzSpektralnaKorekcija(float* Ln, short Lnw, short* ipCl)
    {
        float fSum = 0;
        for (int i = 0; i < 16; ++i)
        {
            // Math.Pow works in double, and each term is narrowed to float as it is added to fSum.
            fSum += (float)Math.Pow(10.0, Ln[i] / 10.0);
        }
        int ii;
        float f1 = (float)Math.Log10(fSum);
        float c = (float)(f1 * 10.0 - 15.0 - Lnw);
        // Uses the same rounding as round(), half away from zero: 2.5 becomes 3 and -2.5 becomes
        // -3.
        if (c >= 0)
        {
            ii = (int)(c + 0.5);
        }
        else
        {
            ii = (int)(c - 0.5);
        }
        (*ipCl) = (short)ii;
    }

    /// <summary>
    /// Looks up a category and purpose pair in a table of 147 rows that is rebuilt on every call.
    /// Both inputs are read as NUL-terminated UTF-16 text through Marshal.PtrToStringUni. On a
    /// match it writes the row's two limits to *fpRwMin and *fpLnwMax and returns 0. With no match
    /// it returns -1 and leaves both outputs untouched.
    /// </summary>
    unsafe static internal float JUSRwLookup(char* category, char* purpose, float* fpRwMin, float* fpLnwMax)
    {
        // Rows whose last argument is false hold 0 as the fourth value. A pair listed only in such
        // a row, like the first row, yields Rw 35 and Ln,w 0. Within each category the false rows
        // come before the true rows.
        myObjectArrayElement[] elements = new myObjectArrayElement[147];
        elements[0] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - celelalte încăperi din apartament", 35, 0, false);
        elements[1] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - încăperi din apartamentele adiacente", 51, 0, false);
        elements[2] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - coridoare, holuri comune, casa scării, spaţii similare", 51, 0, false);
        elements[3] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - spălătorii, spaţii depozitare", 56, 0, false);
        elements[4] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - staţii de hidrofor, centrale şi puncte termice situate sub apartament ", 61, 0, false);
        elements[5] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - spaţii comerciale situate sub apartamente, cu nivel de zgomot max Lech ≤ 75 dB", 51, 0, false);
        elements[6] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - spaţii comerciale situate sub apartamente, cu nivel de zgomot max Lech ≤ 80 dB", 56, 0, false);
        elements[7] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - spaţii comerciale situate sub apartamente, cu nivel de zgomot max Lech ≤ 85 dB", 61, 0, false);
        elements[8] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - garaje", 61, 0, false);
        elements[9] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - săli de cinematograf, teatru şi altele similare", 61, 0, false);
        elements[10] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - încăperi din apartamentele adiacente", 51, 62, true);
        elements[11] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - coridoare, holuri comune, casa scării, spaţii similare", 51, 58, true);
        elements[12] = new myObjectArrayElement("Clădiri de locuit", "încăpere de locuit dintr-un apartament - spălătorii, spaţii depozitare", 56, 62, true);
        elements[13] = new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi", "camere de locuit - încăperi similare", 51, 0, false);
        elements[14] = new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi", "camere de locuit - coridoare, holuri, casa scării şi spaţii similare ", 51, 0, false);
        elements[15] = new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi", "camere de locuit - încăperi similare", 51, 62, true);
        elements[16] = new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi", "camere de locuit - coridoare, holuri, casa scării şi spaţii similare ", 51, 58, true);
        elements[17] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu 1-2 paturi - saloane adiacente", 56, 0, false);
        elements[18] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu 1-2 paturi - birouri de administraţie", 51, 0, false);
        elements[19] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu 1-2 paturi - coridoare", 56, 0, false);
        elements[20] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - saloane adiacente", 51, 0, false);
        elements[21] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de consultaţii", 51, 0, false);
        elements[22] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de stomatologie", 56, 0, false);
        elements[23] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - săli de operaţie şi anexe ale acestora", 56, 0, false);
        elements[24] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - birouri de administraţie", 46, 0, false);
        elements[25] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - coridoare", 51, 0, false);
        elements[26] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - amfiteatre, săli de conferinţe", 61, 0, false);
        elements[27] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - saloane adiacente", 51, 0, false);
        elements[28] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de consultaţii", 51, 0, false);
        elements[29] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de stomatologie", 56, 0, false);
        elements[30] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - birouri de administraţie", 46, 0, false);
        elements[31] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - coridoare", 51, 0, false);
        elements[32] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - amfiteatre, săli de conferinţe", 61, 0, false);
        elements[33] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu 1-2 paturi - saloane adiacente", 56, 65, true);
        elements[34] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu 1-2 paturi - birouri de administraţie", 51, 58, true);
        elements[35] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - saloane adiacente", 51, 65, true);
        elements[36] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de consultaţii", 51, 62, true);
        elements[37] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de stomatologie", 56, 62, true);
        elements[38] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - săli de operaţie şi anexe ale acestora", 56, 62, true);
        elements[39] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - birouri de administraţie", 46, 58, true);
        elements[40] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - coridoare", 51, 58, true);
        elements[41] = new myObjectArrayElement("Spitale, policlinici, dispensare", "saloane cu peste 3 paturi şi saloane de terapie intensivă - amfiteatre, săli de conferinţe", 61, 58, true);
        elements[42] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - saloane adiacente", 51, 62, true);
        elements[43] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de consultaţii", 51, 62, true);
        elements[44] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de stomatologie", 56, 62, true);
        elements[45] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - birouri de administraţie", 46, 58, true);
        elements[46] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - coridoare", 51, 58, true);
        elements[47] = new myObjectArrayElement("Spitale, policlinici, dispensare", "săli de operaţie şi anexe ale acestora; cabinete de consultaţii - amfiteatre, săli de conferinţe", 61, 58, true);
        elements[48] = new myObjectArrayElement("Şcoli", "săli de clasă, cancelarii - săli de clasă adiacente", 56, 0, false);
        elements[49] = new myObjectArrayElement("Şcoli", "săli de clasă, cancelarii - săli de festivităţi", 61, 0, false);
        elements[50] = new myObjectArrayElement("Şcoli", "săli de muzică - săli de muzică", 61, 0, false);
        elements[51] = new myObjectArrayElement("Şcoli", "biblioteci - săli de clasă adiacente", 56, 0, false);
        elements[52] = new myObjectArrayElement("Şcoli", "biblioteci - săli de muzică", 61, 0, false);
        elements[53] = new myObjectArrayElement("Şcoli", "biblioteci - spaţii de circulaţie", 56, 0, false);
        elements[54] = new myObjectArrayElement("Şcoli", "săli de clasă, cancelarii - săli de clasă adiacente", 56, 65, true);
        elements[55] = new myObjectArrayElement("Şcoli", "săli de clasă, cancelarii - săli de festivităţi", 61, 58, true);
        elements[56] = new myObjectArrayElement("Şcoli", "săli de muzică - săli de muzică", 61, 58, true);
        elements[57] = new myObjectArrayElement("Şcoli", "biblioteci - săli de clasă adiacente", 56, 58, true);
        elements[58] = new myObjectArrayElement("Şcoli", "biblioteci - săli de muzică", 61, 58, true);
        elements[59] = new myObjectArrayElement("Şcoli", "biblioteci - spaţii de circulaţie", 56, 58, true);
        elements[60] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - dormitoare adiacente", 56, 0, false);
        elements[61] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - săli de clasă", 61, 0, false);
        elements[62] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - birouri de administraţie", 51, 0, false);
        elements[63] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - cabinete medicale", 56, 0, false);
        elements[64] = new myObjectArrayElement("Grădiniţe de copii, creşe", "săli de clasă - săli de clasă", 56, 0, false);
        elements[65] = new myObjectArrayElement("Grădiniţe de copii, creşe", "birouri de administraţie - săli de clasă", 51, 0, false);
        elements[66] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - dormitoare adiacente", 56, 65, true);
        elements[67] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - săli de clasă", 61, 58, true);
        elements[68] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - birouri de administraţie", 51, 62, true);
        elements[69] = new myObjectArrayElement("Grădiniţe de copii, creşe", "dormitoare - cabinete medicale", 56, 62, true);
        elements[70] = new myObjectArrayElement("Grădiniţe de copii, creşe", "săli de clasă - săli de clasă", 56, 62, true);
        elements[71] = new myObjectArrayElement("Grădiniţe de copii, creşe", "birouri de administraţie - săli de clasă", 51, 62, true);
        elements[72] = new myObjectArrayElement("Clădiri de birouri", "birouri cu activitate intelectuală - încăperi similare", 46, 0, false);
        elements[73] = new myObjectArrayElement("Clădiri de birouri", "birouri cu activitate intelectuală - birouri de lucru cu publicul", 51, 0, false);
        elements[74] = new myObjectArrayElement("Clădiri de birouri", "birouri cu activitate intelectuală - coridoare, casa scării, holuri comune şi altele similare", 51, 0, false);
        elements[75] = new myObjectArrayElement("Clădiri de birouri", "birouri de lucru cu publicul - încăperi similare", 41, 0, false);
        elements[76] = new myObjectArrayElement("Clădiri de birouri", "birouri de lucru cu publicul - coridoare, casa scării, holuri comune şi altele similare", 41, 0, false);
        elements[77] = new myObjectArrayElement("Clădiri de birouri", "birouri cu activitate intelectuală - încăperi similare", 46, 65, true);
        elements[78] = new myObjectArrayElement("Clădiri de birouri", "birouri cu activitate intelectuală - birouri de lucru cu publicul", 51, 65, true);
        elements[79] = new myObjectArrayElement("Clădiri de birouri", "birouri cu activitate intelectuală - coridoare, casa scării, holuri comune şi altele similare", 51, 62, true);
        elements[80] = new myObjectArrayElement("Clădiri de birouri", "birouri de lucru cu publicul - încăperi similare", 41, 68, true);
        elements[81] = new myObjectArrayElement("Clădiri de birouri", "birouri de lucru cu publicul - coridoare, casa scării, holuri comune şi altele similare", 41, 65, true);
        elements[82] = new myObjectArrayElement("Biblioteci", "săli de lectură - săli de lectură similare", 35, 0, false);
        elements[83] = new myObjectArrayElement("Biblioteci", "săli de lectură - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii", 46, 0, false);
        elements[84] = new myObjectArrayElement("Biblioteci", "săli de lectură - birouri", 51, 0, false);
        elements[85] = new myObjectArrayElement("Biblioteci", "săli de lectură - foyere", 51, 0, false);
        elements[86] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - similare", 36, 0, false);
        elements[87] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii", 46, 0, false);
        elements[88] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - birouri", 56, 0, false);
        elements[89] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - foyere", 56, 0, false);
        elements[90] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - încăperi similare", 35, 0, false);
        elements[91] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - săli de lectură comune", 35, 0, false);
        elements[92] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - sala de conferinţe", 51, 0, false);
        elements[93] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - birouri", 41, 0, false);
        elements[94] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - foyere", 41, 0, false);
        elements[95] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - depozite", 61, 0, false);
        elements[96] = new myObjectArrayElement("Biblioteci", "sala de conferinţe - birouri", 56, 0, false);
        elements[97] = new myObjectArrayElement("Biblioteci", "sala de conferinţe - foyere", 56, 0, false);
        elements[98] = new myObjectArrayElement("Biblioteci", "săli de lectură - săli de lectură similare", 35, 68, true);
        elements[99] = new myObjectArrayElement("Biblioteci", "săli de lectură - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii", 46, 68, true);
        elements[100] = new myObjectArrayElement("Biblioteci", "săli de lectură - birouri", 51, 62, true);
        elements[101] = new myObjectArrayElement("Biblioteci", "săli de lectură - foyere", 51, 62, true);
        elements[102] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - similare", 36, 68, true);
        elements[103] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii", 46, 65, true);
        elements[104] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - birouri", 56, 62, true);
        elements[105] = new myObjectArrayElement("Biblioteci", "cabinete individuale de lucru - foyere", 56, 62, true);
        elements[106] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - încăperi similare", 35, 68, true);
        elements[107] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - săli de lectură comune", 35, 68, true);
        elements[108] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - sala de conferinţe", 51, 65, true);
        elements[109] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - birouri", 41, 68, true);
        elements[110] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - foyere", 41, 68, true);
        elements[111] = new myObjectArrayElement("Biblioteci", "încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - depozite", 61, 68, true);
        elements[112] = new myObjectArrayElement("Biblioteci", "sala de conferinţe - birouri", 56, 62, true);
        elements[113] = new myObjectArrayElement("Biblioteci", "sala de conferinţe - foyere", 56, 62, true);
        elements[114] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de spectacole - sală de şah", 51, 0, false);
        elements[115] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de spectacole - birouri şi alte spaţii tehnico-admin.", 56, 0, false);
        elements[116] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de spectacole - foyere, holuri", 56, 0, false);
        elements[117] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - sală de şah", 36, 0, false);
        elements[118] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - birouri şi alte spaţii tehnico-admin.", 41, 0, false);
        elements[119] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - foyere, holuri", 41, 0, false);
        elements[120] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - depozite, ateliere", 61, 0, false);
        elements[121] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de repetiţii - sală de şah", 51, 0, false);
        elements[122] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de repetiţii - birouri şi alte spaţii tehnico-admin.", 56, 0, false);
        elements[123] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de repetiţii - foyere, holuri", 56, 0, false);
        elements[124] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de şah - birouri şi alte spaţii tehnico-admin.", 56, 0, false);
        elements[125] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de şah - foyere, holuri", 56, 0, false);
        elements[126] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de spectacole", 61, 0, false);
        elements[127] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de gimnastică", 61, 0, false);
        elements[128] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de repetiţii", 61, 0, false);
        elements[129] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de şah", 36, 0, false);
        elements[130] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - foyere, holuri", 41, 0, false);
        elements[131] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - depozite, ateliere", 61, 0, false);
        elements[132] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de spectacole - birouri şi alte spaţii tehnico-admin.", 56, 62, true);
        elements[133] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - sală de şah", 36, 68, true);
        elements[134] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - birouri şi alte spaţii tehnico-admin.", 41, 68, true);
        elements[135] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - foyere, holuri", 41, 68, true);
        elements[136] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de gimnastică - depozite, ateliere", 61, 68, true);
        elements[137] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de repetiţii - sală de şah", 51, 68, true);
        elements[138] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de repetiţii - birouri şi alte spaţii tehnico-admin.", 56, 62, true);
        elements[139] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de repetiţii - foyere, holuri", 56, 62, true);
        elements[140] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de şah - birouri şi alte spaţii tehnico-admin.", 56, 68, true);
        elements[141] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "sală de şah - foyere, holuri", 56, 62, true);
        elements[142] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de spectacole", 61, 68, true);
        elements[143] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de gimnastică", 61, 62, true);
        elements[144] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de repetiţii", 61, 62, true);
        elements[145] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - sală de şah", 36, 62, true);
        elements[146] = new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment", "birouri şi alte spaţii tehnico-administrative - foyere, holuri", 41, 68, true);
        int n;

        // A null pointer gives a null string, which matches no row, so the lookup then returns -1.
        String s = Marshal.PtrToStringUni((IntPtr)purpose);

        String sCategory = Marshal.PtrToStringUni((IntPtr)category);
        for (n = elements.Length - 1; n >= 0; --n)
        {
            // The comparison is ordinal, exact and case-sensitive, and some purposes end in a
            // trailing space, so callers must pass identical text. Only the last matching row is
            // used: for a pair listed twice the later row holds the same Rw and its Ln,w limit.
            // Example: the adjacent-apartment pair yields Rw 51 and Ln,w 62.
            if (elements[n].purpose == s &&
              elements[n].category == sCategory)
            {
                break;
            }

        }

        // n reaches -1 only when the loop has passed row 0 without a break.
        if (n >= 0)
        {
            // element found in the table
            *fpRwMin = (elements[n]).trashold_Rw;
            *fpLnwMax = (elements[n]).trashold_Lnw;
            return 0.0f;
        }

        return -1;
    }
    static internal void WriteLogFile(String str)
    {

   }

    /// <summary>
    /// Shows one construction's result in three controls. With clear false it reads *pConstruction
    /// and fills the text box, the value box and the label. With clear true it blanks all three
    /// texts without touching pConstruction, so a null pointer is acceptable in that case. I1
    /// marshalling makes both bool parameters one byte wide. Any exception from the controls or the
    /// formatting is caught and goes no further.
    /// </summary>
    unsafe static internal void FillResultLabel(TextBox textBoxResultText, TextBox textBoxResultVal,
Label labelResult, [MarshalAs(UnmanagedType.I1)] bool clear, [MarshalAs(UnmanagedType.I1)] bool typeL, structConstruction* pConstruction)
    {
        bool passes;

        try
        {
            if (clear == false)
            {
                if (typeL)
                {
                    // typeL selects the Ln,w display: lnw, ll and lnw_2 fill the three
                    // placeholders, BoolHarmlessLnw decides pass or fail, and IIm goes into the
                    // value box.
                    textBoxResultText.Text = String.Format(
                      "Ln,w = {0} ({1}) dB; " + "Δ" + "Lw= {2} dB",
                        Convert.ToString((*pConstruction).lnw),
                       Convert.ToString((*pConstruction).ll),
                       Convert.ToString((*pConstruction).lnw_2));
                    // The pass flags are integers, and any nonzero value counts as a pass.
                    passes = (*pConstruction).BoolHarmlessLnw != 0;
                    textBoxResultVal.Text = Convert.ToString((*pConstruction).IIm);
                }
                else
                {
                    // Otherwise the Rw display uses Rw, RwP and RwPHi, with BoolHarmless as the
                    // pass flag and IIR in the value box.
                    textBoxResultText.Text = String.Format(
                          "Rw = {0} ( {1}, {2} ) dB ",
                        Convert.ToString((*pConstruction).Rw),
                       Convert.ToString((*pConstruction).RwP),
                       Convert.ToString((*pConstruction).RwPHi));
                    passes = (*pConstruction).BoolHarmless != 0;
                    textBoxResultVal.Text = Convert.ToString((*pConstruction).IIR);
                }
                // A failing result turns both the label and the result text red. A passing one
                // sets them back to black, which also undoes red left over from an earlier call.
                if (!passes)
                {
                    labelResult.ForeColor = Color.Red;
                    labelResult.Text = "NU CORESPUNDE";
                    textBoxResultText.ForeColor = Color.Red;
                }
                else
                {
                    labelResult.ForeColor = Color.Black;
                    labelResult.Text = "CORESPUNDE";
                    textBoxResultText.ForeColor = Color.Black;
                }
            }
            else
            {
                // Clearing resets only the Text properties. The colours stay as the last fill left
                // them until the next fill sets them again.
                textBoxResultText.Text = "";
                textBoxResultVal.Text = "";
                labelResult.Text = "";
            }
        }
        catch
        (Exception e)
        {
            String s0 = "FillResultLabel" + ": Error";
        }
    }

    /// <summary>
    /// Stores a new SolidBrush at each index from 0 to 14 of the caller's array, so the array needs
    /// at least 15 slots; the ref array itself is never replaced. Indexes 8 to 11 share YellowGreen
    /// and 12 to 14 share Red, with each slot getting its own brush object. A short or null array
    /// makes SetValue throw, and the catch stops the filling, leaving the lower slots set. The
    /// method returns false in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    unsafe static internal bool SetSolidBrush(ref System.Drawing.SolidBrush[]
    brush)
    {
        bool success = false;

        try
        {
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              DodgerBlue), 0);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Red), 1);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Blue), 2);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Gray), 3);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              DarkGray), 4);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              LightGray), 5);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Green), 6);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Yellow), 7);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              YellowGreen), 8);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              YellowGreen), 9);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              YellowGreen), 10);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              YellowGreen), 11);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Red), 12);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Red), 13);
            brush.SetValue(new System.Drawing.SolidBrush(System.Drawing.Color.
              Red), 14);
        }
        catch
        (Exception e)
        {
            String s0 = "SetSolidBrush" + ": Error";
        }

        return success;
    }

    /// <summary>
    /// Fills indexes 0 to 14 of the caller's array the same way. Each HatchBrush takes the hatch
    /// style, then the foreground colour, then the background colour. Slots 8 to 11 repeat
    /// DashedDownwardDiagonal in DarkBlue over LightGray, and slots 12 to 14 repeat
    /// DarkDownwardDiagonal in LightBlue over LightGray. Errors are caught as in SetSolidBrush, and
    /// the result is false in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    unsafe static internal bool SetHatchBrush(ref System.Drawing.Drawing2D.
    HatchBrush[] hBrush)
    {
        bool success = false;

        try
        {
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.HorizontalBrick, System.Drawing.Color.Black, System.
              Drawing.Color.LightGray), 0);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.SolidDiamond, System.Drawing.Color.Black, System.
              Drawing.Color.LightGray), 1);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DiagonalBrick, System.Drawing.Color.Black, System.
              Drawing.Color.LightGray), 2);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.Vertical, System.Drawing.Color.DarkGray, System.Drawing.
              Color.White), 3);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.Horizontal, System.Drawing.Color.DarkGray, System.Drawing.
              Color.White), 4);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DiagonalCross, System.Drawing.Color.DarkGray, System.Drawing.
              Color.White), 5);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.SmallGrid, System.Drawing.Color.DarkBlue, System.Drawing.
              Color.LightGray), 6);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.Cross, System.Drawing.Color.DarkBlue, System.Drawing.
              Color.LightGray), 7);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DashedDownwardDiagonal, System.Drawing.Color.DarkBlue, System.
              Drawing.Color.LightGray), 8);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DashedDownwardDiagonal, System.Drawing.Color.DarkBlue, System.
              Drawing.Color.LightGray), 9);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DashedDownwardDiagonal, System.Drawing.Color.DarkBlue, System.
              Drawing.Color.LightGray), 10);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DashedDownwardDiagonal, System.Drawing.Color.DarkBlue, System.
              Drawing.Color.LightGray), 11);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DarkDownwardDiagonal, System.Drawing.Color.LightBlue, System.
              Drawing.Color.LightGray), 12);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DarkDownwardDiagonal, System.Drawing.Color.LightBlue, System.
              Drawing.Color.LightGray), 13);
            hBrush.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.
              Drawing2D.HatchStyle.DarkDownwardDiagonal, System.Drawing.Color.LightBlue, System.
              Drawing.Color.LightGray), 14);
        }
        catch
        (Exception e)
        {
            String s0 = "SetHatchBrush" + ": Error";
        }

        return success;
    }

    /// <summary>
    /// Builds a table with one row per hatch style number i, counting up from 0, each row holding
    /// 11 brushes. Slots 0 to 8 use style i with a black pattern over White, WhiteSmoke, Silver,
    /// LightGray, LightBlue, Orange, Red, Blue and Green. Slot 9 uses Orange over Yellow. Slot 10
    /// is always Percent10 black over DarkKhaki, whatever i is.
    /// </summary>
    static internal System.Drawing.Drawing2D.HatchBrush[][] SetHatchBrushStyle()
    {
        int i = 0;
        System.Drawing.Drawing2D.HatchBrush[][] hBList = new System.Drawing.
        Drawing2D.HatchBrush[64][];
        System.Drawing.Drawing2D.HatchBrush[] hB;
        i = 0;
        try
        {
            for (i = 0; i < hBList.Length; i++)
            {
                // A row is stored only after all 11 of its brushes are built. If a constructor
                // fails inside row i, hBList[i] stays null and the catch ends the loop with i
                // still pointing at that row.
                hB = new System.Drawing.Drawing2D.HatchBrush[11];
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.
                  White), 0);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.
                  WhiteSmoke), 1);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.Silver),
                  2);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.LightGray),
                  3);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.LightBlue),
                  4);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.Orange),
                  5);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.Red),
                  6);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.Blue),
                  7);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Black, System.Drawing.Color.Green),
                  8);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(((System.Drawing.
                  Drawing2D.HatchStyle)i), System.Drawing.Color.Orange, System.Drawing.Color.
                  Yellow), 9);
                hB.SetValue(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.
                  HatchStyle.Percent10, System.Drawing.Color.Black, System.Drawing.Color.DarkKhaki),
                  10);
                hBList.SetValue(hB, i);
            }
        }
        catch
        (Exception e)
        {
            String s0 = "SetHatchBrushStyle" + ": Array end";
        }

        // Resize keeps rows 0 to i - 1 and drops the rest. If the constructor rejects the style
        // number at i, the result has exactly i rows. If all 64 succeed, i is 64 and nothing is
        // trimmed. A failure at i = 0 returns an empty array.
        System.Array.Resize(ref hBList, i);

        return hBList;
    }
    /// <summary>
    /// Reads from stream into buffer, starting at index 0 on every call, in requests of at most 100
    /// bytes, until the stream reports its end or the buffer is full, and returns the byte count.
    /// When offset reaches the end of the buffer the request shrinks to zero, Read returns 0 and
    /// the loop ends. Example: a 250-byte buffer over a longer stream gets requests of 100, 100, 50
    /// and then 0, and returns 250 with more data still unread.
    /// </summary>
    static internal int ReadAllBytesFromStream(System.IO.Stream stream, byte[]
    buffer)
    {
        int offset = 0;
        int n;
        int totalBytesCopied = 0;
        int bytesRequested = 100;
        // A null buffer throws NullReferenceException at buffer.Length. Only ArgumentException is
        // caught here, so that exception reaches the caller.
        while (true)
        {
            try
            {
                int bufferLength = buffer.Length;
                if (bytesRequested + offset > bufferLength)
                {
                    bytesRequested = bufferLength - offset;
                }
                n = stream.Read(buffer, offset, bytesRequested);
                if (n == 0)
                {
                    break;
                }
                // offset and totalBytesCopied grow by the same n, so they are always equal. A
                // short read moves offset less, and the next request resumes from there.
                offset = n + offset;
                totalBytesCopied = n + totalBytesCopied;
            }
            catch (System.ArgumentException ex3)
            {
                String s1 = "ReadAllBytesFromStream" +
                ": Error: path is a zero-length string, contains only white space, or contains one or more invalid characters";
            }
        }

        return totalBytesCopied;
    }

    /// <summary>
    /// Writes every input file into one output file. Each file becomes an 8-byte length followed
    /// by its deflate bytes, the layout DecompressFiles reads; a null entry becomes length 0. Returns the output path
    /// once every file has been written, and null if a file can't be read or written.
    /// </summary>
    static internal String CompressFiles(String[] filename, String outname)
    {
        int i;
        byte[] data;
        System.IO.FileStream inFile, outFile = null;
        System.IO.MemoryStream mStream;
        String s;
        String result = null;
        String s0 = "CompressFiles" + ": CompressFile::Start";

        try
        {
            // With no output name, the name is built from filename[0] up to the text Project., so
            // C:\d\Project.abc gives C:\d\ProjectFile001.sip. If filename[0] lacks Project.,
            // Substring receives -1 and throws ArgumentOutOfRangeException, which the
            // ArgumentException handler catches, so null is returned. An empty array throws
            // IndexOutOfRangeException instead, which is also caught.
            if (outname == null)
            {
                s = filename[0].Substring(0, filename[0].IndexOf("Project.")) +
                "ProjectFile001.sip";
            }
            else
            {
                s = outname;
            }

            // FileMode.Create truncates an existing output file, and FileShare.None keeps other
            // openers out while the records are written.
            outFile = new System.IO.FileStream(s, System.IO.FileMode.Create,
            System.IO.FileAccess.Write, System.IO.FileShare.None);
            // The number of records is not stored, so a reader has to walk the records with an
            // array of the same length and order.
            for (i = 0; i < filename.Length; i = i + 1)
            {
                // A null entry gets an empty record (a zero length), so a reader that goes by
                // array position stays aligned.
                if (filename[i] == null)
                {
                    // BinaryWriter writes the long as 8 little-endian bytes straight into outFile.
                    // The writer is never disposed, so outFile stays open for the next record.
                    new System.IO.BinaryWriter(outFile).Write(0L);
                    continue;
                }

                String s1 = "CompressFiles" + System.String.Format(": Open file {0}, i= {1}",
                  filename[i], i);
                inFile = new System.IO.FileStream(filename[i], System.IO.FileMode.
                  Open, System.IO.FileAccess.Read, System.IO.FileShare.
                  Read);
                // The whole input is read with one Read call, and a short count is treated as a
                // failure rather than retried.
                data = new byte[(int)inFile.Length];
                if (inFile.Read(data, 0, data.Length) != data.Length)
                {
                    // Returning here skips result = s. The finally block closes outFile, and the
                    // records already written stay in that file.
                    inFile.Close();
                    String s2 = "CompressFiles" +
                    ": Test Failed: Unable to read data from file:\n" + filename;
                    // Not every input was written, so null is returned.
                    return result;
                }
                inFile.Close();

                mStream = new System.IO.MemoryStream();

                // leaveOpen is true so that closing the compressor flushes its final block without
                // closing mStream. Length and GetBuffer are read only after that Close; before it,
                // the compressed bytes are incomplete.
                System.IO.Compression.DeflateStream compressionStream =
                new System.IO.Compression.DeflateStream(mStream, System.IO.Compression.
                  CompressionMode.Compress, true);

                String s3 = "CompressFiles" + ": Compression";

                compressionStream.Write(data, 0, data.Length);
                compressionStream.Close();
                String s4 = "CompressFiles" + String.Format(": Original size: {0}, Compressed size: {1}",
                  data.Length, mStream.Length);
                // GetBuffer returns the MemoryStream's whole backing array, which can be longer
                // than the data, so only mStream.Length bytes are copied. Example: a record with
                // 120 compressed bytes takes 128 bytes of output, 8 for the length and 120 for the
                // data.
                new System.IO.BinaryWriter(outFile).Write(mStream.Length);
                outFile.Write(mStream.GetBuffer(), 0, (int)mStream.Length);


            }
            // Closing here flushes the output before result is set. The second Close in finally
            // has no further effect.
            outFile.Close();
            result = s;
        }
        catch (System.IO.InvalidDataException of4)
        {
            String s12 = "CompressFiles" + ": Error: The file being read contains invalid data.";
        }
        catch (System.IO.FileNotFoundException nf4)
        {
            String s13 = "CompressFiles" + ": Error:The file specified was not found.";
        }
        catch (System.ArgumentException ex4)
        {
            String s14 = "CompressFiles" + ": Error: path is a zero-length string, contains only white space, or contains one or more invalid characters";
        }
        catch (System.IO.PathTooLongException pe4)
        {
            String s15 = "CompressFiles" +
            ": Error: The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.";
        }
        catch (System.IO.DirectoryNotFoundException de4)
        {
            String s16 = "CompressFiles" + ": Error: The specified path is invalid, such as being on an unmapped drive.";
        }
        catch (System.IO.IOException ioe4)
        {
            String s17 = "CompressFiles" + ": Error: An I/O error occurred while opening the file.";
        }
        catch (System.UnauthorizedAccessException ue4)
        {
            String s18 = "CompressFiles" + ": Error: path specified a file that is read-only, the path is a directory, or caller does not have the required permissions.";
        }
        catch (System.IndexOutOfRangeException e)
        {
            String s19 = "CompressFiles" + ": Error: You must provide parameters for MyGZIP.";
        }
        finally
        {
            // finally also runs on the early return and on exceptions not caught above. One such
            // case is the NullReferenceException from a null filename[0] when outname is null.
            if (outFile != null)
            {
                outFile.Close();
            }
        }

        // result is non-null only when the loop finished and the output file was closed.
        return result;
    }
    /// <summary>
    /// Reads a file made by CompressFiles: records of an 8-byte little-endian length, then that
    /// many deflate bytes. Record i is expanded into the name taken from filename[i], and records
    /// are taken in array order. Every failure is caught here: files already written stay on
    /// disk, and false is returned. Returns true once every record has been expanded.
    /// </summary>
    static internal bool DecompressFiles(String file, String[] filename)
    {
        int i;
        System.IO.FileStream inFile = null, outFile = null;
        bool result = false;
        int length;
        byte[] data;
        int index = 0;
        String s0 = "DecompressFiles" + ": Start";
        String s1 = String.Format("Input file: {0};", file);

        try
        {
            // FileShare.Read lets other readers open the bundle at the same time.
            inFile = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.
              FileAccess.Read, System.IO.FileShare.Read);
            // The whole bundle is loaded into data once. The record bytes are copied from this
            // array, while each length field is read from inFile after a seek.
            data = new byte[(int)inFile.Length];
            if (inFile.Read(data, 0, data.Length) != data.Length)
            {
                inFile.Close();
                String s2 = "DecompressFiles" +
                ": Test Failed: Unable to read data from file:\n" + filename;
                return result;
            }
            // The loop runs by the caller's array length, not by a count stored in the file. A
            // shorter array leaves later records unread. A longer one makes ReadInt64 run out of
            // bytes and throw EndOfStreamException, which the IOException handler catches, so
            // false is returned.
            for (i = 0; i < filename.Length; i = i + 1)
            {
                // Seeking to index before each length read keeps the position correct, even though
                // a new BinaryReader is made for each record.
                inFile.Seek(index, System.IO.SeekOrigin.Begin);

                long length64 = new System.IO.BinaryReader(inFile).ReadInt64();
                // The check rejects a negative length, and any length whose 8 header bytes plus
                // data would run past the loaded bytes remaining after index. Example: with 400
                // bytes loaded and index 128, the largest allowed length is 264.
                if (length64 < 0 || length64 > (long)data.Length - (long)index - 8L)
                {
                    throw new System.IO.InvalidDataException();
                }
                length = (int)length64;
                byte[] linData = new byte[length];
                System.Array.Copy(data, index + 8, linData, 0, length);
                // index moves past the 8-byte header and the data before the null check, so a
                // skipped entry still advances to the next record. Example: records of 120 and 300
                // bytes start at 0 and 128, and index ends at 436.
                index = (int)(length64 + 8L) + index;

                if (filename[i] == null)
                {
                    continue;
                }
                // The output name keeps everything up to two characters past "Project." and then
                // appends "~". Example: "C:\p\Project.xyz" becomes "C:\p\Project.xy~". A name
                // without "Project." followed by two characters throws ArgumentException, which
                // the ArgumentException handler catches.
                if (filename[i].IndexOf("Project.") < 0)
                {
                    throw new System.ArgumentException();
                }
                String temp = filename[i].Substring(0, filename[i].IndexOf("Project.") + 10);
                // FileMode.Create overwrites an existing file of that name. The previous outFile
                // was closed at the end of the last pass, and if this pass fails, finally closes
                // the one opened here.
                outFile = new System.IO.FileStream(temp + "~", System.IO.
                  FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                String s3 = "DecompressFiles" + System.String.Format(": Create file {0}, i= {1}",
                  (temp + "~"), i);
                // The MemoryStream wraps linData without copying it. Decompress mode reads raw
                // deflate data with no header, which is what CompressFiles writes.
                System.IO.MemoryStream mStream = new System.IO.MemoryStream(linData);
                System.IO.Compression.DeflateStream compressionStream =
                new System.IO.Compression.DeflateStream(mStream, System.IO.Compression.
                  CompressionMode.Decompress);
                String s4 = "DecompressFiles" + ": Decompression";
                // The output is read in pieces of 200 times the compressed record length.
                // ReadAllBytesFromStream stops once this buffer is full, so the pieces are written
                // until the stream is empty.
                byte[] outData = new byte[(int)mStream.Length * 200];
                int read;
                // A zero-length record makes outData empty, so the first read returns 0 and the
                // output file is created empty.
                while ((read = ReadAllBytesFromStream(compressionStream, outData)) > 0)
                {
                    String s5 = "DecompressFiles" + String.Format(": Decompressed {0} bytes", read);
                    outFile.Write(outData, 0, read);
                }
                // Closing the decompressor also closes mStream, since leaveOpen was not set for
                // it.
                outFile.Close();
                compressionStream.Close();
            }
            inFile.Close();
            result = true;
        }
        catch (System.IO.InvalidDataException of2)
        {
            String s12 = "DecompressFiles" + ": Error: The file being read contains invalid data.";
        }
        catch (System.IO.FileNotFoundException nf2)
        {
            String s13 = "DecompressFiles" + ": Error: The file specified was not found.";
        }
        catch (System.ArgumentException ex2)
        {
            String s14 = "DecompressFiles" + ": Error: path is a zero-length string, contains only white space, or contains one or more invalid characters";
        }
        catch (System.IO.PathTooLongException pe2)
        {
            String s15 = "DecompressFiles" +
              ": Error: The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.";
        }
        catch (System.IO.DirectoryNotFoundException de2)
        {
            String s16 = "DecompressFiles" + ": Error: The specified path is invalid, such as being on an unmapped drive.";
        }
        catch (System.IO.IOException ioe2)
        {
            String s17 = "DecompressFiles" + ": Error: An I/O error occurred while opening the file.";
        }
        catch (System.UnauthorizedAccessException ue2)
        {
            String s18 = "DecompressFiles" + ": Error: path specified a file that is read-only, the path is a directory, or caller does not have the required permissions.";
        }
        catch (System.IndexOutOfRangeException e)
        {
            String s19 = "DecompressFiles" +
              ": Error: You must provide parameters for MyGZIP.";
        }
        finally
        {
            // finally closes both handles on every path. After a normal run both are already
            // closed, and a second Close does nothing more.
            if (inFile != null)
            {
                inFile.Close();
            }
            if (outFile != null)
            {
                outFile.Close();
            }
        }
        // true only when every entry was handled, skipped null names included.
        return result;
    }

    /// <summary>
    /// Round-trips one file through deflate. It writes the compressed bytes to filename + "_",
    /// reads them back, and writes the decompressed bytes to filename + "_2". It returns nothing,
    /// and exceptions of the caught types end it quietly, so only those two files show the outcome.
    /// </summary>
    static internal void DeflateCompressDecompress(String filename)
    {
        string.Concat("DeflateCompressDecompress", string.Format("Test compression and decompression on file {0}", filename));

        try
        {
            byte[] data;
            System.IO.FileStream inFile = new System.IO.FileStream(filename, System.IO.
              FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            data = new byte[(int)inFile.Length];
            int length;
            // length keeps the original size, which sizes the decompression buffer below.
            if ((length = inFile.Read(data, 0, data.Length)) != data.Length)
            {
                inFile.Close();
                string.Concat("DeflateCompressDecompress", ": Test Failed: Unable to read data from file");
                return;
            }

            inFile.Close();


            System.IO.MemoryStream mStream = new System.IO.MemoryStream();

            // leaveOpen is true so mStream stays usable after the compressor is closed to flush
            // its last block.
            System.IO.Compression.DeflateStream compressionStream =
            new System.IO.Compression.DeflateStream(mStream, System.IO.Compression.
              CompressionMode.Compress, true);

            string.Concat("DeflateCompressDecompress", ": Compression");


            compressionStream.Write(data, 0, data.Length);
            compressionStream.Close();

            string.Concat("DeflateCompressDecompress", string.Format(": Original size: {0}, Compressed size: {1}", data.Length, mStream.Length));

            System.IO.FileStream outFile = new System.IO.FileStream(filename + "_", System.IO.
              FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            // Only mStream.Length bytes of the backing array are written, as in CompressFiles.
            outFile.Write(mStream.GetBuffer(), 0, (int)mStream.Length);
            outFile.Close();


            inFile = new System.IO.FileStream(filename + "_", System.IO.FileMode.Open, System.IO.
              FileAccess.Read, System.IO.FileShare.Read);
            data = new byte[(int)inFile.Length];
            if (inFile.Read(data, 0, data.Length) != data.Length)
            {
                inFile.Close();
                string.Concat("DeflateCompressDecompress", ": Test Failed: Unable to read data from file");
                return;
            }
            inFile.Close();
            // The bytes read back from the _ file are written into mStream at its current
            // position. Position is then set to 0, so the decompressor starts at the first byte.
            mStream.Write(data, 0, data.Length);
            mStream.Position = 0;
            System.IO.Compression.DeflateStream decompressionStream =
            new System.IO.Compression.DeflateStream(mStream, System.IO.Compression.
              CompressionMode.Decompress);
            string.Concat("DeflateCompressDecompress", ": Decompression");
            // Decompressed output is capped at the original size plus 1000 bytes.
            byte[] newData = new byte[length + 1000];
            // Only one call is made, so the _2 file gets whatever fits in newData. For a
            // 5,000-byte input, that is up to 6,000 bytes.
            int read = ReadAllBytesFromStream(decompressionStream, newData);
            string.Concat("DeflateCompressDecompress", string.Format(": Decompressed {0} bytes", read));


            outFile = new System.IO.FileStream(filename + "_2", System.IO.FileMode.Create,
            System.IO.FileAccess.Write, System.IO.FileShare.None);
            outFile.Write(newData, 0, read);
            outFile.Close();

            // Closing the decompressor also closes mStream, since leaveOpen was not set for it.
            decompressionStream.Close();
        }
        catch (System.IO.InvalidDataException of)
        {
            string.Concat("DeflateCompressDecompress", ": Error: The file being read contains invalid data.");
        }
        catch (System.IO.FileNotFoundException nf)
        {
            string.Concat("DeflateCompressDecompress", ": Error: The file specified was not found.");
        }
        catch (System.ArgumentException ex)
        {
            string.Concat("DeflateCompressDecompress", ": Error: path is a zero-length string, contains only white space, or contains one or more invalid characters");
        }
        catch (System.IO.PathTooLongException pe)
        {
            string.Concat("DeflateCompressDecompress", ": Error: The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.");
        }
        catch (System.IO.DirectoryNotFoundException de)
        {
            string.Concat("DeflateCompressDecompress", ": Error: The specified path is invalid, such as being on an unmapped drive.");
        }
        catch (System.IO.IOException ioe)
        {
            string.Concat("DeflateCompressDecompress", ": Error: An I/O error occurred while opening the file.");
        }
        catch (System.UnauthorizedAccessException ue)
        {
            string.Concat("DeflateCompressDecompress", ": Error: path specified a file that is read-only, the path is a directory, or caller does not have the required permissions.");
        }
        catch (System.IndexOutOfRangeException e)
        {
            string.Concat("DeflateCompressDecompress", ": Error: You must provide parameters for MyGZIP.");
        }
    }
}
