/*
 * Gathers display values for one projector: address, status, message and, for the Pjlink and Mis
 * groups, a port number, a connection maximum and a list of ConnectionInfo entries. Every value is
 * a string that starts empty.
 */
namespace BRIROREN.View
{
	using System.Collections.Generic;


	public class ProjectorNetworkInfo
	{
		private string _projectorIPAddress = string.Empty;

		public string ProjectorIPAddress
		{
			get { return _projectorIPAddress; }
			set { _projectorIPAddress = value; }
		}

		private string _status = string.Empty;

		public string Status
		{
			get { return _status; }
			set { _status = value; }
		}

		private string _msg = string.Empty;

		public string Msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		private string _pjlink_ConnectionMax = string.Empty;

		/// <summary>
		/// Ports and maximums are plain strings with no range check, so "0" or non-numeric text is
		/// stored as given and callers must parse it.
		/// </summary>
		private string _pjlink_PortNo = string.Empty;

		public string Pjlink_PortNo
		{
			get { return _pjlink_PortNo; }
			set { _pjlink_PortNo = value; }
		}

		public string Pjlink_ConnectionMax
		{
			get { return _pjlink_ConnectionMax; }
			set { _pjlink_ConnectionMax = value; }
		}

		private string _pjlink_Connection = string.Empty;

		/// <summary>
		/// Starts as an empty list, so an unset LstPjlink_Connection gives zero entries rather than
		/// null; the setter can replace it.
		/// </summary>
		private List<ConnectionInfo> _lstPjlink_Connection = new List<ConnectionInfo>();

		public List<ConnectionInfo> LstPjlink_Connection
		{
			get { return _lstPjlink_Connection; }
			set { _lstPjlink_Connection = value; }
		}

		private string _mis_PortNo = string.Empty;

		public string Mis_PortNo
		{
			get { return _mis_PortNo; }
			set { _mis_PortNo = value; }
		}

		private string _mis_ConnectionMax = string.Empty;

		public string Mis_ConnectionMax
		{
			get { return _mis_ConnectionMax; }
			set { _mis_ConnectionMax = value; }
		}

		/// <summary>
		/// Follows the same rule as the Pjlink list.
		/// </summary>
		private List<ConnectionInfo> _lstMis_Connection = new List<ConnectionInfo>();

		public List<ConnectionInfo> LstMis_Connection
		{
			get { return _lstMis_Connection; }
			set { _lstMis_Connection = value; }
		}


		private string _open_port_list = string.Empty;

	}
}
