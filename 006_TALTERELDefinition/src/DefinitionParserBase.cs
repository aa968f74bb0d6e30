/*
 * Abstract base for CSV definition parsers, holding one file accessor per definition file in list
 * order. Load reads each file and hands it to ParseInitialSetting, stopping at the first file that
 * fails. Extract reads each file, asks ParseAndExtractSetting whether to copy it, and writes the
 * selected ones to a target folder under the same file name and encoding. ConvertId prefixes IDs
 * with the definition set ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.DataAccesser;

namespace TALTEREL.Definition
{
    public abstract class DefinitionParserBase
    {
        protected abstract bool ParseInitialSetting(CsvData data);
        /// <summary>
        /// Filled by subclass constructors; this order is the order in which Load and Extract
        /// process files.
        /// </summary>
        protected List<CsvFileAccess> _definitionFileAccesserList = new List<CsvFileAccess>();
        /// <summary>
        /// Lets subclasses abort a file at its first bad row instead of skipping the row.
        /// </summary>
        protected bool _isTest = false;
        private string _definitionSetId = string.Empty;

        
        public DefinitionParserBase(string setId, bool isTest)
        {
            _definitionSetId = setId;
            _isTest = isTest;
        }

        /// <summary>
        /// Returns false on the first unreadable or unparsable file; results from files parsed
        /// before it stay in the subclass's lists. Exceptions are logged and also give false.
        /// </summary>
        public bool Load()
        {
            try
            {
                foreach (CsvFileAccess definitionAccesser in _definitionFileAccesserList)
                {
                    CsvData definitionData;
                    if (!definitionAccesser.GetData(out definitionData))
                    {
                        Logger.Instance.WriteWarningTrace(
                            string.Format("Failed to load definition file ({0}).", definitionAccesser.FullPath), ErrorId.FILE_READ_FAILED_PROJECTOR_DEFINITION);
                        return false;
                    }

                    if (!ParseInitialSetting(definitionData))
                    {
                        Logger.Instance.WriteWarningTrace(
                            string.Format("Failed to parse definition file ({0}).", definitionAccesser.FullPath), ErrorId.FILE_PARSE_FAILED_PROJECTOR_DEFINITION);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }

            return false;
        }

        /// <summary>
        /// The meaning of target is left to the subclass's ParseAndExtractSetting; it is passed
        /// through unchanged.
        /// </summary>
        public bool Extract(object target, string dstFolder)
        {
            try
            {

                foreach (CsvFileAccess definitionAccesser in _definitionFileAccesserList)
                {
                    CsvData definitionData;
                    if (!definitionAccesser.GetData(out definitionData))
                    {
                        Logger.Instance.WriteWarningTrace(
                            string.Format("Failed to load definition file ({0}).", definitionAccesser.FullPath), ErrorId.FILE_READ_FAILED_PROJECTOR_DEFINITION);
                        return false;
                    }

                    CsvData outputDefData;
                    if (!ParseAndExtractSetting(definitionData, target, out outputDefData))
                    {
                        Logger.Instance.WriteWarningTrace(
                            string.Format("Failed to parse and extract definition file ({0}).", definitionAccesser.FullPath), ErrorId.FILE_EXTRACT_FAILED_PROJECTOR_DEFINITION);
                        return false;
                    }

                    // A null output means the file was not selected and is skipped; this is not a
                    // failure.
                    if (outputDefData != null)
                    {
                        // The file keeps its name and the source's encoding; for a source
                        // C:\defs\a.csv and dstFolder D:\out, the copy goes to D:\out\a.csv. The
                        // using block disposes the writer even on early return.
                        using (CsvFileAccess outputDefAccesser = new CsvFileAccess(Path.Combine(dstFolder, Path.GetFileName(definitionAccesser.FullPath)), false, false, definitionAccesser.Encoding))
                        {
                            if (!outputDefAccesser.SetData(outputDefData))
                            {
                                Logger.Instance.WriteWarningTrace(
                                    string.Format("Failed to write extracted definition file ({0}).", outputDefAccesser.FullPath), ErrorId.FILE_OUTPUT_FAILED_PROJECTOR_DEFINITION);
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }

            return false;
        }

        /// <summary>
        /// By default every file is selected and written unchanged.
        /// </summary>
        protected virtual bool ParseAndExtractSetting(CsvData srcData, object target, out CsvData dstData)
        {
            dstData = srcData;
            return true;
        }

        protected string ConvertId(string id)
        {
            return ConvertId(_definitionSetId, id);
        }

        /// <summary>
        /// Null or empty IDs are returned as they are, so a blank cell does not turn into the bare
        /// set ID. With set ID "S1" and ID "M100", the result is "S1M100".
        /// </summary>
        public static string ConvertId(string setId, string messageId)
        {
            if (string.IsNullOrEmpty(messageId)) { return messageId; }

            return setId + messageId;
        }
    }
}
