/*
 * Tests the pattern dialog's helpers without showing the dialog. MakeWaveInf turns stroke points
 * into a sampled pattern, and GetStrokeList reads those strokes back. WriteWdnFile and ReadWdnFile
 * round-trip a pattern through a temporary file, and reading compares the file with the dialog's
 * UnitInfo. GetCompressedGraphPointData fits a long pattern into a drawing rectangle.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR;
using Xunit;
using static Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR.MakeWaveformCommon;

namespace MakeWaveform.Tests
{
    // The pattern dialog's jobs, without showing it.
    public class MakeWaveformPtDlgTests
    {
        static WaveStroke Stroke(int x, int y)
        {
            return new WaveStroke { xPos = x, yPos = y };
        }

        /// <summary>
        /// Takes the unit with the given channel number from the profile's unit list; First throws
        /// if no unit has that number.
        /// </summary>
        static ProfileUnitInfo Unit(int chNum)
        {
            var units = new List<ProfileUnitInfo>();
            new MakeWaveformProfile().GetUnitInfoList(ref units);
            return units.First(u => u.chNum == chNum);
        }

        [Fact]
        public void StrokePointsGiveStraightLinesAsThePatternsOfAFileHave()
        {
            WaveInfEx waveInf = MakeWaveformPtDlg.MakeWaveInf(3, "tri", "up", new List<WaveStroke> { Stroke(2, 1000), Stroke(4, 3000), Stroke(6, -1000) });
            Assert.Equal(6, waveInf.wavePtnInfo.wfDataSize);
            // Index 0 is 0, and x=1 holds the first stroke's 1000. Between (2,1000) and (4,3000),
            // x=3 lies halfway and gives 2000. Between (4,3000) and (6,-1000), x=5 gives 1000.
            Assert.Equal(new[] { 0, 1000, 1000, 2000, 3000, 1000, -1000 }, waveInf.graphPoint.wavePointAry.Select(p => p.yPos));
            Assert.Equal(Enumerable.Range(0, 7), waveInf.graphPoint.wavePointAry.Select(p => p.xPos));
            Assert.Equal(WF_DIGITAL_MIN, waveInf.wavePtnInfo.wfGraphPointRange.ptOrigin.yPos);
            // The graph range reaches x=6, which matches wfDataSize.
            Assert.Equal(6, waveInf.wavePtnInfo.wfGraphPointRange.ptMaxXY.xPos);
            Assert.Equal(3, waveInf.strokePositionAry.Count);

            // The stroke points shown again take y from the samples.
            Assert.Equal(new[] { "2:1000", "4:3000", "6:-1000" }, MakeWaveformPtDlg.GetStrokeList(waveInf).Select(s => s.xPos + ":" + s.yPos));
        }

        [Fact]
        public void WdnWriteAndReadBackGiveThePatternAndAnotherUnitIsRefused()
        {
            // A random name keeps each run from reading a file left behind by another run.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".wdn");
            WaveInfEx written = MakeWaveformPtDlg.MakeWaveInf(2, "saw", "one ramp", new List<WaveStroke> { Stroke(1, -32000), Stroke(50, 32000) });
            using (var dlg = new MakeWaveformPtDlg { UnitInfo = Unit(8), WaveInf = written })
            {
                Assert.Equal(SUCCESS, dlg.WriteWdnFile(path));
                // A different pattern is set first, so the later asserts can only pass if the read
                // replaces it.
                dlg.WaveInf = MakeWaveformPtDlg.MakeWaveInf(2, "", "", new List<WaveStroke> { Stroke(3, 0) });
                Assert.Equal(SUCCESS, dlg.ReadWdnFile(path));
                Assert.Equal("saw", dlg.WaveInf.wavePtnInfo.wfPtName);
                Assert.Equal("one ramp", dlg.WaveInf.wavePtnInfo.wfPtComment);
                Assert.Equal(written.graphPoint.wavePointAry, dlg.WaveInf.graphPoint.wavePointAry);

                // A write that fails after the backup was made puts the written file back.
                byte[] saved = File.ReadAllBytes(path);
                WaveInfEx nameless = written;
                // A null pattern name makes the write fail, which exercises the restore path.
                nameless.wavePtnInfo.wfPtName = null;
                dlg.WaveInf = nameless;
                Assert.NotEqual(SUCCESS, dlg.WriteWdnFile(path));
                Assert.Equal(saved, File.ReadAllBytes(path));
            }
            using (var dlg = new MakeWaveformPtDlg { UnitInfo = Unit(4) })
            {
                // The file was written for unit 8 but this dialog holds unit 4, so the read is
                // refused and the pattern stays empty.
                Assert.Equal(WF_DATA_ERROE_UNIT_TYPE_NO_MATCH, dlg.ReadWdnFile(path));
                Assert.Equal(0, dlg.WaveInf.wavePtnInfo.wfDataSize);
            }
            File.Delete(path);
        }

        [Fact]
        public void CompressedGraphOfALongPatternKeepsItsHighestAndLowestValue()
        {
            // A 60000-sample pattern with a one-sample rise to 32000 at x=20001 and a drop to
            // -32000 at x=20002.
            var strokes = new List<WaveStroke> { Stroke(1, 0), Stroke(20000, 0), Stroke(20001, 32000), Stroke(20002, -32000), Stroke(60000, 0) };
            WaveInfEx waveInf = MakeWaveformPtDlg.MakeWaveInf(1, "", "", strokes);
            var rect = new Rectangle(3, 5, 168, 98);
            List<Point> drawPt;
            new MakeWaveformPtDlg().GetCompressedGraphPointData(waveInf, rect, out drawPt);

            // There are at most two points per pixel column plus one, so 168 columns allow 337
            // points.
            Assert.True(drawPt.Count <= 2 * rect.Width + 1);
            Assert.All(drawPt, p => Assert.True(rect.Contains(p)));
            // The one-sample spike up and down survives the compression.
            Assert.Equal(rect.Top, drawPt.Min(p => p.Y));
            // Rectangle.Contains excludes the bottom edge, so the lowest value lands on Bottom-1,
            // which is 102.
            Assert.Equal(rect.Bottom - 1, drawPt.Max(p => p.Y));
            // The final sample of 0 maps to the vertical middle, 5+98/2=54, with one pixel allowed
            // for rounding.
            Assert.InRange(drawPt[drawPt.Count - 1].Y, rect.Top + rect.Height / 2 - 1, rect.Top + rect.Height / 2 + 1);
        }
    }
}
