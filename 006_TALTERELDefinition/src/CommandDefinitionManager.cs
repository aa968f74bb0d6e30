/*
 * A single shared instance loads the command definition CSV from the Definitions folder under the
 * install folder. Load reads the file only while no list is held, so repeated calls after a
 * success return SUCCESS without rereading. CommandList returns an empty list until a load
 * succeeds.
 */
using TALTEREL.ModelInformation;
using System.Diagnostics;
using System.IO;

namespace TALTEREL.Definition
{
    public class CommandDefinitionManager
    {
        private const string DEFAULT_MODELINFO_DEFINITION_FOLDER = ".\\Definitions";
        private const string DEFAULT_COMMAND_DEFINITION_FILE = "CommandDefinition.csv";

        private static CommandDefinitionManager _instance = new CommandDefinitionManager();
        public static CommandDefinitionManager Instance
        {
            get { return _instance; }
        }

        private CommandDefinitionList _commandList = null;

        public CommandDefinitionList CommandList
        {
            // Before a successful load, each call returns a fresh empty list, so anything added to
            // it is lost.
            get { return _commandList ?? new CommandDefinitionList(); }
        }

        private CommandDefinitionManager()
        {

        }

        public ErrorId Load()
        {
            // A failed load leaves _commandList null, so a later Load call tries the file again.
            if (_commandList != null) { return ErrorId.SUCCESS; }

            return loadCommandDefinition();
        }

        private ErrorId loadCommandDefinition()
        {
            string commandDefinitionFilePath = Path.Combine(DEFAULT_MODELINFO_DEFINITION_FOLDER, DEFAULT_COMMAND_DEFINITION_FILE);
            // For an install folder of C:\App, the result is
            // C:\App\.\Definitions\CommandDefinition.csv.
            commandDefinitionFilePath = Path.Combine(ApplicationInfo.InstallFolderPath, commandDefinitionFilePath);
            CommandDefinitionParser parser = new CommandDefinitionParser(commandDefinitionFilePath, true);
            if (!parser.Load())
            {
                Logger.Instance.WriteTrace(EventLogEntryType.Error,
                    ErrorId.FILE_READ_FAILED_COMMAND_DEFINITION,
                    string.Format("Failed to load Command Definition file ({0})", commandDefinitionFilePath));

                return ErrorId.FILE_READ_FAILED_COMMAND_DEFINITION;
            }

            _commandList = parser.DefinitionList;

            return ErrorId.SUCCESS;
        }
    }
}
