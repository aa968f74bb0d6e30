/*
 * Static helpers that link the projector communication library to the controller's own types. They
 * map CommResult codes to ErrorId values, and the mapping can depend on which protocol's
 * communicator was used. They turn boxed status enums from power and AV mute replies into
 * ProjectorPowerStatus and ProjectorAvMuteStatus. They also use reflection to create command
 * objects by class name, set one property on a command from a CommandDefinition, and read a reply
 * property back into ProjectorInternalData or a byte array. Reflection and cast failures are
 * logged or absorbed and give null, Unknown or an invalid flag instead of an exception.
 */
using System;
using System.Reflection;
using System.IO;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using Privatra.Comm.Projector;
using Privatra.Comm.Projector.NtControl;
using Privatra.Comm.Projector.PjHttp;
using Privatra.Comm.Projector.PjLink;
using PowerInfoQuery = Privatra.Comm.Projector.PjHttp.PowerInfoQuery;
using AvMuteInfoQuery = Privatra.Comm.Projector.PjHttp.AvMuteInfoQuery;
using FPAvMuteInfoQuery = Privatra.Comm.Projector.PjHttp.FPAvMuteInfoQuery;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// Utility of projector communication.
    /// </summary>
    internal class PjCommUtility
    {
        #region "Public Constant"

        /// <summary>
        /// This is the assembly file, found under the install folder, from which command classes
        /// are created by their full type name.
        /// </summary>
        public const string PROJECTOR_COMMUNICATOR_DLL_NAME = "ProjectorComm.dll";

        #endregion

        #region "Public Static Method"

        /// <summary>
        /// Converts CommResult to ErrorId
        /// </summary>
        public static ErrorId CommResultToErrorId(CommResult commResult)
        {
            // This is the protocol-neutral mapping. ERR_RESP_HEAD and ERR_SEND both become
            // ERR_PJC_SEND, and any code not listed, including ERR_INVALID_PROTOCOL, becomes
            // ERR_UNKNOWN.
            switch (commResult)
            {
                case CommResult.SUCCESS:
                    return ErrorId.E_OK;
                case CommResult.ERR_TIMEOUT:
                    return ErrorId.ERR_PJC_TIMEOUT;
                case CommResult.ERR_RESP_HEAD:
                    return ErrorId.ERR_PJC_SEND;
                case CommResult.ERR_INVALID_PARAM:
                    return ErrorId.E_PJC_DEFINITION_ERROR;
                case CommResult.ERR_SEND:
                    return ErrorId.ERR_PJC_SEND;
                default:
                    return ErrorId.ERR_UNKNOWN;
            }
        }

        /// <summary>
        /// Converts CommResult to ErrorId with CommBase
        /// </summary>
        /// <remarks>
        /// This workaround provide to supports model that supports only PJLink.
        /// This method returns E_LIB_PJC_NOTSUPPORT error code on timeout of NTCONTROL or HTTP communication.
        /// </remarks>
        public static ErrorId CommResultToErrorId(CommResult commResult, CommBase comm)
        {
            // Compared with the one-argument overload, ERR_RESP_HEAD becomes E_LIB_PJC_FORBIDDEN,
            // ERR_INVALID_PROTOCOL gets its own code, and a timeout is mapped according to the
            // communicator that ran the command.
            switch (commResult)
            {
                case CommResult.SUCCESS:
                    return ErrorId.E_OK;
                case CommResult.ERR_INVALID_PROTOCOL:
                    return ErrorId.ERR_PJC_RESPONSE;
                case CommResult.ERR_RESP_HEAD:
                    return ErrorId.E_LIB_PJC_FORBIDDEN;
                case CommResult.ERR_TIMEOUT:
                    // An NTCONTROL or HTTP timeout is reported as "not supported" so that callers
                    // can fall back to PJLink. A null comm matches none of the type tests and
                    // lands in the last branch.
                    if (comm is NtControlCommunication || comm is PjHttpCommunication)
                    {
                        return ErrorId.E_LIB_PJC_NOTSUPPORT;
                    }
                    else if (comm is PjLinkCommunication)
                    {
                        return ErrorId.E_LIB_PJC_TIMEOUT;
                    }
                    else
                    {
                        return ErrorId.ERR_PJC_TIMEOUT;
                    }
                case CommResult.ERR_INVALID_PARAM:
                    return ErrorId.E_PJC_DEFINITION_ERROR;
                case CommResult.ERR_SEND:
                    return ErrorId.ERR_PJC_SEND;
                default:
                    return ErrorId.ERR_UNKNOWN;
            }
        }

        /// <summary>
        /// Converts value of PowerStates to ProjectorPowerStatus.
        /// </summary>
        /// <param name="obj">PowerStates</param>
        /// <returns>ProjectorPowerStatus</returns>
        public static ProjectorPowerStatus ConvertPowerStatus(object obj)
        {
            try
            {
                // A missing reply value gives Unknown instead of a cast exception.
                if (obj == null)
                {
                    return ProjectorPowerStatus.Unknown;
                }

                // The unboxing cast throws if obj holds a type that does not fit this enum. The
                // catch below turns that into Unknown, as it does for any state not listed.
                switch ((PowerInfoCommand.PowerStates)obj)
                {
                    case PowerInfoCommand.PowerStates.OFF:
                        return ProjectorPowerStatus.Off;
                    case PowerInfoCommand.PowerStates.ON:
                        return ProjectorPowerStatus.On;
                    case PowerInfoCommand.PowerStates.WARM:
                        return ProjectorPowerStatus.Warming_Up;
                    case PowerInfoCommand.PowerStates.COOL:
                        return ProjectorPowerStatus.Cooling_Down;
                    default:
                        return ProjectorPowerStatus.Unknown;
                }
            }
            catch
            {
                return ProjectorPowerStatus.Unknown;
            }
        }

        /// <summary>
        /// Converts value of PowerStates for MIS command to ProjectorPowerStatus.
        /// </summary>
        /// <param name="obj">PowerStates</param>
        /// <returns>ProjectorPowerStatus</returns>
        public static ProjectorPowerStatus ConvertPowerStatusFromMISCommandResponse(object obj)
        {
            try
            {
                if (null == obj)
                {
                    return ProjectorPowerStatus.Unknown;
                }

                // This reads the HTTP (MIS) power reply enum, whose members are named differently
                // from the PowerInfoCommand ones above but map to the same four statuses.
                switch ((PowerInfoQuery.PowerStates)obj)
                {
                    case PowerInfoQuery.PowerStates.ON:
                        return ProjectorPowerStatus.On;
                    case PowerInfoQuery.PowerStates.OFF:
                        return ProjectorPowerStatus.Off;
                    case PowerInfoQuery.PowerStates.WARM_UP:
                        return ProjectorPowerStatus.Warming_Up;
                    case PowerInfoQuery.PowerStates.COOL_DOWN:
                        return ProjectorPowerStatus.Cooling_Down;
                    default:
                        return ProjectorPowerStatus.Unknown;
                }
            }
            catch
            {
                return ProjectorPowerStatus.Unknown;
            }
        }

        /// <summary>
        /// Converts value of AvMuteStates to ProjectorAvMuteStatus.
        /// </summary>
        /// <param name="obj">AvMuteStates</param>
        /// <returns>ProjectorAvMuteStatus</returns>
        public static ProjectorAvMuteStatus ConvertAvMuteStatus(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return ProjectorAvMuteStatus.Unknown;
                }

                switch ((AvMuteInfoCommand.AvMuteStates)obj)
                {
                    case AvMuteInfoCommand.AvMuteStates.AvMute:
                        return ProjectorAvMuteStatus.ImageAndSoundOff;
                    case AvMuteInfoCommand.AvMuteStates.VideoMute:
                        return ProjectorAvMuteStatus.ImageOff;
                    case AvMuteInfoCommand.AvMuteStates.AudioMute:
                        return ProjectorAvMuteStatus.SoundOff;
                    case AvMuteInfoCommand.AvMuteStates.AvMuteOff:
                        return ProjectorAvMuteStatus.Off;
                    default:
                        return ProjectorAvMuteStatus.Unknown;
                }
            }
            catch
            {
                return ProjectorAvMuteStatus.Unknown;
            }
        }

        /// <summary>
        /// Converts value of AvMuteStatus for MIS command to ProjectorAvMuteStatus.
        /// </summary>
        /// <param name="obj">AvMuteStatus</param>
        /// <returns>ProjectorAvMuteStatus</returns>
        public static ProjectorAvMuteStatus ConvertAvMuteStatusFromMISCommandResponse(object obj)
        {
            try
            {
                if (null == obj)
                {
                    return ProjectorAvMuteStatus.Unknown;
                }

                // The MIS AV mute reply has only on and off. This converter therefore never
                // returns ImageOff or SoundOff.
                switch ((AvMuteInfoQuery.AvMuteStatus)obj)
                {
                    case AvMuteInfoQuery.AvMuteStatus.AV_MUTE_ON:
                        return ProjectorAvMuteStatus.ImageAndSoundOff;
                    case AvMuteInfoQuery.AvMuteStatus.AV_MUTE_OFF:
                        return ProjectorAvMuteStatus.Off;
                    default:
                        return ProjectorAvMuteStatus.Unknown;
                }
            }
            catch
            {
                return ProjectorAvMuteStatus.Unknown;
            }
        }

        /// <summary>
        /// Converts value of FPAvMuteStatus for MIS command to ProjectorAvMuteStatus.
        /// </summary>
        /// <param name="obj">FPAvMuteStatus</param>
        /// <returns>ProjectorAvMuteStatus</returns>
        public static ProjectorAvMuteStatus ConvertFPAvMuteStatusFromMISCommandResponse(object obj)
        {
            try
            {
                if (null == obj)
                {
                    return ProjectorAvMuteStatus.Unknown;
                }

                // The front-panel reply tells picture and sound apart, so all four
                // ProjectorAvMuteStatus values other than Unknown can come out of it.
                switch ((FPAvMuteInfoQuery.AvMuteStatus)obj)
                {
                    case FPAvMuteInfoQuery.AvMuteStatus.VIDEO_MUTE:
                        return ProjectorAvMuteStatus.ImageOff;
                    case FPAvMuteInfoQuery.AvMuteStatus.AUDIO_MUTE:
                        return ProjectorAvMuteStatus.SoundOff;
                    case FPAvMuteInfoQuery.AvMuteStatus.VIDEO_AUDIO_MUTE:
                        return ProjectorAvMuteStatus.ImageAndSoundOff;
                    case FPAvMuteInfoQuery.AvMuteStatus.OFF:
                        return ProjectorAvMuteStatus.Off;
                    default:
                        return ProjectorAvMuteStatus.Unknown;
                }
            }
            catch
            {
                return ProjectorAvMuteStatus.Unknown;
            }
        }

        /// <summary>
        /// Creates instance of CommandBase from CommandDefinition.
        /// </summary>
        public static CommandBase CreateCommandBase(CommandDefinition commandDefinition)
        {
            // A null result means the class could not be created from the communicator assembly.
            // The caller gets null and no property is set.
            CommandBase cb = CreateCommandBase(commandDefinition.CommandClass);
            if (cb == null)
            {
                return null;
            }
            cb.Option = commandDefinition.IsOption;
            // The single configured property is set by name. An enum property is built from the
            // integer with Enum.ToObject. Any other type is converted with Convert.ChangeType, so
            // a byte property with SetValueInt 3 gets (byte)3.
            if (commandDefinition.UseSetProperty)
            {
                try
                {
                    PropertyInfo prop = cb.GetType().GetProperty(commandDefinition.SetProperty);
                    object parsed = null;
                    if (prop.PropertyType.IsEnum)
                    {
                        parsed = Enum.ToObject(prop.PropertyType, commandDefinition.SetValueInt);
                    }
                    else
                    {
                        parsed = Convert.ChangeType(commandDefinition.SetValueInt, prop.PropertyType);
                    }

                    prop.SetValue(cb, parsed, null);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
            }

            return cb;
        }

        /// <summary>
        /// Sets value to ProjectorInternalData.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="commandDefinition">CommandDefinition</param>
        /// <param name="command">Executed command</param>
        public static void SetInternalDataValue(ProjectorInternalData data, CommandDefinition commandDefinition,
            CommandBase command)
        {
            // Passing false means an invalid command still updates IsValueValid to false, while
            // the previous Value is kept.
            PjCommUtility.SetInternalDataValue(data, commandDefinition, command, false);
        }

        /// <summary>
        /// Sets value to ProjectorInternalData.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="commandDefinition">CommandDefinition</param>
        /// <param name="command">Executed command</param>
        /// <param name="ignoreInvalid">Skips valid flag of command.</param>
        public static void SetInternalDataValue(ProjectorInternalData data, CommandDefinition commandDefinition,
            CommandBase command, bool ignoreInvalid)
        {
            // With ignoreInvalid set, a failed command leaves the data completely untouched,
            // keeping both its old value and its old validity flag.
            if (ignoreInvalid == true && command.Valid == false)
            {
                return;
            }

            if (!commandDefinition.UseResponseProperty)
            {
                return;
            }

            // Sets value to data.
            try
            {
                // Value is replaced only for a valid command. The validity flag is always copied,
                // so stale values are kept but marked invalid.
                if (command.Valid == true)
                {
                    PropertyInfo prop = command.GetType().GetProperty(commandDefinition.ResponseProperty);
                    data.Value = prop.GetValue(command, null);
                }
                data.IsValueValid = command.Valid;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                // A reflection failure, such as a wrong ResponseProperty name, marks the data
                // invalid instead of throwing.
                data.IsValueValid = false;
            }
        }

        /// <summary>
        /// Gets value of ProjectorInternalData.
        /// </summary>
        /// <param name="commandDefinition">CommandDefinition</param>
        /// <param name="command">Executed command</param>
        public static byte[] GetLogValue(CommandDefinition commandDefinition, CommandBase command)
        {
            byte[] logValue = null;

            // Null comes back for an invalid command, for a definition without a response
            // property, or when the property is missing or is not a byte array.
            if (command.Valid == false)
            {
                return null;
            }

            if (!commandDefinition.UseResponseProperty)
            {
                return null;
            }

            // Gets value by Reflection
            try
            {
                logValue = (byte[])command.GetType().GetProperty(commandDefinition.ResponseProperty).GetValue(command, null);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            return logValue;
        }

        #endregion

        #region "Public Static Method"

        /// <summary>
        /// Creates instance of CommandBase.
        /// </summary>
        public static CommandBase CreateCommandBase(string commandClass)
        {
            try
            {
                // The assembly is loaded from the install folder path on every call.
                // CreateInstance gives null for an unknown type name, and a type that is not a
                // CommandBase throws on the cast, which the catch below turns into null.
                CommandBase cb = (CommandBase)Assembly.LoadFrom(Path.Combine(ApplicationInfo.InstallFolderPath, PROJECTOR_COMMUNICATOR_DLL_NAME))
                                               .CreateInstance(commandClass);
                
                return cb;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            
            return null;
        }

        #endregion
    }
}
