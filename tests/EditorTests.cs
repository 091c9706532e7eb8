/*
 * Exercises the profile aligner editor's non-UI classes: alignment-based reference frames, and
 * transformations fitted from point pairs with save, load, averaging and undo. It also covers the
 * reference and transformation file readers, command-line parsing, model setup, and the LAS point
 * reader.
 */
using System;
using System.IO;
using System.Linq;
using Wellemex.App.Editor.PointCloudProfileAligner;
using Wellemex.App.Editor.PointCloudProfileAligner.Db;
using Wellemex.App.Editor.PointCloudProfileAligner.IO;
using Wellemex.App.Editor.PointCloudProfileAligner.Models;
using Wellemex.Wrappers.Alignments;
using Xunit;

// The PointCloudProfileAligner editor (020): its classes that touch no WPF type.
public class EditorTests
{
	static string Temp(string name, params string[] lines)
	{
		// A GUID in the name keeps runs apart. With no lines given, the path names a file that
		// does not exist.
		string path = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N") + "-" + name);
		if (lines.Length > 0) File.WriteAllLines(path, lines);
		return path;
	}

	// The 45-degree alignment (0, 0) → (100, 100), then north to (100, 300).
	static PointCloudReference Diagonal(double rz = 0)
	{
		// The first leg is about 141.4 long and the second 200, so pks 400 and -10 in the cases
		// lie past the ends.
		return new PointCloudReference(new Alignment(new double[] { 0, 0, 100, 100, 100, 300 }), 0, 0, rz);
	}

	// Local (pk, offset or height) → real → local, on either segment and past either end.
	[Theory]
	[InlineData(CUT_PLANE.FRONT, 30, 4)]
	[InlineData(CUT_PLANE.FRONT, -10, 3)]
	[InlineData(CUT_PLANE.FRONT, 400, -2)]
	[InlineData(CUT_PLANE.TOP, 30, 5)]
	[InlineData(CUT_PLANE.TOP, 250, 5)]
	public void LocalCoordinatesRoundTripThroughRealOnes(CUT_PLANE plane, double pk, double v)
	{
		// The reference height is 100.
		PointCloudReference reference = Diagonal(100);
		Assert.True(reference.GetRealCoordinates(pk, v, plane, out double x, out double y, out double z));
		Assert.True(reference.GetLocalCoordinates(x, y, z, plane, out double pk2, out double v2));
		Assert.Equal(pk, pk2, 9);
		Assert.Equal(v, v2, 9);
		// In TOP the second value is a height above the reference, so z = 100 + v.
		if (plane == CUT_PLANE.TOP) Assert.Equal(100 + v, z, 9);
		// An undefined cut plane gives no conversion.
		Assert.False(reference.GetRealCoordinates(pk, v, CUT_PLANE.UNDEFINED, out x, out y, out z));
	}

	// o→e onto t→te: a quarter turn about o, then the move o→t.
	static Transformation3D QuarterTurn()
	{
		// The direction (0,0,0)→(1,0,0) is +X and (10,5,0)→(10,6,0) is +Y, so the rotation is π/2
		// and the offset is (10, 5).
		return new Transformation3D(CUT_PLANE.FRONT, 0, 0, 0, 1, 0, 0, 10, 5, 0, 10, 6, 0);
	}

	[Fact]
	public void PointPairsGiveTheTransformationThatMapsThem()
	{
		Transformation3D t = QuarterTurn();
		Assert.Equal(Math.PI / 2, t.RotationZ, 12);
		double x = 1, y = 0, z = 2;
		t.Apply(ref x, ref y, ref z);
		// (1, 0) turns to (0, 1), then moves by (10, 5) to (10, 6); z is kept.
		Assert.Equal(10, x, 9); Assert.Equal(6, y, 9); Assert.Equal(2, z, 9);
		t.ApplyInverse(ref x, ref y, ref z);
		Assert.Equal(1, x, 9); Assert.Equal(0, y, 9);

		// In TOP the picks give no plan direction: translation only.
		Assert.Equal(0, new Transformation3D(CUT_PLANE.TOP, 0, 0, 0, 1, 0, 0, 10, 5, 0, 10, 6, 0).RotationZ);
	}

	[Fact]
	public void SavedTransformationLoadsBackAndReadsAsATransformationFile()
	{
		string path = Temp("t.ntr");
		Assert.True(QuarterTurn().Save(path));

		var loaded = new Transformation3D(CUT_PLANE.FRONT);
		Assert.True(loaded.Load(path));
		// Loading restores the offset and the angle, and the loaded copy transforms points as the
		// saved one did.
		Assert.Equal(10, loaded.OffsetX, 12);
		Assert.Equal(5, loaded.OffsetY, 12);
		Assert.Equal(Math.PI / 2, loaded.RotationZ, 12);
		double x = 1, y = 0, z = 0;
		loaded.Apply(ref x, ref y, ref z);
		Assert.Equal(6, y, 9);

		var file = new TransformationFile(path);
		Assert.True(file.IsValid);
		// The generic reader sees the same file's offset as DX and its angle as Angle.
		Assert.Equal(10, file.DX, 12);
		Assert.Equal(Math.PI / 2, file.Angle, 12);
		// A file that does not exist fails to load.
		Assert.False(new Transformation3D(CUT_PLANE.FRONT).Load(Temp("missing.ntr")));
		File.Delete(path);
	}

	[Fact]
	public void ModelAveragesItsTransformations()
	{
		var model = new TransformationModel { CutPlane = CUT_PLANE.FRONT };
		// An empty model has no average.
		Assert.Null(model.GetAvgTransformation());
		// This pair maps +X onto +X, so it has rotation 0 and offset (10, 5). Averaged with the
		// quarter turn, the angle becomes π/4.
		model.AddNode(new Transformation3D(CUT_PLANE.FRONT, 0, 0, 0, 1, 0, 0, 10, 5, 0, 11, 5, 0), model.Count);
		model.AddNode(QuarterTurn(), model.Count);

		Transformation3D avg = model.GetAvgTransformation();
		Assert.Equal(10, avg.OffsetX, 12);
		Assert.Equal(5, avg.OffsetY, 12);
		Assert.Equal(Math.PI / 4, avg.RotationZ, 12);
		double x = 0, y = 0, z = 0;
		avg.Apply(ref x, ref y, ref z);
		// Both offsets are (10, 5), so the origin lands at x = 10.
		Assert.Equal(10, x, 9);
	}

	// Discard, undo, redo: the nodes undo brings back are clones, and still transform.
	[Fact]
	public void DiscardedTransformationComesBackWorkingOnUndo()
	{
		var model = new TransformationModel { CutPlane = CUT_PLANE.FRONT };
		model.AddNode(QuarterTurn(), model.Count);
		// Removing the only node empties the model.
		model.RemoveNode(0, true, false);
		Assert.Equal(0, model.Count);

		model.GoBack();
		Assert.Equal(1, model.Count);
		double x = 1, y = 0, z = 0;
		((Transformation3D)model.GetNode(0)).Apply(ref x, ref y, ref z);
		// The restored node still turns (1, 0, 0) onto y = 6.
		Assert.Equal(6, y, 9);
		Assert.True(model.GetNode(0).Clone() is Transformation3D clone && clone.Save(Temp("c.ntr")));

		model.GoForward();
		// Redoing the removal empties the model again, and nothing is left to redo.
		Assert.Equal(0, model.Count);
		Assert.False(model.CanGoForward);
	}

	[Fact]
	public void ReferenceFileGivesBothOrigins()
	{
		// Keys match regardless of case, spaces around '=' are allowed, exponents parse, and '#'
		// lines are skipped.
		var file = new AlignReferenceFile(Temp("ref.txt", "# origins", "sourceX=1.5", "SourceY = 2", "sourceZ=3", "targetX=4", "targetY=5", "targetZ=6e1"));
		Assert.True(file.IsValid);
		Assert.Equal(new[] { 1.5, 2, 3, 4, 5, 60 }, new[] { file.SrcX, file.SrcY, file.SrcZ, file.TrgX, file.TrgY, file.TrgZ });
		// A file with one known key plus an unknown one is invalid, and so is a path that was
		// never written.
		Assert.False(new AlignReferenceFile(Temp("bad.txt", "sourceX=1", "height=2")).IsValid);
		Assert.False(new AlignReferenceFile(Temp("none.txt")).IsValid);
	}

	[Fact]
	public void CommandLineGivesTheOptions()
	{
		// Short and long option forms are both accepted, the view name in any case, and -lr takes
		// no value.
		StartOptions o = StartOptions.Parse(new[] { "-v", "top", "-src", "s.las", "--target", "t.las", "-src_halign", "a.txt",
			"-trg_halign", "b.txt", "-ref", "r.txt", "-tr", "o.ntr", "-lr" });
		Assert.Equal(CUT_PLANE.TOP, o.ViewPlane);
		Assert.Equal(new[] { "s.las", "t.las", "a.txt", "b.txt", "r.txt", "o.ntr" },
			new[] { o.SourceFilePath, o.TargetFilePath, o.SrcHorAlignFilePath, o.TrgHorAlignFilePath, o.ReferenceFilePath, o.TransformFilePath });
		Assert.True(o.LockRotation);
		// Without -lr, rotation stays unlocked.
		Assert.False(StartOptions.Parse(new[] { "--view", "FRONT" }).LockRotation);
		// Unknown view names and numeric values are refused, as are an unknown option and an
		// option missing its value.
		Assert.Throws<ArgumentException>(() => StartOptions.Parse(new[] { "-v", "side" }));
		Assert.Throws<ArgumentException>(() => StartOptions.Parse(new[] { "-v", "1" }));
		Assert.Throws<ArgumentException>(() => StartOptions.Parse(new[] { "-v", "7" }));
		Assert.Throws<ArgumentException>(() => StartOptions.Parse(new[] { "-x" }));
		Assert.Throws<ArgumentException>(() => StartOptions.Parse(new[] { "-tr" }));
	}

	// The start's model: references from the alignment and reference files, the existing .ntr loaded.
	[Fact]
	public void StartSetsUpTheModelFromItsFiles()
	{
		string ntr = Temp("o.ntr");
		QuarterTurn().Save(ntr);
		StartOptions o = StartOptions.Parse(new[] { "-v", "top",
			"-src_halign", Temp("a.txt", "0 0", "100 100"), "-trg_halign", Temp("b.txt", "0 0 1000", "100 0"),
			"-ref", Temp("r.txt", "sourceX=0", "sourceY=0", "sourceZ=50", "targetX=0", "targetY=0", "targetZ=60"), "-tr", ntr });
		var model = new TransformationModel();
		// Configure returns null on success and an error message otherwise.
		Assert.Null(o.Configure(model));
		Assert.Equal(CUT_PLANE.TOP, model.CutPlane);
		// The source reference takes the sourceZ from the reference file.
		Assert.Equal(50, model.SrcReference.RealZ);
		// The target alignment's first point carries pk 1000.
		Assert.Equal(1000, model.TrgReference.Alignment.FirstPk());
		Assert.Equal(ntr, model.FilePath);
		// The existing .ntr is loaded as the model's one node.
		Assert.Equal(1, model.Count);

		o = StartOptions.Parse(new[] { "-v", "front", "-src_halign", Temp("none.txt"), "-trg_halign", Temp("none.txt"), "-tr", ntr });
		// Both alignment paths name files never written, and the error names the source alignment.
		Assert.StartsWith("Unreadable source alignment", o.Configure(new TransformationModel()));
	}

	[Fact]
	public void LasFileGivesScaledPointsAndColours()
	{
		string path = Temp("p.las");
		using (var w = new BinaryWriter(File.Create(path)))
		{
			var header = new byte[227];
			"LASF".Select((c, i) => header[i] = (byte)c).ToArray();
			// At the standard LAS header offsets: version 1.2, then header size and offset to
			// point data (227 each), point format 2, record length 26 and point count 2.
			header[24] = 1; header[25] = 2;
			BitConverter.GetBytes((ushort)227).CopyTo(header, 94);
			BitConverter.GetBytes(227u).CopyTo(header, 96);
			header[104] = 2;
			BitConverter.GetBytes((ushort)26).CopyTo(header, 105);
			BitConverter.GetBytes(2u).CopyTo(header, 107);
			// Scales 0.01, 0.01, 0.001 and offsets 1000, 2000, 0 for x, y and z, stored from
			// offset 131.
			double[] scaleOffset = { 0.01, 0.01, 0.001, 1000, 2000, 0 };
			for (int i = 0; i < 6; i++) BitConverter.GetBytes(scaleOffset[i]).CopyTo(header, 131 + 8 * i);
			w.Write(header);
			foreach (var p in new[] { new[] { 150, -250, 1234, 65535, 32768, 0 }, new[] { 0, 0, 0, 256, 512, 1024 } })
			{
				w.Write(p[0]); w.Write(p[1]); w.Write(p[2]);
				// Intensity, flags, class, scan angle, user data and source id are left zero; the
				// colour follows as three ushorts.
				w.Write(new byte[8]);
				w.Write((ushort)p[3]); w.Write((ushort)p[4]); w.Write((ushort)p[5]);
			}
		}
		LasPointFile las = LasPointFile.Read(path);
		Assert.Equal(2, las.Count);
		// 150 × 0.01 + 1000 = 1001.5, -250 × 0.01 + 2000 = 1997.5, and 1234 × 0.001 = 1.234.
		Assert.Equal(new[] { 1001.5, 1997.5, 1.234 }, las.Points.Take(3).Select(v => Math.Round(v, 9)));
		// Each 16-bit channel keeps its high byte: 65535, 32768, 0 give FF, 80, 00, and 256, 512,
		// 1024 give 01, 02, 04.
		Assert.Equal(new[] { 0xFF8000, 0x010204 }, las.Colors);
		Assert.Throws<InvalidDataException>(() => LasPointFile.Read(Temp("x.las", "not a las file at all")));
	}
}
