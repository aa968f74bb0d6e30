// Stand-in data for a projector (a device): the model definitions of the stand-in's model, which an install
// places for the models it knows. `ProjectorSimulator --write-definitions` writes them before the service starts;
// the tests write them for their run and take them away after.
using System;
using System.Collections.Generic;
using System.IO;
using Privatra.Crypt;

namespace ProjectorSimulator
{
    /// <summary>
    /// The smallest model-definition pack for the projector stand-in's model, written where the service
    /// reads it at its start. The command definitions go beside the program (Definitions/CommandDefinition.csv, encrypted), the definition
    /// set into the data folder's Definitions (a compressed, encrypted .def). The rows name the
    /// commands that adding a projector sends (model name over NTCONTROL or PJLink, serial number,
    /// then model name, projector name, power and self-diagnosis) and that a status poll reads (the light
    /// source run time, with which a poll first checks the connection, the power and AV mute status, and the self-check
    /// bits it turns into error status), and the power-on and hot-plug controls.
    /// </summary>
    public sealed class DefinitionPack
    {
        private const string HEADER = "Available,CommandID,InternalDataID,CommandClass,Option,UseSetProperty,SetProperty,SetValue,UseResProperty,ResponseProperty,ResponseIndex,Note";
        private const string MASTER_FILE = "DefinitionMaster.xml";

        private readonly string _commandFile;
        private readonly string _definitionsFolder;
        private readonly List<string> _created = new List<string>();

        public DefinitionPack(string buildFolder, string definitionsFolder)
        {
            _commandFile = Path.Combine(buildFolder, "Definitions", "CommandDefinition.csv");
            _definitionsFolder = definitionsFolder;
        }

        public void Write(string model)
        {
            string work = Path.Combine(Path.GetTempPath(), "ProjectorSimulator-pack-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            try
            {
                string plain = Path.Combine(work, "CommandDefinition.plain.csv");
                File.WriteAllLines(plain, new[]
                {
                    HEADER,
                    "1,GetModelNameMis,ModelName,Privatra.Comm.Projector.NtControl.ModelInfoQuery,0,0,,,1,Model,0,",
                    "1,GetModelName,ModelName,Privatra.Comm.Projector.PjLink.ModelInfoCommand,0,0,,,1,ModelName,0,",
                    "1,GetSerialNo,ModelName,Privatra.Comm.Projector.NtControl.SerialNumberQuery,0,0,,,1,SerialNumber,0,",
                    "1,NM_ModelName,ModelName,Privatra.Comm.Projector.NtControl.ModelInfoQuery,0,0,,,1,Model,0,",
                    "1,NM_PjName,DeviceName,Privatra.Comm.Projector.NtControl.NameInfoQuery,0,0,,,1,Name,0,",
                    "1,P_PowerState,Power,Privatra.Comm.Projector.PjLink.PowerInfoCommand,0,0,,,1,PowerState,0,",
                    "1,NM_PowerState,PowerStatus,Privatra.Comm.Projector.PjLink.PowerInfoCommand,0,0,,,1,PowerState,0,",
                    "1,P_AvMuteState,AV_MUTE_STATE,Privatra.Comm.Projector.PjLink.AvMuteInfoCommand,0,0,,,1,AvMuteState,0,",
                    "1,NM_SelfDiag64,SelfDiag,Privatra.Comm.Projector.NtControl.SelfDiagnosisQuery,0,0,,,1,SelfDiagnoses,0,",
                    "1,NM_SelfDiag128,CAL_ERROR,Privatra.Comm.Projector.NtControl.SelfDiagnosisQuery,0,0,,,1,SelfDiagnoses,0,",
                    "1,NM_SelfDiag256,SelfDiagnosis,Privatra.Comm.Projector.NtControl.SelfDiagnosisQuery,0,0,,,1,SelfDiagnoses,0,",
                    "1,NM_PowerOn,POWER_ON,Privatra.Comm.Projector.NtControl.PowerOnQuery,0,0,,,0,,0,",
                    "1,NM_HotPlug,HotPlugControl,Privatra.Comm.Projector.NtControl.HotPlugCommand,0,0,,,0,,0,",
                    // The loader adds these two to every model's data list: without them the next start finds the master
                    // set out of step with the command definitions and rebuilds it under new ids, which the registered
                    // devices no longer find.
                    "1,APTDEF_SETRUNTIME_V35,SHAPEDATA,Privatra.Comm.Projector.NtControl.SetRunTimeQuery,0,0,,,1,Time,0,",
                    "1,APT_MODEL_NAME_HANDLE_INIT,MODEL_NAME,Privatra.Comm.Projector.NtControl.ModelNameQuery,0,0,,,1,ModelName,0,",
                    "1,NM_Lamp1OpeTime,LAMP1,Privatra.Comm.Projector.NtControl.LampOpeTime1Query,0,0,,,1,LightDevice1Runtime,0,",
                });
                Directory.CreateDirectory(Path.GetDirectoryName(_commandFile));
                Crypt.SaveEncryptFile(plain, _commandFile);
                _created.Add(_commandFile);
                File.Delete(plain);

                string tag = "[" + model + "]";
                // A flat panel's category (1001 to 2000) makes the service keep it as a flat panel.
                bool flatPanel = ModelProfile.IsFlatPanel(model);
                string setId = flatPanel ? "SIMFP" : "SIMPJ";
                write(work, "DefinitionFileVersion.csv", "1.0.2.0", "SetId," + setId, "SetName,Projector stand-in set");
                write(work, "PjIconDefinition.csv", "Header," + tag, "Category," + (flatPanel ? "1001" : "1"));
                write(work, "PartsDefinition.csv", "PartsID,PartsType,ResetFlag,VariablePartsFlag,OverDetail,OverProc,PreDetail,PreProc," + tag);
                write(work, Path.Combine("ThresholdConditions", "cond1.csv"), "COND1", "Threshold,WarningLevel", "1,1");
                write(work, "InternalDataDefinition.csv", "PartsID,PartsType," + tag,
                    ",,NM_ModelName", ",,NM_PjName", ",,P_PowerState", ",,NM_SelfDiag64", ",,NM_Lamp1OpeTime", ",,NM_PowerOn", ",,NM_HotPlug", ",,NM_SelfDiag128", ",,NM_SelfDiag256", ",,NM_PowerState", ",,P_AvMuteState");
                // Two self-check bits: 33, which the stand-in sets for a cover error (its fourth PJLink error item), and 32,
                // for a cover warning, here a no-signal warning; the self-check data item is made for CAL_ERROR and read by
                // the SelfDiagnosis row.
                write(work, Path.Combine("SelfCheckBitDefinition", "bits.csv"), tag, "Type,Bit,Description,Associated,ErrorType,Detail,Procedure,Command,Code",
                    "U,33,Cover,,Error,,,,U33", "U,32,NoSignal,,NoSignalWarning,,,,U32");
                write(work, Path.Combine("ErrorInfoDefinition", "info.csv"), tag, "Param,Value,Description,Unit,ErrorType,Detail,Procedure,Check,Code");
                foreach (string culture in new[] { "en-US", "ja-JP" })
                {
                    write(work, Path.Combine(culture, "ResponseCode", "codes.csv"), tag, "Command,Response,Code");
                    write(work, Path.Combine(culture, "procedureMessage_" + culture + ".csv"), "Id,Message");
                    write(work, Path.Combine(culture, "detailMessage_" + culture + ".csv"), "Id,Message");
                    write(work, Path.Combine(culture, "partsName_" + culture + ".csv"), "Id,Message");
                }

                Directory.CreateDirectory(_definitionsFolder);
                string master = Path.Combine(_definitionsFolder, MASTER_FILE);
                if (!File.Exists(master))
                {
                    // The service builds the master from the set at its start (and keeps a copy).
                    _created.Add(master);
                    _created.Add(master + ".bak");
                }
                string set = Path.Combine(_definitionsFolder, setId + ".def");
                if (!Compress.CompressFolder(work, set, true))
                {
                    throw new IOException("The definition set could not be written: " + set);
                }
                _created.Add(set);
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        /// <summary>Deletes the files that Write made (and the master the service built from them).</summary>
        public void Remove()
        {
            foreach (string file in _created)
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            string commandFolder = Path.GetDirectoryName(_commandFile);
            if (Directory.Exists(commandFolder) && Directory.GetFileSystemEntries(commandFolder).Length == 0)
            {
                Directory.Delete(commandFolder);
            }
        }

        private static void write(string folder, string relativePath, params string[] lines)
        {
            string file = Path.Combine(folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
        }
    }
}
