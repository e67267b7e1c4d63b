/*
 * Tests the calculation helpers: the line segments that model the sound reduction of massive and
 * light single walls, read back with YLookup at log10 frequencies. Also covered are the loss
 * factor formula, the table of required values, the brush sets for charts, and file packing with
 * Deflate. The curve tests pass a stack array of five LineStruct and a four-value bounds array,
 * and build each expected value from the corner value plus slopes per octave. File tests work in a
 * fresh temp folder and compare the unpacked copies with what was packed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using Xunit;

namespace SIP.Tests
{
	public unsafe class Module1Tests
	{
		/// <summary>
		/// log10 2 is one octave on the log frequency axis, so a slope of s dB per octave is s /
		/// Octave per log10 unit.
		/// </summary>
		private static readonly double Octave = Math.Log10(2.0);

		[Fact]
		public void MassiveWallCurveIsReadOffItsLines()
		{
			LineStruct* lines = stackalloc LineStruct[5];
			int count;
			// d·ro = 200, fc = 100 and eta = 0.01 give the corner value 24.02 dB, which raises the
			// plateau of 10 dB passed in.
			Module1.Masivne_jednostruke_homogene_pregrade_lines(0.1f, 2000f, 0.01f, 30f, 100f, 10f, lines, &count);
			float corner = (float)(20 * Math.Log10(200.0 * 100) - 42 - 20);
			float* bounds = stackalloc float[] { 1.5f, 2f, (float)Math.Log10(200), (float)Math.Log10(400) };

			Assert.Equal(5, count);
			Assert.Equal(corner, Module1.YLookup(1.8f, lines, count, bounds), 3);
			Assert.Equal(corner + 9, Module1.YLookup((float)Math.Log10(200), lines, count, bounds), 3);
			// Between 200 and 400 Hz the curve rises 7.5 dB per octave, so at 300 Hz it adds
			// 7.5·log10 1.5 / log10 2 ≈ 4.39 dB to corner + 9.
			Assert.Equal(corner + 9 + 7.5 * Math.Log10(1.5) / Octave, Module1.YLookup((float)Math.Log10(300), lines, count, bounds), 3);
			Assert.Equal(corner + 16.5 + 6, Module1.YLookup((float)Math.Log10(800), lines, count, bounds), 3);
			// Below the first bound the value follows a 6 dB per octave line. At log10 f = 1.2
			// that gives 20·log10(200·3.14159/414) − 5 + 6·1.2/log10 2 ≈ 22.54 dB.
			Assert.Equal(20 * Math.Log10(200 * 3.14159 / 414) - 5 + 6 / Octave * 1.2, Module1.YLookup(1.2f, lines, count, bounds), 3);
			// A plateau above the corner value stays.
			Module1.Masivne_jednostruke_homogene_pregrade_lines(0.1f, 2000f, 0.01f, 30f, 100f, 40f, lines, &count);
			Assert.Equal(40f, Module1.YLookup(1.8f, lines, count, bounds), 3);
		}

		[Fact]
		public void LightWallCurveSlopesWithTheLossFactor()
		{
			LineStruct* lines = stackalloc LineStruct[5];
			int count;
			Module1.Lake_jednostruke_homogene_pregrade_lines(0.01f, 1000f, 0.01f, 3f, 1000f, 0f, lines, &count);
			// d·ro is 10 here, so the corner value is 20·log10 10000 − 62 = 18 dB.
			float corner = (float)(20 * Math.Log10(10.0 * 1000) - 42 - 20);
			float* bounds = stackalloc float[] { (float)Math.Log10(500), (float)Math.Log10(500), 3f, (float)Math.Log10(4000) };

			Assert.Equal(5, count);
			Assert.Equal(corner + 6, Module1.YLookup((float)Math.Log10(500), lines, count, bounds), 3);
			// The curve falls 4.5 dB from 500 to 250 Hz, reaches the corner value at 1000 Hz, and
			// rises 6 dB per octave above 4000 Hz: +15 there and +21 at 8000.
			Assert.Equal(corner + 6 - 4.5, Module1.YLookup((float)Math.Log10(250), lines, count, bounds), 3);
			Assert.Equal(corner, Module1.YLookup(3f, lines, count, bounds), 3);
			Assert.Equal(corner + 15, Module1.YLookup((float)Math.Log10(4000), lines, count, bounds), 3);
			Assert.Equal(corner + 21, Module1.YLookup((float)Math.Log10(8000), lines, count, bounds), 3);

			Module1.Lake_jednostruke_homogene_pregrade_lines(0.01f, 1000f, 0.02f, 3f, 1000f, 0f, lines, &count);
			// With eta 0.02 the first slope is 5.25 dB per octave and with 0.03 it is 6, each step
			// 0.75 above the 4.5 of eta 0.01.
			Assert.Equal(5.25 / Octave, lines[0].fGradient, 3);
			Module1.Lake_jednostruke_homogene_pregrade_lines(0.01f, 1000f, 0.03f, 3f, 1000f, 0f, lines, &count);
			Assert.Equal(6 / Octave, lines[0].fGradient, 3);
		}

		[Fact]
		public void LossFactorChangeFollowsItsFormula()
		{
			Assert.Equal(0.0018207, Module1.promena_eta(1.2f, 10000f, 0.99f, 0.6f, 0.05f, 100f, 20f), 6);
			// Doubling the last argument from 20 to 40 halves the result.
			Assert.Equal(0.0018207 / 2, Module1.promena_eta(1.2f, 10000f, 0.99f, 0.6f, 0.05f, 100f, 40f), 6);
		}

		/// <summary>
		/// Pins both strings and both floats so JUSRwLookup gets pointers that stay put during the
		/// call; the outputs reach rw and lnw through ref.
		/// </summary>
		private static float Lookup(string category, string purpose, ref float rw, ref float lnw)
		{
			fixed (char* c = category, p = purpose)
			fixed (float* r = &rw, l = &lnw)
			{
				return Module1.JUSRwLookup(c, p, r, l);
			}
		}

		[Fact]
		public void RequiredValuesOfAPairComeFromItsLastRow()
		{
			float rw = 0, lnw = 0;
			// A pair found in the table returns 0 and writes both values; for the garaje pair no
			// Lnw is given, so lnw becomes 0.
			Assert.Equal(0f, Lookup("Clădiri de locuit", "încăpere de locuit dintr-un apartament - încăperi din apartamentele adiacente", ref rw, ref lnw));
			Assert.Equal(51f, rw);
			Assert.Equal(62f, lnw);

			Assert.Equal(0f, Lookup("Clădiri de locuit", "încăpere de locuit dintr-un apartament - garaje", ref rw, ref lnw));
			Assert.Equal(61f, rw);
			Assert.Equal(0f, lnw);
		}

		[Fact]
		public void APairNotInTheTableLeavesTheOutputs()
		{
			float rw = 7, lnw = 8;
			// -1 marks a pair that is not in the table, whether the category or the purpose is
			// wrong, and rw and lnw keep 7 and 8.
			Assert.Equal(-1f, Lookup("Clădiri de locuit", "garaje", ref rw, ref lnw));
			Assert.Equal(-1f, Lookup("Şcoli", "încăpere de locuit dintr-un apartament - garaje", ref rw, ref lnw));
			Assert.Equal(7f, rw);
			Assert.Equal(8f, lnw);
		}

		[Fact]
		public void BrushSetsFillTheirSlots()
		{
			SolidBrush[] solid = new SolidBrush[15];
			// The brush sets return false here and fill the array to its length: fifteen slots run
			// from DodgerBlue to Red, and three end on Blue.
			Assert.False(Module1.SetSolidBrush(ref solid));
			Assert.Equal(Color.DodgerBlue, solid[0].Color);
			Assert.Equal(Color.Red, solid[14].Color);

			SolidBrush[] shortSolid = new SolidBrush[3];
			Assert.False(Module1.SetSolidBrush(ref shortSolid));
			Assert.Equal(Color.Blue, shortSolid[2].Color);

			HatchBrush[] hatch = new HatchBrush[15];
			Assert.False(Module1.SetHatchBrush(ref hatch));
			Assert.Equal(HatchStyle.HorizontalBrick, hatch[0].HatchStyle);
			Assert.Equal(HatchStyle.DarkDownwardDiagonal, hatch[14].HatchStyle);

			// Each row i holds 11 brushes, starting with HatchStyle i and ending with Percent10.
			HatchBrush[][] styles = Module1.SetHatchBrushStyle();
			Assert.InRange(styles.Length, 1, 64);
			for (int i = 0; i < styles.Length; i++)
			{
				Assert.Equal(11, styles[i].Length);
				Assert.Equal((HatchStyle)i, styles[i][0].HatchStyle);
				Assert.Equal(HatchStyle.Percent10, styles[i][10].HatchStyle);
			}
		}

		private static string Folder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static byte[] Large()
		{
			// 20000 bytes, mostly 'a' with every seventh byte set to its index / 7 cut to a byte,
			// so the data compress well but not trivially.
			return Enumerable.Range(0, 20000).Select(i => (byte)(i % 7 == 0 ? i / 7 : 'a')).ToArray();
		}

		[Fact]
		public void PackedFilesUnpackAtTheirPositions()
		{
			string folder = Folder();
			// The names differ only before the extension, and each file comes back as its name cut
			// at the last dot plus '~', as in Project.t1.txt to Project.t1~.
			string text = Path.Combine(folder, "Project.t1.txt"), binary = Path.Combine(folder, "Project.b2.bin");
			string zeros = Path.Combine(folder, "Project.z3.bin");
			File.WriteAllText(text, "Rw = 51 ( -2, -6 ) dB");
			File.WriteAllBytes(binary, Large());
			// Deflate packs these far better than 200 to 1.
			File.WriteAllBytes(zeros, new byte[100000]);
			string packed = Path.Combine(folder, "all.sip");

			// The null entry in the list is passed to both calls, and both calls succeed with it.
			Assert.Equal(packed, Module1.CompressFiles(new[] { text, null, binary, zeros }, packed));
			// The source text is deleted first, so the restored text can only come from the packed
			// file.
			File.Delete(text);
			Assert.True(Module1.DecompressFiles(packed, new[] { text, null, binary, zeros }));

			Assert.Equal("Rw = 51 ( -2, -6 ) dB", File.ReadAllText(Path.Combine(folder, "Project.t1~")));
			Assert.Equal(Large(), File.ReadAllBytes(Path.Combine(folder, "Project.b2~")));
			Assert.Equal(new byte[100000], File.ReadAllBytes(Path.Combine(folder, "Project.z3~")));
		}

		[Fact]
		public void PackingAndUnpackingTellOfAFailure()
		{
			string folder = Folder();
			string text = Path.Combine(folder, "Project.t1.txt"), packed = Path.Combine(folder, "all.sip");
			File.WriteAllText(text, "Rw = 51 ( -2, -6 ) dB");

			// Packing returns null when a listed file does not exist, and unpacking a plain text
			// file returns false.
			Assert.Null(Module1.CompressFiles(new[] { text, Path.Combine(folder, "Project.m2.txt") }, packed));
			File.WriteAllText(packed, "no packed file");
			Assert.False(Module1.DecompressFiles(packed, new[] { text }));
		}

		[Fact]
		public void DeflateRoundTripBringsBackAWellCompressedFile()
		{
			string file = Path.Combine(Folder(), "data.bin");
			File.WriteAllBytes(file, Large());
			// Writes the packed form to file + "_" and the unpacked one to file + "_2"; the packed
			// file must be more than 1000 bytes smaller.
			Module1.DeflateCompressDecompress(file);
			Assert.True(new FileInfo(file + "_").Length < 20000 - 1000);
			Assert.Equal(Large(), File.ReadAllBytes(file + "_2"));
		}
	}
}
