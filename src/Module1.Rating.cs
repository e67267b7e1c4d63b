using System;
using System.Drawing;
using System.Windows.Forms;

internal static partial class Module1
{
    /// <summary>
    /// Fills the rating tables once: the 16 third-octave bands from 100 to 3150 Hz, the ISO 717-1
    /// reference and spectra 1 (C) and 2 (Ctr), the ISO 717-2 reference and the reference floor.
    /// </summary>
    unsafe static Module1()
    {
        fixed (float* p = afXValues.v) FillTable(p, 100, 125, 160, 200, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150);
        fixed (float* p = afRef.v) FillTable(p, 33, 36, 39, 42, 45, 48, 51, 52, 53, 54, 55, 56, 56, 56, 56, 56);
        fixed (float* p = afCref.v) FillTable(p, -29, -26, -23, -21, -19, -17, -15, -13, -12, -11, -10, -9, -9, -9, -9, -9);
        fixed (float* p = afCtrref.v) FillTable(p, -20, -20, -18, -16, -15, -14, -13, -12, -11, -9, -8, -9, -10, -11, -13, -15);
        fixed (float* p = afLnRef.v) FillTable(p, 62, 62, 62, 62, 62, 62, 61, 60, 59, 58, 57, 54, 51, 48, 45, 42);
        fixed (float* p = afLnro.v) FillTable(p, 67, 67.5f, 68, 68.5f, 69, 69.5f, 70, 70.5f, 71, 71.5f, 72, 72, 72, 72, 72, 72);
    }

    unsafe static void FillTable(float* table, params float[] values)
    {
        for (int i = 0; i < 16; i++)
        {
            table[i] = values[i];
        }
    }

    /// <summary>
    /// Writes the string and its ending 0 char into the buffer, which must have room for both.
    /// </summary>
    unsafe static internal void ConvertFromString(string s, char* buffer)
    {
        int i;
        for (i = 0; i < s.Length; i++)
        {
            buffer[i] = s[i];
        }
        buffer[i] = '\0';
    }

    /// <summary>
    /// Shifts the reference curve in 1 dB steps as far toward the measured curve as the sum of
    /// unfavourable deviations stays at most 32.0 dB, and returns the shifted value at 500 Hz.
    /// For airborne values a deviation is the reference above the value; for impact values
    /// (impact true) it is the value above the reference.
    /// </summary>
    unsafe static internal short RateCurve(float* values, float* reference, bool impact)
    {
        int sign = impact ? -1 : 1;
        // Start from a shift at which no band deviates, then move on while the next step keeps
        // the sum within the bound.
        double lowest = double.MaxValue;
        for (int i = 0; i < 16; i++)
        {
            lowest = Math.Min(lowest, sign * ((double)values[i] - reference[i]));
        }
        int shift = (int)Math.Floor(lowest);
        while (Math.Round(DeviationSum(values, reference, sign, shift + 1), 1) <= 32.0)
        {
            shift++;
        }
        return (short)(reference[7] + sign * shift);
    }

    unsafe static double DeviationSum(float* values, float* reference, int sign, int shift)
    {
        double sum = 0;
        for (int i = 0; i < 16; i++)
        {
            sum += Math.Max(0.0, shift - sign * ((double)values[i] - reference[i]));
        }
        return sum;
    }

    /// <summary>
    /// X = -10 lg Σ 10^((L_i - R_i)/10) for spectrum L, rounded to a whole dB.
    /// </summary>
    unsafe static int SpectrumTerm(float* values, float* spectrum)
    {
        double sum = 0;
        for (int i = 0; i < 16; i++)
        {
            sum += Math.Pow(10.0, (spectrum[i] - (double)values[i]) / 10.0);
        }
        return round((float)(-10.0 * Math.Log10(sum)));
    }

    unsafe static bool IsEmpty(float* values)
    {
        for (int i = 0; i < 16; i++)
        {
            if (values[i] != 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Rates the record: Rw, C and Ctr from the airborne values (ISO 717-1); Ln,w, CI and ΔLw
    /// from the impact values (ISO 717-2). A spectrum that is all zeros is not rated and its
    /// results are 0. The flags tell whether each rating meets the value typed in the result box
    /// (none typed counts as met). Returns false, with message set, when neither is filled.
    /// </summary>
    unsafe static internal bool RefValuesCalculation(structConstruction* p, ref string message)
    {
        bool airborne = !IsEmpty(p->fR), impact = !IsEmpty(p->fLn);
        p->Rw = p->RwP = p->RwPHi = p->lnw = p->ll = p->lnw_2 = 0;
        if (!airborne && !impact)
        {
            message = "Nu au fost introduse valori in tabel!";
            return false;
        }
        if (airborne)
        {
            fixed (float* reference = afRef.v, c = afCref.v, ctr = afCtrref.v)
            {
                p->Rw = RateCurve(p->fR, reference, false);
                p->RwP = (short)(SpectrumTerm(p->fR, c) - p->Rw);
                p->RwPHi = (short)(SpectrumTerm(p->fR, ctr) - p->Rw);
            }
        }
        if (impact)
        {
            fixed (float* reference = afLnRef.v, floor = afLnro.v)
            {
                p->lnw = RateCurve(p->fLn, reference, true);
                UzSpektralnaKorekcija(p->fLn, p->lnw, &p->ll);
                p->lnw_2 = (short)(RateCurve(floor, reference, true) - p->lnw);
            }
        }
        p->BoolHarmless = (byte)(p->IIR == 0 || p->Rw >= p->IIR ? 1 : 0);
        p->BoolHarmlessLnw = (byte)(p->IIm == 0 || p->lnw <= p->IIm ? 1 : 0);
        return true;
    }

    /// <summary>
    /// With a record, puts its 16 values (impact when lnw, else airborne) into the value column
    /// and draws them with the reference curve shifted to the rating, when there is one. With
    /// null, draws the empty chart.
    /// </summary>
    unsafe static internal void FillChartAndGrid(DataGridView grid, PictureBox pictureBox, ref Bitmap bitmap, bool lnw, structConstruction* p)
    {
        if (bitmap == null)
        {
            bitmap = new Bitmap(pictureBox.Width, pictureBox.Height);
        }
        Chart chart = new Chart(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
        chart.SetXtext("f [Hz]");
        chart.SetYtext(lnw ? "Ln [dB]" : "R [dB]");
        if (p != null)
        {
            float* values = lnw ? p->fLn : p->fR;
            float* shifted = stackalloc float[16];
            int rating = lnw ? p->lnw : p->Rw;
            for (int i = 0; i < 16; i++)
            {
                grid.Rows[i].Cells[1].Value = values[i].ToString("0.0");
                shifted[i] = lnw ? afLnRef.v[i] + rating - 60 : afRef.v[i] + rating - 52;
            }
            fixed (float* x = afXValues.v)
            {
                chart.SetDataSerie(0, values, x, 16);
                if (rating != 0)
                {
                    chart.SetDataSerie(1, shifted, x, 16);
                }
            }
        }
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            chart.SetGraphics(graphics);
            chart.DrawChart();
        }
        pictureBox.Image = bitmap;
        pictureBox.Invalidate();
    }
}
