/*
 * Loads a compressed definition set file into a DefinitionSet, and can copy a subset of it for
 * chosen models into another folder. The file is decompressed into a unique temp folder. The
 * version CSV is read first so that its Id and Version can be applied to the model information and
 * to the per-language message lists read after it. Load and LoadVersion share the _tempFolder
 * field: LoadVersion(true) keeps its decompressed folder so that a later Load reuses it instead of
 * decompressing again, and Load deletes that folder when it finishes. ExtractDefinition works on a
 * folder that is already decompressed and writes the version file, the selected models and only
 * the messages those models reference.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

using TALTEREL.ModelInformation;
using Privatra.Crypt;

namespace TALTEREL.Definition
{
    public class DefinitionSetManager
    {
        /// <summary>
        /// Chooses which fixed message groups extractResource adds on top of the messages
        /// referenced by the models; Undefined adds nothing.
        /// </summary>
        public enum MessageKind
        {
            Undefined = 0,
            Disconnected = 1,
            Dio = 2,
            DioPopup = 3,
            Sos = 4
        }

        public const string DEFINITIONSET_FILE_EXTENTION = ".def";

        private const string DEFAULT_DEFINIOIN_FILE_VERSION_FILE = "DefinitionFileVersion.csv";
        private const string DETAILMESSAGE_DEFINITION_FILENAME_FORMAT = "detailMessage_{0}.csv";
        private const string PROCMESSAGE_DEFINIOTION_FILENAME_FORMAT = "procedureMessage_{0}.csv";
        private const string PARTSNAME_DEFINITION_FILENAME_FORMAT = "partsName_{0}.csv";

        /// <summary>
        /// Passed only to the ModelInfoDefinitionManager built in loadModelInfo; the message
        /// parsers here receive a literal false instead.
        /// </summary>
        private const bool USE_CRYPT = false;

        /// <summary>
        /// _file is the compressed definition set path. _tempFolder is non-null only while a
        /// decompressed copy is kept between calls.
        /// </summary>
        private string _file;
        private string _tempFolder;

        private DefinitionSet _definitionSet;
        public DefinitionSet DefinitionSet
        {
            get { return _definitionSet; }
        }

        /// <summary>
        /// Takes the language from a CommonResourceInfo built on the entry assembly, so the
        /// messages loaded in non-test mode follow that language.
        /// </summary>
        public DefinitionSetManager(string file)
        {
            _file = file;
            _tempFolder = null;

            CommonResourceInfo commonRes = new CommonResourceInfo(string.Empty, Assembly.GetEntryAssembly());
            _definitionSet = new DefinitionSet(_file, commonRes.GetLanguage());
        }

        public DefinitionSetManager(string file, LanguageKind lang)
        {
            _file = file;
            _tempFolder = null;
            _definitionSet = new DefinitionSet(_file, lang);
        }

        /// <summary>
        /// Removes a temp folder kept by LoadVersion(true) that no Load or DeleteTempFolder call
        /// consumed.
        /// </summary>
        ~DefinitionSetManager()
        {
            if (_tempFolder != null)
            {
                Utility.DeleteFolder(_tempFolder);
            }
        }

        /// <summary>
        /// Returns every error collected rather than stopping at the first one, so an empty list
        /// means success. When isTest is true, command definitions are skipped and messages for
        /// every language are loaded.
        /// </summary>
        public List<ErrorId> Load(bool isTest)
        {
            List<ErrorId> retList = new List<ErrorId>();

            try
            {
                // Reuses a folder kept by LoadVersion(true) if it still exists; otherwise
                // decompresses _file now.
                if (_tempFolder == null || !Directory.Exists(_tempFolder))
                {
                    ErrorId wResult = getTempFolder(out _tempFolder);
                    if (wResult != ErrorId.NONE)
                    {
                        retList.Add(wResult);
                        return retList;
                    }
                }

                retList.AddRange(LoadDefinitionFolder(_tempFolder, isTest));
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Exception occured in loading " + _file, ex);
                retList.Add(ErrorId.FAILDE_TO_LOAD_DEFFILE);
            }
            finally
            {
                // Runs on success, on error and on exception, so a kept folder is used for at most
                // one Load.
                DeleteTempFolder();
            }

            return retList;
        }

        /// <summary>
        /// Reads only the version CSV, which sets DefinitionSet.Id and Version. With keepTempFolder
        /// true and a successful read, the decompressed folder is stored in _tempFolder for the
        /// next Load; in every other case it is deleted here.
        /// </summary>
        public ErrorId LoadVersion(bool keepTempFolder)
        {
            // Starts as the exception code so that the finally block sees a failure if an
            // exception occurs before any result is assigned.
            ErrorId result = ErrorId.DEFINITIONMANAGER_EXCEPTION;
            string tempDir = null;

            try
            {
                result = getTempFolder(out tempDir);
                if (result != ErrorId.NONE)
                {
                    return result;
                }

                result = loadDefinitionFileVersion(tempDir);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Exception occured in loading " + _file, ex);
                result = ErrorId.FAILDE_TO_LOAD_DEFFILE;
            }
            finally
            {
                // The temp folder is deleted even when getTempFolder failed, because that method
                // assigns the path before it tries to decompress.
                if (keepTempFolder && (result == ErrorId.NONE))
                {
                    _tempFolder = tempDir;
                }
                else
                {
                    Utility.DeleteFolder(tempDir);
                    tempDir = null;
                }
            }

            return result;
        }

        /// <summary>
        /// rootFolder must already hold the decompressed layout: the version CSV at the root and
        /// one subfolder per culture name. The version must be read before model info and
        /// resources, because both use the set's Id and Version.
        /// </summary>
        public List<ErrorId> LoadDefinitionFolder(string rootFolder, bool isTest)
        {
            List<ErrorId> retList = new List<ErrorId>();
            ErrorId result;

            // In non-test mode a failure to load command definitions ends the load at once with
            // that single error.
            if (!isTest)
            {
                result = CommandDefinitionManager.Instance.Load();
                if (result != ErrorId.NONE)
                {
                    return new List<ErrorId>() { result };
                }
            }

            // Version File
            result = loadDefinitionFileVersion(rootFolder);
            // A version error is recorded but loading continues, so model and message errors are
            // still reported.
            if (result != ErrorId.NONE)
            {
                retList.Add(result);
            }
            // Model File
            retList.AddRange(loadModelInfo(rootFolder, isTest));
            // Resource File
            retList.AddRange(loadResource(rootFolder, isTest));

            return retList;
        }

        /// <summary>
        /// Always returns true; calling it with no kept folder does nothing.
        /// </summary>
        public bool DeleteTempFolder()
        {
            bool result = true;
            if (_tempFolder != null)
            {
                Utility.DeleteFolder(_tempFolder);
                _tempFolder = null;
            }
            return result;
        }

        /// <summary>
        /// Loads srcFolder in test mode, so resources for all languages are checked and command
        /// definitions are not needed. Any load error stops the method before dstFolder is touched.
        /// After that, dstFolder is emptied and filled in order: version file, model info,
        /// messages. The method returns at the first failing step.
        /// </summary>
        public ErrorId ExtractDefinition(string srcFolder, string dstFolder, List<string> targetModels, List<MessageKind> targetMessageKinds)
        {
            // Load()
            List<ErrorId> resultList = LoadDefinitionFolder(srcFolder, true);
            if (0 < resultList.Count)
            {
                return ErrorId.FAILDE_TO_LOAD_DEFFILE;
            }

            // ExtractするFolderをクリア
            if (!Utility.CleanupFolder(dstFolder))
            {
                return ErrorId.FAILE_TO_OPERATE_DEFINITIONSET;
            }
            // version file
            if (!Utility.CopyFile(Path.Combine(srcFolder, DEFAULT_DEFINIOIN_FILE_VERSION_FILE), Path.Combine(dstFolder, DEFAULT_DEFINIOIN_FILE_VERSION_FILE)))
            {
                return ErrorId.FAILE_TO_COPY_DEFFILE;
            }

            // model info extract
            ModelInfoDefinitionManager wManager = new ModelInfoDefinitionManager(_definitionSet.Id, false, false, _definitionSet.LangKind);
            // Works from the ModelInfoList just loaded from srcFolder; the two false flags differ
            // from those loadModelInfo passes.
            ErrorId wResult = wManager.Extract(srcFolder, dstFolder, _definitionSet.ModelInfoList, targetModels);
            if (wResult != ErrorId.NONE)
            {
                return wResult;
            }
            // message extract
            wResult = extractResource(srcFolder, dstFolder, _definitionSet.ModelInfoList, targetModels, targetMessageKinds);
            if (wResult != ErrorId.NONE)
            {
                return wResult;
            }


            return ErrorId.NONE;
        }

        /// <summary>
        /// Each call takes a new unique folder from TempManager. The path is assigned to tempFolder
        /// before decompression, so the caller gets it even when decompression fails.
        /// </summary>
        private ErrorId getTempFolder(out string tempFolder)
        {
            tempFolder = TempManager.Instance.GetUniqueTempFolder();
            if (!Compress.DecompressFolder(_file, tempFolder, true))
            {
                return ErrorId.FAIL_TO_DECOMPLESS_DEFFILE;
            }

            // Sets access control on the decompressed folder for the current Windows user name.
            Utility.SetAccessControl(tempFolder, Environment.UserName);

            return ErrorId.NONE;
        }

        /// <summary>
        /// The returned error list is passed through as it is. The model list is taken from the
        /// manager and stored whether or not errors occurred.
        /// </summary>
        private List<ErrorId> loadModelInfo(string rootFolder, bool isTest)
        {
            ModelInfoDefinitionManager wManager = new ModelInfoDefinitionManager(_definitionSet.Id, USE_CRYPT, isTest, _definitionSet.LangKind);
            List<ErrorId> wResultList = wManager.Load(rootFolder);

            _definitionSet.ModelInfoList = wManager.ModelInfoList;
            // Stamps the model list with the version read by loadDefinitionFileVersion, which is
            // why that method runs first.
            _definitionSet.ModelInfoList.SetVersion(_definitionSet.Version);

            return wResultList;
        }

        /// <summary>
        /// On success this is the only place that sets DefinitionSet.Version and Id, which the
        /// later parsers and convertId depend on.
        /// </summary>
        private ErrorId loadDefinitionFileVersion(string rootFolder)
        {
            string filePath = Path.Combine(rootFolder, DEFAULT_DEFINIOIN_FILE_VERSION_FILE);
            DefinitionFileVersionParser parser = new DefinitionFileVersionParser(filePath, false);
            if (!parser.Load())
            {
                Logger.Instance.WriteTrace(EventLogEntryType.Error, ErrorId.FAILDE_TO_READ_DEFVERSION, string.Format("Failed to load Version Definition file ({0})", filePath));
                return ErrorId.FAILDE_TO_READ_DEFVERSION;
            }

            _definitionSet.Version = parser.VersionInfo;
            _definitionSet.Id = parser.SetId;

            return ErrorId.NONE;
        }

        /// <summary>
        /// In test mode every LanguageKind except Undefined is loaded and the errors of all
        /// languages are concatenated. Because each successful parse replaces the set's lists, the
        /// lists end up holding the language processed last. In non-test mode only the set's own
        /// language is loaded.
        /// </summary>
        private List<ErrorId> loadResource(string rootFolder, bool isTest)
        {
            if (isTest)
            {
                List<ErrorId> errorList = new List<ErrorId>();
                foreach(string kind in Enum.GetNames(typeof(LanguageKind)))
                {
                    if (LanguageKind.Undefined.ToString().Equals(kind))
                    {
                        continue;
                    }
                    // The enum name is parsed back to a LanguageKind and turned into a culture
                    // name, which is used both as the subfolder name and as the file name suffix.
                    errorList.AddRange(loadResource(rootFolder, CommonResourceInfo.LanguageKindToName((LanguageKind)Enum.Parse(typeof(LanguageKind), kind)), isTest));
                }

                return errorList;
            }
            else
            {
                return loadResource(rootFolder, CommonResourceInfo.LanguageKindToName(_definitionSet.LangKind), isTest);
            }
        }

        /// <summary>
        /// Reads the procedure message, detail message and parts name CSVs for one culture. Each
        /// file is independent: a failed file adds its own error and leaves the matching
        /// DefinitionSet list as it was, while the other files are still read.
        /// </summary>
        private List<ErrorId> loadResource(string rootFolder, string cultureName, bool isTest)
        {
            List<ErrorId> retList = new List<ErrorId>();

            // For a culture name "xx" the path is rootFolder\xx\procedureMessage_xx.csv, and the
            // other two files follow the same pattern.
            string procMess = Path.Combine(Path.Combine(rootFolder, cultureName), string.Format(PROCMESSAGE_DEFINIOTION_FILENAME_FORMAT, cultureName));
            string detailMess = Path.Combine(Path.Combine(rootFolder, cultureName), string.Format(DETAILMESSAGE_DEFINITION_FILENAME_FORMAT, cultureName));
            string partsName = Path.Combine(Path.Combine(rootFolder, cultureName), string.Format(PARTSNAME_DEFINITION_FILENAME_FORMAT, cultureName));

            MessageDefinitionParser parser = new MessageDefinitionParser(procMess, _definitionSet.Id, false, isTest);
            if (!parser.Load())
            {
                retList.Add(ErrorId.FAILDE_TO_READ_DEF_MSG_PROC);
            }
            else
            {
                _definitionSet.ProcedureMessageList = parser.DefinitionList;
                _definitionSet.ProcedureMessageList.SetVersion(_definitionSet.Version);
            }

            parser = new MessageDefinitionParser(detailMess, _definitionSet.Id, false, isTest);
            if (!parser.Load())
            {
                retList.Add(ErrorId.FAILDE_TO_READ_DEF_MSG_DETAIL);
            }
            else
            {
                _definitionSet.DetailMessageList = parser.DefinitionList;
                _definitionSet.DetailMessageList.SetVersion(_definitionSet.Version);
            }

            parser = new MessageDefinitionParser(partsName, _definitionSet.Id, false, isTest);
            if (!parser.Load())
            {
                retList.Add(ErrorId.FAILDE_TO_READ_DEF_PARTSNAME);
            }
            else
            {
                _definitionSet.PartsNameList = parser.DefinitionList;
                _definitionSet.PartsNameList.SetVersion(_definitionSet.Version);
            }

            return retList;
        }

        /// <summary>
        /// Collects the procedure, detail and parts name ids that the target models reference, adds
        /// any fixed message groups requested, and then writes filtered copies of the three message
        /// CSVs for every language into dstFolder.
        /// </summary>
        private ErrorId extractResource(string srcFolder, string dstFolder, ModelInfoList modelInfoList, List<string> targetModels, List<MessageKind> targetMessageKinds)
        {
            List<string> targetProcedMsg = new List<string>();
            List<string> targetDetailMsg = new List<string>();
            List<string> targetPartsName = new List<string>();

            foreach (string model in targetModels)
            {
                // Model names not found in the loaded list are skipped silently. The self-check,
                // error and parts lists are each looked up by the id that the model refers to, and
                // a missing list is skipped.
                ModelInfo modelInfo = modelInfoList.ModelInfos.Find(item => model.Equals(item.ModelName));
                if (modelInfo == null)
                {
                    continue;
                }

                // self check
                SelfCheckBitDefinitionList selfCheck = modelInfoList.SelfCheckBitDefinitionLists.Find(item => item.Id == modelInfo.SelfCheckBitDefinitionId);
                if (selfCheck != null)
                {
                    foreach (SelfCheckBitDefinition bit in selfCheck.BitList)
                    {
                        // Ids from the models are added only if they are not already in the list,
                        // so a message shared by several bits or models is listed once.
                        bit.ProcedureMessageId.ForEach(item => { if (!targetProcedMsg.Contains(item)) { targetProcedMsg.Add(item); } });
                        if (!string.IsNullOrEmpty(bit.DetailMessageId) && !targetDetailMsg.Contains(bit.DetailMessageId)) { targetDetailMsg.Add(bit.DetailMessageId); }
                    }
                }

                // error info
                ErrorInfoDefinitionList errorInfo = modelInfoList.ErrorInfoDefinitionLists.Find(item => item.Id == modelInfo.ErrorInfoDefinitionId);
                if (errorInfo != null)
                {
                    foreach (ErrorInfoDefinition bit in errorInfo.BitList)
                    {
                        bit.ProcedureMessageId.ForEach(item => { if (!targetProcedMsg.Contains(item)) { targetProcedMsg.Add(item); } });
                        if (!string.IsNullOrEmpty(bit.DetailMessageId) && !targetDetailMsg.Contains(bit.DetailMessageId)) { targetDetailMsg.Add(bit.DetailMessageId); }
                    }
                }

                // parts
                PartsDefinitionList parts = modelInfoList.PartsDefinitionLists.Find(item => item.Id == modelInfo.PartsDefinitionId);
                if (parts != null)
                {
                    foreach(PartsDefinition part in parts.List)
                    {
                        if (!targetPartsName.Contains(part.PartsId))
                        {
                            targetPartsName.Add(part.PartsId);
                        }

                        // A part can match both type checks. Upper-limit ids and pre-warning ids
                        // are each collected when the part is of that type.
                        if (part is UpperLimitPartsDefinition)
                        {
                            ((UpperLimitPartsDefinition)part).ProcedureMessageId.ForEach(item => { if (!targetProcedMsg.Contains(item)) { targetProcedMsg.Add(item); } });
                            if (!string.IsNullOrEmpty(((UpperLimitPartsDefinition)part).DetailMessageId) && !targetDetailMsg.Contains(((UpperLimitPartsDefinition)part).DetailMessageId))
                            {
                                targetDetailMsg.Add(((UpperLimitPartsDefinition)part).DetailMessageId);
                            }
                        }
                        if (part is PreWarningPartsDefinition)
                        {
                            ((PreWarningPartsDefinition)part).PreWarningProcedureMessageId.ForEach(item => { if (!targetProcedMsg.Contains(item)) { targetProcedMsg.Add(item); } });
                            if (!string.IsNullOrEmpty(((PreWarningPartsDefinition)part).PreWarningDetailMessageId) && !targetDetailMsg.Contains(((PreWarningPartsDefinition)part).PreWarningDetailMessageId))
                            {
                                targetDetailMsg.Add(((PreWarningPartsDefinition)part).PreWarningDetailMessageId);
                            }
                        }
                    }
                }
            }

            // When targetMessageKinds is null, the null-conditional yields a null bool?, and
            // comparing it with true gives false, so no fixed group is added.
            if (true == targetMessageKinds?.Contains(MessageKind.Disconnected))
            {
                targetDetailMsg.Add(convertId("NW0001"));
                targetProcedMsg.AddRange(convertIds(ProjectorInformation.ErrorStatus.DISCONNECTED_PROC_MSG_ID));
            }

            if (true == targetMessageKinds?.Contains(MessageKind.Dio))
            {
                targetDetailMsg.Add(convertId("DIO0001"));
                targetProcedMsg.AddRange(convertIds(ProjectorInformation.ErrorStatus.DIO_PROC_MSG_ID));
            }

            if (true == targetMessageKinds?.Contains(MessageKind.DioPopup))
            {
                targetDetailMsg.Add(convertId("DIO0002"));
                targetProcedMsg.AddRange(convertIds(ProjectorInformation.ErrorStatus.DIO_POPUP_PROC_MSG_ID));
            }

            if (true == targetMessageKinds?.Contains(MessageKind.Sos))
            {
                // The Sos message ids depend on whether the set Id equals this exact literal.
                bool isPJPlus = this.DefinitionSet.Id.Equals("FP-115184d8");
                targetDetailMsg.Add(convertId(ProjectorInformation.ErrorStatus.GetSosDetailMessageId(isPJPlus)));
                targetProcedMsg.AddRange(convertIds(ProjectorInformation.ErrorStatus.GetSosProcMessageId(isPJPlus)));
            }

            // extract message definition
            try
            {
                // Writes into a culture subfolder of dstFolder for each LanguageKind except
                // Undefined. The first failing extract returns its error, and languages already
                // written stay in dstFolder.
                foreach (string kind in Enum.GetNames(typeof(LanguageKind)))
                {
                    if (LanguageKind.Undefined.ToString().Equals(kind))
                    {
                        continue;
                    }

                    string cultureName = CommonResourceInfo.LanguageKindToName((LanguageKind)Enum.Parse(typeof(LanguageKind), kind));
                    string srcCultureFolder = Path.Combine(srcFolder, cultureName);
                    string dstCultureFolder = Path.Combine(dstFolder, cultureName);
                    Directory.CreateDirectory(dstCultureFolder);

                    // message procedure
                    MessageDefinitionParser procParser = new MessageDefinitionParser(Path.Combine(srcCultureFolder, string.Format(PROCMESSAGE_DEFINIOTION_FILENAME_FORMAT, cultureName)), _definitionSet.Id, false, false);
                    // Extract receives the id lists collected above and writes the filtered file
                    // into dstCultureFolder.
                    if (!procParser.Extract(targetProcedMsg, dstCultureFolder))
                    {
                        return ErrorId.FAILDE_TO_READ_DEF_MSG_PROC;
                    }

                    // message detail
                    MessageDefinitionParser detailParser = new MessageDefinitionParser(Path.Combine(srcCultureFolder, string.Format(DETAILMESSAGE_DEFINITION_FILENAME_FORMAT, cultureName)), _definitionSet.Id, false, false);
                    if (!detailParser.Extract(targetDetailMsg, dstCultureFolder))
                    {
                        return ErrorId.FAILDE_TO_READ_DEF_MSG_DETAIL;
                    }

                    // parts
                    MessageDefinitionParser partsParser = new MessageDefinitionParser(Path.Combine(srcCultureFolder, string.Format(PARTSNAME_DEFINITION_FILENAME_FORMAT, cultureName)), _definitionSet.Id, false, false);
                    if (!partsParser.Extract(targetPartsName, dstCultureFolder))
                    {
                        return ErrorId.FAILDE_TO_READ_DEF_PARTSNAME;
                    }
                }

                // Success is reached only when every language and all three files were extracted.
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            // Reached only through the catch block, after the exception has been logged.
            return ErrorId.DEFINITIONMANAGER_EXCEPTION;
        }

        /// <summary>
        /// Passes a fixed message id through DefinitionParserBase.ConvertId with the set's Id, so
        /// that it can be matched against the entries in the definition files.
        /// </summary>
        private string convertId(string messageId)
        {
            return DefinitionParserBase.ConvertId(DefinitionSet.Id, messageId);
        }

        /// <summary>
        /// Converts each id in turn. The input array must not be null, because ToList is called on
        /// it.
        /// </summary>
        private string[] convertIds(string[] messageIds)
        {
            return messageIds.ToList().ConvertAll(item => convertId(item)).ToArray();
        }
    }
}
