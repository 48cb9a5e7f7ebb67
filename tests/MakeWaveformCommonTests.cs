/*
 * Calls the static helpers of MakeWaveformCommon, imported with using static so names like SUCCESS
 * need no prefix, and MakeWaveformWdaData.CheckWDAHeader with small hand-made inputs, then
 * compares the uint result codes. Each test builds its own data. Only the backup test touches the
 * disk, on a random name in the temp folder, and it deletes its files at the end.
 */
using System.Collections.Generic;
using System.IO;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR;
using Xunit;
using static Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.MakeWaveformTypeR.MakeWaveformCommon;

namespace MakeWaveform.Tests
{
    // The rules the jobs rest on: pattern numbers, read checks, backups and the file header.
    public class MakeWaveformCommonTests
    {
        /// <summary>
        /// Each row holds the typed text, the code expected back and the list expected afterwards,
        /// joined by commas. 2-4 is expanded to 2,3,4 with code 0. For 2-5, 2-11 and the reversed
        /// 4-2 a nonzero code is expected, and the list keeps just the two numbers as typed.
        /// </summary>
        [Theory]
        [InlineData("1,3", 0x0u, "1,3")]
        [InlineData("2-4", 0x0u, "2,3,4")]
        [InlineData("2-5", 0xFFFF14u, "2,5")]
        [InlineData("2-11", 0xFFFF16u, "2,11")]
        [InlineData("4-2", 0xFFFF16u, "4,2")]
        public void PatternNumbersAreParsed(string text, uint result, string numbers)
        {
            var list = new List<ushort>();
            Assert.Equal(result, CnvWfPtNoStrToValueData(text, ref list));
            Assert.Equal(numbers, string.Join(",", list));
        }

        [Fact]
        public void BrokenPatternNumbersThrow()
        {
            var list = new List<ushort>();
            // An empty item between two commas is expected to throw rather than return a code;
            // ThrowsAny accepts any exception type.
            Assert.ThrowsAny<System.Exception>(() => CnvWfPtNoStrToValueData("1,,2", ref list));
        }

        /// <summary>
        /// Eight of these settings with two samples pass below, so each later check changes one
        /// thing and expects a refusal.
        /// </summary>
        static List<WfChSetting> Channels(int count)
        {
            var channels = new List<WfChSetting>();
            for (int i = 0; i < count; i++)
                channels.Add(new WfChSetting { wfPtStartAddress = 10000, outputWFCount = 1, outputWFCovCycleConstant = 1 });
            return channels;
        }

        [Fact]
        public void ReadDataChecksRejectWrongData()
        {
            var data = new List<short> { 100, -100 };
            uint size = 2;
            var channels = Channels(8);
            Assert.Equal(SUCCESS, CheckReadDataForCSV(ref channels, ref data, ref size, 8));

            var seven = Channels(7);
            // Seven settings are refused when the last argument is 8.
            Assert.Equal(WF_DATA_ERROR_DATA_CSV, CheckReadDataForCSV(ref seven, ref data, ref size, 8));
            // On a 4-channel unit channels 5-8 must be all zero.
            Assert.Equal(WF_DATA_ERROR_DATA_CSV, CheckReadDataForCSV(ref channels, ref data, ref size, 4));
            var cycle = Channels(8);
            // Only two fields are set, so channel 4 has a cycle constant of 5001 and an output
            // count of 0.
            cycle[3] = new WfChSetting { wfPtStartAddress = 10000, outputWFCovCycleConstant = 5001 };
            Assert.Equal(WF_DATA_ERROR_DATA_CSV, CheckReadDataForCSV(ref cycle, ref data, ref size, 8));
            var outOfRange = new List<short> { -32001 };
            Assert.Equal(WF_DATA_ERROR_DATA_CSV, CheckReadDataForCSV(ref channels, ref outOfRange, ref size, 8));
            // One more than WF_PTSIZE_MAX in the size argument is refused, though the samples are
            // the same.
            uint tooMany = (uint)WF_PTSIZE_MAX + 1;
            Assert.Equal(WF_DATA_ERROR_DATA_CSV, CheckReadDataForCSV(ref channels, ref data, ref tooMany, 8));
        }

        [Fact]
        public void BackupIsMadeRemovedAndRestored()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".wda");
            File.WriteAllText(path, "old");
            // With .bak0 taken, the backup is expected to get the next number, .bak1, from the
            // format .bak{0}.
            File.WriteAllText(path + ".bak0", "someone else's");

            string backup = "";
            // With true the file is moved aside: the backup name comes back through the ref
            // argument and the file itself is gone.
            Assert.Equal(SUCCESS, ChangeBackupFileStatus(path, ref backup, true, ".bak{0}"));
            Assert.Equal(path + ".bak1", backup);
            Assert.False(File.Exists(path));

            // A failed write puts the old file back.
            File.WriteAllText(path, "broken");
            // false with the last argument true restores: the backup replaces the file written
            // since.
            Assert.Equal(SUCCESS, ChangeBackupFileStatus(path, ref backup, false, ".bak{0}", true));
            Assert.Equal("old", File.ReadAllText(path));

            // A good write drops the backup.
            Assert.Equal(SUCCESS, ChangeBackupFileStatus(path, ref backup, true, ".bak{0}"));
            File.WriteAllText(path, "new");
            Assert.Equal(SUCCESS, ChangeBackupFileStatus(path, ref backup, false, ".bak{0}"));
            Assert.False(File.Exists(backup));
            Assert.Equal("new", File.ReadAllText(path));

            File.SetAttributes(path, FileAttributes.ReadOnly);
            // The read-only file gives WF_DATA_ERROR_READONLY_DATA; the attribute is then set back
            // to Normal so File.Delete can remove it.
            Assert.Equal(WF_DATA_ERROR_READONLY_DATA, ChangeBackupFileStatus(path, ref backup, true, ".bak{0}"));
            File.SetAttributes(path, FileAttributes.Normal);
            File.Delete(path);
            File.Delete(path + ".bak0");
        }

        [Fact]
        public void WdaHeaderIsChecked()
        {
            var header = new WfFileHeader { fileVersion = 1, dataPt = 5, dataChCount = 8, dataPtCount = 10 };
            // The same header passes with 1 as the second argument and is refused as a file-open
            // error with 0.
            Assert.Equal(SUCCESS, MakeWaveformWdaData.CheckWDAHeader(header, 1));
            Assert.Equal(WF_DATA_ERROR_FILE_OPEN, MakeWaveformWdaData.CheckWDAHeader(header, 0));

            var newer = header;
            newer.fileVersion = 2;
            Assert.Equal(WF_DATA_ERROR_FILE_VER, MakeWaveformWdaData.CheckWDAHeader(newer, 1));

            // One pattern and no channels: the .wdn header.
            var single = new WfFileHeader { fileVersion = 1, dataPt = 4, dataChCount = 0, dataPtCount = 1 };
            Assert.Equal(SUCCESS, MakeWaveformWdaData.CheckWDAHeader(single, 0));
            // With 0 as the second argument, a header of one pattern passes and the same header
            // with two is refused.
            single.dataPtCount = 2;
            Assert.Equal(WF_DATA_ERROR_FILE_OPEN, MakeWaveformWdaData.CheckWDAHeader(single, 0));
        }
    }
}
