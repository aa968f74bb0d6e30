/*
 * Definition for a part whose usage is compared against an upper limit. It carries a numeric
 * threshold, an alternative set of threshold conditions, and the messages to show.
 * PartsDefinitionFactory creates it for cleaning, replace, overhaul and continuous-operation
 * types. PreWarningPartsDefinition extends it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALTEREL.ModelInformation
{
	[Serializable]
	[XmlInclude(typeof(PreWarningPartsDefinition))]
	public class UpperLimitPartsDefinition : PartsDefinition
	{
		/// <summary>
		/// ParseThresholdValue yields either a number or a condition id, and this class has a field
		/// for each.
		/// </summary>
		private double _upperThreshold;
		private string _detailMessageId;
		private List<string> _procedureMessegeId = new List<string>();
		private Conditions _thresholdConditions;

		public double UpperThreshold
		{
			get { return _upperThreshold; }
			set { _upperThreshold = value; }
		}

		public string DetailMessageId
		{
			get { return _detailMessageId; }
			set { _detailMessageId = value; }
		}

		public List<string> ProcedureMessageId
		{
			// Never returns null. A null assignment becomes an empty list.
			get { return _procedureMessegeId ?? new List<string>(); }
			set { _procedureMessegeId = value ?? new List<string>(); }
		}

		public Conditions ThresholdConditions
		{
			get { return _thresholdConditions; }
			set { _thresholdConditions = value; }
		}
	}
}
