/*
 * Ordered bindings that never expose null: assigning null stores an empty list, and the getter
 * returns the live list, so items added through it persist.
 */
using System.Collections.Generic;

namespace Privatra.Snmp
{
    public class VarBindList
    {
        private List<VarBind> _valuableBindings = new List<VarBind>();

        public List<VarBind> ValuableBindings
        {
            get
            {
                return _valuableBindings ?? new List<VarBind>();
            }
            set
            {
                _valuableBindings = value ?? new List<VarBind>();
            }
        }
    }
}
