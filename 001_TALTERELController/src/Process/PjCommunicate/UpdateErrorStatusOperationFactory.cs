/*
 * Builds the error-status operations a model needs. A fixed table maps each error type to an
 * operation class resolved by name. An instance is created only when one of the model's self-check
 * bit definitions carries that type. All resolution happens at class initialisation, and creation
 * happens per call.
 */
using System.Collections.Generic;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
	public class UpdateErrorStatusOperationFactory
	{
        /// <summary>
        /// Types are looked up by full name once, when the class is initialised; Type.GetType
        /// returns null for a name it cannot resolve.
        /// </summary>
        private static readonly Dictionary<ErrorType,System.Type> _table_operation = new Dictionary<ErrorType, System.Type>()
        {
            {ErrorType.Fan,    System.Type.GetType("TALTEREL.Controller.Process.PjCommunicate.UpdateErrorStatusFanOperation")},
            {ErrorType.NoSignal,    System.Type.GetType("TALTEREL.Controller.Process.PjCommunicate.UpdateErrorStatusNoSignalOperation")},
            {ErrorType.InputVoltage,    System.Type.GetType("TALTEREL.Controller.Process.PjCommunicate.UpdateErrorStatusInputVoltageOperation")},
            {ErrorType.QpdlAlert1,    System.Type.GetType("TALTEREL.Controller.Process.PjCommunicate.UpdateErrorStatusQuadPixelDriveOperation")},
        };

        public static List<UpdateErrorStatusOperationBase> CreateList(ModelInfo model)
        {
            // A model without self-check bit info gets an empty definition list, so the returned
            // list is empty.
            var def_list = (model.SelfCheckBitInfo != null) ? model.SelfCheckBitInfo.BitList : new List<SelfCheckBitDefinition>();

            var operation_list = new List<UpdateErrorStatusOperationBase>();

            // An exception in any iteration ends the whole loop after being logged; operations
            // already added are still returned.
            try
            {
                foreach (var type in _table_operation.Keys)
                {
                    // Bitwise test: a definition matches when all bits of the table key are set in
                    // its ErrorType, so a key also matches definitions that combine it with other
                    // flags.
                    if (def_list.Find(item => type == (type & item.ErrorType)) != null)
                    {
                        var obj = System.Activator.CreateInstance(_table_operation[type]);

                        // Instances that do not derive from UpdateErrorStatusOperationBase are
                        // dropped without a log entry.
                        if (obj is UpdateErrorStatusOperationBase)
                        {
                            operation_list.Add(obj as UpdateErrorStatusOperationBase);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }

            return operation_list;
        }
    }
}
