/*
 * Rates sixteen-band airborne and impact values with RefValuesCalculation. It checks the single
 * numbers, the spectrum terms and the flags against typed requirements, then draws the result
 * chart and checks pixels. Rate fills a fresh structConstruction and asserts that the calculation
 * succeeds, so each test looks only at the rated fields. The chart tests read pixels of a 335 by
 * 452 bitmap at positions computed from the chart's axis mapping.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SIP.Tests
{
	public unsafe class RatingTests
	{
		/// <summary>
		/// Reference curve of the airborne rating; its value at index 7 is 52, and a set equal to
		/// it rates Rw 52.
		/// </summary>
		private static readonly float[] Reference = { 33, 36, 39, 42, 45, 48, 51, 52, 53, 54, 55, 56, 56, 56, 56, 56 };

		private static structConstruction Rate(float[] airborne, float[] impact, short typedR = 0, short typedLn = 0)
		{
			structConstruction construction = new structConstruction();
			for (int i = 0; i < 16; i++)
			{
				construction.fR[i] = airborne == null ? 0 : airborne[i];
				construction.fLn[i] = impact == null ? 0 : impact[i];
			}
			// Typed requirements for the flags; a typed 0 still gives flag 1.
			construction.IIR = typedR;
			construction.IIm = typedLn;
			string message = null;
			// A false return means nothing was rated, as with all-zero input, so Rate asserts
			// true.
			Assert.True(Module1.RefValuesCalculation(&construction, ref message));
			return construction;
		}

		[Fact]
		public void AirborneRatingAfterIso717Part1()
		{
			structConstruction rated = Rate(ConstructionTests.Airborne, null);
			Assert.Equal(51, rated.Rw);
			Assert.Equal(-2, rated.RwP);
			Assert.Equal(-6, rated.RwPHi);
		}

		[Fact]
		public void ImpactRatingAfterIso717Part2()
		{
			structConstruction rated = Rate(null, ConstructionTests.Impact);
			Assert.Equal(59, rated.lnw);
			Assert.Equal(-2, rated.ll);
			Assert.Equal(19, rated.lnw_2);
		}

		[Fact]
		public void UnfavourableDeviationsMaySumToExactly32()
		{
			// Values 2 dB under the reference deviate 16 × 2 = 32 dB and still rate 52. At 2.1 dB
			// under, the total is 33.6 dB, too much, so the curve moves down to 51.
			Assert.Equal(52, Rate(Reference.Select(v => v - 2).ToArray(), null).Rw);
			Assert.Equal(51, Rate(Reference.Select(v => v - 2.1f).ToArray(), null).Rw);
			// Deviations count only where the reference lies above the values.
			float[] dip = Reference.Select(v => v + 10).ToArray();
			// Band 7 ends 22 dB under the reference; shifted up 10 the deviation there is exactly
			// 32, so Rw is 62.
			dip[7] -= 32;
			Assert.Equal(52 + 10, Rate(dip, null).Rw);
		}

		[Fact]
		public void SpectrumTermsAreRoundedToWholeDecibels()
		{
			// Flat 40.4 dB and 40.6 dB both rate Rw 41; X1 and X2 are 40.39 and 40.42, or 40.59
			// and 40.62, which round to 40 and 41.
			structConstruction low = Rate(Enumerable.Repeat(40.4f, 16).ToArray(), null);
			Assert.Equal(41, low.Rw);
			Assert.Equal(-1, low.RwP);
			Assert.Equal(-1, low.RwPHi);
			structConstruction high = Rate(Enumerable.Repeat(40.6f, 16).ToArray(), null);
			Assert.Equal(41, high.Rw);
			Assert.Equal(0, high.RwP);
			Assert.Equal(0, high.RwPHi);
		}

		[Fact]
		public void AnEmptySpectrumIsNotRated()
		{
			// Impact values alone leave every airborne result at zero, while all-zero input fails
			// with the message.
			structConstruction impactOnly = Rate(null, ConstructionTests.Impact);
			Assert.Equal(0, impactOnly.Rw);
			Assert.Equal(0, impactOnly.RwP);
			Assert.Equal(0, impactOnly.RwPHi);

			structConstruction empty = new structConstruction();
			string message = null;
			Assert.False(Module1.RefValuesCalculation(&empty, ref message));
			Assert.Equal("Nu au fost introduse valori in tabel!", message);
		}

		[Fact]
		public void TheFlagsTellWhetherTheTypedValuesAreMet()
		{
			// For airborne the flag is 1 when Rw reaches the typed value, so 51 passes and 52
			// fails. For impact Ln,w must not exceed it, so 59 passes and 58 fails.
			Assert.Equal(1, Rate(ConstructionTests.Airborne, null, 51).BoolHarmless);
			Assert.Equal(0, Rate(ConstructionTests.Airborne, null, 52).BoolHarmless);
			Assert.Equal(1, Rate(ConstructionTests.Airborne, null).BoolHarmless);
			Assert.Equal(1, Rate(null, ConstructionTests.Impact, 0, 59).BoolHarmlessLnw);
			Assert.Equal(0, Rate(null, ConstructionTests.Impact, 0, 58).BoolHarmlessLnw);
		}

		[Fact]
		public void TheChartDrawsTheValuesAndTheShiftedReference()
		{
			structConstruction rated = Rate(ConstructionTests.Airborne, null);
			DataGridView grid = new DataGridView();
			grid.Columns.Add("f", "f");
			grid.Columns.Add("R", "R");
			grid.Rows.Add(16);
			PictureBox pictureBox = new PictureBox { Size = new Size(335, 452) };
			Bitmap bitmap = null;
			// Fills column 1 of the grid and draws into a new bitmap that comes back by ref and
			// becomes the picture box image.
			Module1.FillChartAndGrid(grid, pictureBox, ref bitmap, false, &rated);

			Assert.Equal("49.0", grid.Rows[7].Cells[1].Value);
			Assert.Same(bitmap, pictureBox.Image);
			// At 1000 Hz the values (52 dB, series 0 green) lie under the reference shifted to
			// Rw 51 (54 dB, series 1 blue).
			int x = (int)Math.Round(60 + (Math.Log10(1000) - Math.Log10(60)) / (Math.Log10(5000) - Math.Log10(60)) * 260);
			Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), bitmap.GetPixel(x, (int)Math.Round(400 - 52 * 3.6)).ToArgb());
			Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), bitmap.GetPixel(x, (int)Math.Round(400 - 54 * 3.6)).ToArgb());
			// The top level label, 100, ends left of the Y axis at the top grid line: in 10 point
			// type it stands some 10 px high.
			int inkRows = Enumerable.Range(34, 18).Count(y => Enumerable.Range(20, 36).Any(i => bitmap.GetPixel(i, y).GetBrightness() < 0.5));
			Assert.InRange(inkRows, 7, 18);
		}

		/// <summary>
		/// The chart receives the graphics before DrawChart, and the graphics is disposed once
		/// drawing ends.
		/// </summary>
		private static Bitmap Draw(Chart chart)
		{
			Bitmap bitmap = new Bitmap(335, 452);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				chart.SetGraphics(graphics);
				chart.DrawChart();
			}
			return bitmap;
		}

		[Fact]
		public void ALinearGridEndsAtTheAxisEndAndCountsFromItsMinimum()
		{
			Chart chart = new Chart(new Rectangle(0, 0, 335, 452));
			myChartGrid grid = Ui.Get<myChartGrid>(chart, "m_grid");
			grid.type = 0;
			// 260 px do not divide into 30 lines.
			grid.Xnum = 30;
			Draw(chart);
			// The last of the 30 lines must land on 320, the axis end 60 + 260.
			Assert.Equal(320, Convert.ToInt32(grid.pX[29]));

			// From 60 to 460 in 4 lines, the first line (at 125 px) is 160.
			grid.Xnum = 4;
			grid.Xmax = 460;
			Bitmap drawn = Draw(chart);
			Bitmap label = new Bitmap(335, 452);
			using (Graphics graphics = Graphics.FromImage(label))
			using (Font font = new Font("Arial", 10f))
			{
				graphics.Clear(Color.White);
				// The expected label is drawn in Arial 10 at (115, 405) and must match the chart
				// pixel for pixel from (95, 402) to (164, 424).
				graphics.DrawString("160", font, Brushes.Black, 115, 405);
			}
			for (int y = 402; y < 425; y++)
			{
				for (int x = 95; x < 165; x++)
				{
					Assert.Equal(label.GetPixel(x, y).ToArgb(), drawn.GetPixel(x, y).ToArgb());
				}
			}
		}
	}
}
