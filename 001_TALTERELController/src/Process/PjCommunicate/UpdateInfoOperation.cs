/*
 * Base operation that refreshes a list of projector internal data items. CreateCommand builds one
 * command per item from the model's command definitions and merges items that need the same
 * command. _commandDictionary records which command serves each data id. Update reads values from
 * those same command objects, so CreateCommand must run first, and then runs the optional
 * calculator. Each public entry point logs exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Privatra.Comm.Projector;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

using NtComm = Privatra.Comm.Projector.NtControl;


namespace TALTEREL.Controller.Process.PjCommunicate
{
	using TALTEREL.Controller.AdvanceWarning.Calculator;

	internal class UpdateInfoOperation
    {
		/// <summary>
		/// Set only by the two-argument constructor; when present it runs after every data update.
		/// </summary>
		private CalculatorBase _calculator;
		protected List<ProjectorInternalData> _internalDataList = new List<ProjectorInternalData>();
		/// <summary>
		/// Filled by GetCommandList and read by the update methods; several ids can point to one
		/// shared command object.
		/// </summary>
		protected Dictionary<InternalDataId, CommandBase> _commandDictionary = new Dictionary<InternalDataId, CommandBase>();

		public UpdateInfoOperation(List<ProjectorInternalData> dataList)
		{
			// The list is stored as given, so updates land in the caller's own item objects.
			_internalDataList = dataList;
		}

		public UpdateInfoOperation(List<ProjectorInternalData> dataList, CalculatorBase calculator)
			: this(dataList)
		{
			_calculator = calculator;
		}

		public List<CommandBase> CreateCommand(DeviceInfoBase projectorInfo)
		{
			var commands = new List<CommandBase>();

			try
			{
				commands = CreateCommandList(projectorInfo);
			}
			catch (Exception e)
			{
				// On an exception an empty list is returned, so no commands are produced for that
				// call.
				Logger.Instance.WriteTrace(e);
			}

			return commands;
		}

		public void Update(
			DeviceInfoBase projector,
			List<CommandBase> commands)
		{
			try
			{
				UpdateInternalData(projector, commands);

				// The calculator runs only if one was supplied and only after the data refresh
				// succeeded; an exception from UpdateInternalData skips it.
				if (_calculator != null)
				{
					var is_faile_safe_ac_power = false;

					// The flag passed to the calculator is true exactly when InputVoltage is among
					// the ids registered for this operation.
					if(_commandDictionary.ContainsKey(InternalDataId.InputVoltage))
					{
						is_faile_safe_ac_power = true;
					}

					_calculator.Calculate(projector, is_faile_safe_ac_power);
				}
			}
			catch (Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}
		}

		public List<ErrorStatus> GetErrorStatus(DeviceInfoBase projector)
		{
			try
			{
				// Exceptions from the override are logged and turned into an empty list.
				return GetInternalErrorStatus(projector);
			}
			catch (Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}

			return new List<ErrorStatus>();
		}

		protected virtual List<CommandBase> CreateCommandList(DeviceInfoBase projectorInfo)
		{
			var ids = _internalDataList.ConvertAll(item => item.Id);
			
			// By default commands are built for every tracked item; subclasses add to or adjust
			// the returned list.
			return GetCommandList(projectorInfo.ModelInformation);
		}

		protected virtual void UpdateInternalData(
			DeviceInfoBase projectorInfo,
			List<CommandBase> commands)
		{
			foreach (var internalData in _internalDataList)
			{
				try
				{
					var definition = projectorInfo.ModelInformation.Commands.List.Find(item => item.DataId == internalData.Id);

					// Items are updated independently, so a missing dictionary entry or failing
					// conversion for one is ignored and the rest still update.
					PjCommUtility.SetInternalDataValue(internalData, definition, _commandDictionary[internalData.Id]);
				}
				catch
				{ 
					// ignore execption
				}
			}
		}

		protected virtual List<ErrorStatus> GetInternalErrorStatus(DeviceInfoBase projectorInfo)
		{
			// By default no errors are reported; subclasses override this.
			return new List<ErrorStatus>();
		}

		protected List<CommandBase> GetCommandList(ModelInfo info)
		{
			var commands = new List<CommandBase>();
			foreach (var data in _internalDataList)
			{
				try
				{
					// An item with no buildable command, or whose processing throws, is skipped
					// silently.
					var definition = info.Commands.List.Find(item => item.DataId == data.Id);
					var command = PjCommUtility.CreateCommandBase(definition);
					if (command == null)
					{
						continue;
					}

					// Only the first command registered for an id is added here.
					if (!_commandDictionary.ContainsKey(data.Id))
					{
						_commandDictionary.Add(data.Id, command);
					}

					// Commands of the same type, and with equal set-property values when the
					// definition uses one, are merged. Only the first goes into the list and this
					// id is pointed at it, e.g. two ids whose definitions build the same query
					// type with the same set value share one command.
					if (!commands.Exists(item => isMatchCommand(definition, item, command)))
					{
						commands.Add(command);
					}
					else
					{
						_commandDictionary[data.Id] = commands.Find(item => isMatchCommand(definition, item, command));
					}
				}
				catch (Exception)
				{
				}
			}
			return commands;
		}

		private bool isMatchCommand(CommandDefinition commandDef, CommandBase list_item, CommandBase add_command)
		{
			// The definition of the item being added decides whether the set property is compared.
			if (list_item.GetType() != add_command.GetType())
			{
				return false;
			}

			if (commandDef.UseSetProperty && !isMatchPropertyValue(commandDef.SetProperty, list_item, add_command))
			{
				return false;
			}

			return true;
		}

		private bool isMatchPropertyValue(string property, CommandBase list_item, CommandBase add_command)
		{
			try
			{
				// Both values are read by reflection; an unknown property name or a null value on
				// the listed command throws, is logged, and counts as no match.
				Object list_value = list_item.GetType().GetProperty(property).GetValue(list_item, null);
				Object add_value  = add_command.GetType().GetProperty(property).GetValue(add_command, null);

				// Equals uses the value's own equality, so boxed values of equal type and content
				// match.
				if (list_value.Equals(add_value))
				{
					return true;
				}
			}
			catch (Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}

			return false;
		}
	}
}
