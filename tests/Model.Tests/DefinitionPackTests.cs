using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Privatra.Crypt;
using TALTEREL;
using TALTEREL.DataAccesser;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using Xunit;

namespace Model.Tests
{
    /// <summary>
    /// 006 reads a model-definition pack: the command definitions (encrypted, beside the program)
    /// and the per-model CSV files of a definition set.
    /// </summary>
    public class DefinitionPackTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ModelTests-" + Guid.NewGuid().ToString("N"));

        /// <summary>Where CommandDefinitionManager reads the command definitions.</summary>
        private static readonly string COMMAND_FILE = Path.Combine(ApplicationInfo.InstallFolderPath, Path.Combine(".\\Definitions", "CommandDefinition.csv"));

        private const string HEADER = "Available,CommandID,InternalDataID,CommandClass,Option,UseSetProperty,SetProperty,SetValue,UseResProperty,ResponseProperty,ResponseIndex,Note";

        public DefinitionPackTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
            // The command definitions go beside the test host, where the program reads them.
            if (File.Exists(COMMAND_FILE))
            {
                File.Delete(COMMAND_FILE);
            }
            string commandFolder = Path.GetDirectoryName(COMMAND_FILE);
            if (Directory.Exists(commandFolder) && !Directory.EnumerateFileSystemEntries(commandFolder).Any())
            {
                Directory.Delete(commandFolder);
            }
        }

        private static CsvData csv(params string[] lines)
        {
            var data = new CsvData();
            foreach (string line in lines)
            {
                data.Rows.Add(new CsvRow(line.Split(',')));
            }
            return data;
        }

        private void write(string relativePath, params string[] lines)
        {
            string file = Path.Combine(_folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var access = new CsvFileAccess(file, false, false, Encoding.UTF8))
            {
                Assert.True(access.SetData(csv(lines)));
            }
        }

        private void writePack()
        {
            // CsvFileAccess writes no encrypted file: the plain file is encrypted as the definition packages are.
            string plain = Path.Combine(_folder, "CommandDefinition.plain.csv");
            using (var access = new CsvFileAccess(plain, false, false))
            {
                Assert.True(access.SetData(csv(HEADER,
                    "1,P_PowerState,PowerStatus,Privatra.Comm.Projector.PjLink.PowerQuery,0,0,,,1,PowerState,0,",
                    "1,B_LD1OpeTime,Lamp1UsedTime,Privatra.Comm.Projector.NtControl.LampTimeQuery,0,1,LampNo,1,1,Time,0,",
                    "1,APTDEF_SETRUNTIME_V35,SHAPEDATA,Privatra.Comm.Projector.NtControl.SetRunTimeQuery,0,0,,,1,Time,0,",
                    "1,APT_MODEL_NAME_HANDLE_INIT,MODEL_NAME,Privatra.Comm.Projector.NtControl.ModelNameQuery,0,0,,,1,ModelName,0,",
                    "0,P_AvMuteState,AVMuteStatus,Privatra.Comm.Projector.PjLink.AvMuteQuery,0,0,,,1,AvMute,0,")));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(COMMAND_FILE));
            Crypt.SaveEncryptFile(plain, COMMAND_FILE);

            write("DefinitionFileVersion.csv", "1.0.2.0", "SetId,TST", "SetName,Test set");
            write("PjIconDefinition.csv", "Header,[MODEL-A] [MODEL-B]", "Category,1");
            write("PartsDefinition.csv", "PartsID,PartsType,ResetFlag,VariablePartsFlag,OverDetail,OverProc,PreDetail,PreProc,[MODEL-A] [MODEL-B]",
                "LAMP1,REPLACE,0,1,DM01,[PM01],,,2000",
                "FILTER1,CLEANING,0,0,DM02,[PM02],,,COND1");
            write(Path.Combine("ThresholdConditions", "cond1.csv"), "COND1", "Threshold,Threshold2,WarningLevel,PowerStatus", "12.5,80,1,1", "13.5,70,1,");
            write("InternalDataDefinition.csv", "PartsID,PartsType,[MODEL-A] [MODEL-B]",
                "LAMP1,REPLACE,B_LD1OpeTime",
                ",,P_PowerState",
                "LAMP2,REPLACE,NoSuchCommand");
            write(Path.Combine("SelfCheckBitDefinition", "bits.csv"), "[MODEL-A] [MODEL-B]", "Type,Bit,Description,Associated,ErrorType,Detail,Procedure,Command,Code",
                "U,0,Lamp,,Error,DM03,[PM03],,TC01");
            write(Path.Combine("ErrorInfoDefinition", "info.csv"), "[MODEL-A] [MODEL-B]", "Param,Value,Description,Unit,ErrorType,Detail,Procedure,Check,Code",
                "1,A,Fan,,Warning,DM04,[PM04],,TC02");
            write(Path.Combine("en-US", "ResponseCode", "codes.csv"), "[MODEL-A] [MODEL-B]", "Command,Response,Code", "P_PowerState,1,ON");
            write(Path.Combine("en-US", "procedureMessage_en-US.csv"), "Id,Message", "PM01,Replace the lamp.");
            write(Path.Combine("en-US", "detailMessage_en-US.csv"), "Id,Message", "DM01,The lamp has reached its run time.");
            write(Path.Combine("en-US", "partsName_en-US.csv"), "Id,Message", "LAMP1,Lamp 1");
        }

        [Fact]
        public void PackGivesModelsCommandsAndInternalData()
        {
            writePack();
            {
                var manager = new DefinitionSetManager(Path.Combine(_folder, "TST.def"), LanguageKind.English);
                Assert.Empty(manager.LoadDefinitionFolder(_folder, false));

                DefinitionSet set = manager.DefinitionSet;
                Assert.Equal("TST", set.Id);
                ModelInfo model = set.ModelInfoList.ModelInfos.Single(item => item.ModelName == "MODEL-B");
                Assert.Equal(1, model.Category.Number);
                Assert.Equal(2, model.BuildVersion);

                // The row naming an unknown command adds nothing; the set-runtime and model-name data are always added.
                Assert.Equal(new[] { InternalDataId.Lamp1UsedTime, InternalDataId.PowerStatus, InternalDataId.SHAPEDATA, InternalDataId.MODEL_NAME },
                    model.InternalDataList.List.Select(item => item.InternalDataId).ToArray());
                Assert.Equal(new[] { string.Format(PartsDefinition.PARTS_DEFINITION_ID_FORMAT, "TSTLAMP1", PartsType.Replace) }, model.InternalDataList.List[0].PartsDefIdList);

                set.ModelInfoList.ApplyDefinitionList(model, CommandDefinitionManager.Instance.CommandList);
                Assert.Equal(new[] { CommandId.P_PowerState, CommandId.B_LD1OpeTime, CommandId.APTDEF_SETRUNTIME_V35, CommandId.APT_MODEL_NAME_HANDLE_INIT },
                    model.Commands.List.Select(item => item.Id).ToArray());
                Assert.Equal(CommandId.P_PowerState, model.GetCommandId(InternalDataId.PowerStatus));
                Assert.Equal("PowerState", model.Commands.GetDefinition(CommandId.P_PowerState).ResponseProperty);

                List<ProjectorInternalData> data = InternalDataFactory.CreateInternalDataList(model);
                var lamp = (UpperLimitPartsData)data.Single(item => item.Id == InternalDataId.Lamp1UsedTime);
                Assert.Equal("TSTLAMP1", lamp.PartsId);
                Assert.Equal(2000, lamp.Threshold);
                Assert.Contains(data, item => item.Id == InternalDataId.PowerStatus && item.GetType() == typeof(ProjectorInternalData));
                Assert.Contains(data, item => item.Id == InternalDataId.RUNTIMECOUNTER_ERROR && item is PreWarningPartsData);

                Assert.Equal("Replace the lamp.", set.ProcedureMessageList.GetMessage("TSTPM01"));
            }
        }

        [Fact]
        public void ThresholdConditionGivesTheFirstRuleThatHoldsForTheDevice()
        {
            writePack();
            {
                var manager = new DefinitionSetManager(Path.Combine(_folder, "TST.def"), LanguageKind.English);
                Assert.Empty(manager.LoadDefinitionFolder(_folder, false));
                ModelInfo model = manager.DefinitionSet.ModelInfoList.ModelInfos.Single(item => item.ModelName == "MODEL-A");
                var filter = (UpperLimitPartsDefinition)model.Parts.List.Single(item => item.PartsId == "TSTFILTER1");
                Assert.Equal("TSTCOND1", filter.ThresholdConditions.Id);
                Assert.Equal(12.5, filter.UpperThreshold);

                var device = new ProjectorInfo("127.0.0.1", "user1", "pass1", string.Empty);
                var power = new ProjectorInternalData(InternalDataId.PowerStatus);
                device.InternalDataList.Add(power);

                ConditionalValue threshold;
                // No power value read: only the rule without a condition on it holds.
                Assert.True(filter.ThresholdConditions.IsMatch(device, out threshold));
                Assert.Equal(13.5, threshold.Value);

                power.Value = "1";
                power.IsValueValid = true;
                Assert.True(filter.ThresholdConditions.IsMatch(device, out threshold));
                Assert.Equal(12.5, threshold.Value);
                Assert.Equal(80, threshold.Value2);
            }
        }

        [Fact]
        public void UnknownDefinitionFileIsNotLoaded()
        {
            var manager = new DefinitionSetManager(Path.Combine(_folder, "Missing.def"), LanguageKind.English);
            Assert.Equal(new List<ErrorId> { ErrorId.FAIL_TO_DECOMPLESS_DEFFILE }, manager.Load(false));
        }

        [Fact]
        public void CommandFileWithABadRowFailsToLoad()
        {
            string file = Path.Combine(_folder, "CommandDefinition.csv");
            using (var access = new CsvFileAccess(file, false, false))
            {
                Assert.True(access.SetData(csv(HEADER,
                    "1,P_PowerState,PowerStatus,Privatra.Comm.Projector.PjLink.PowerQuery,0,0,,,1,PowerState,0,",
                    "1,P_PowerState,NoSuchData,Privatra.Comm.Projector.PjLink.PowerQuery,0,0,,,1,PowerState,0,")));
            }

            Assert.False(new CommandDefinitionParser(file, false).Load());
        }
    }
}
