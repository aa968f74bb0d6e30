/*
 * Holds a fixed set of special session GUIDs, supporting membership checks and mapping a GUID to
 * its client software type.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.RemoteClient
{
	public class SpecialSessionIdDefinition
	{
		public static readonly Guid IXRITEC_SESSION_ID
			= new Guid( "ac614d48-3d0b-4faf-9a36-1eb28b4b0463" );

		private static readonly List<Guid> _allDefinitions = new List<Guid>()
		{
			IXRITEC_SESSION_ID,
		};

		public static List<Guid> AllSessionIdList
		{
			get
			{
				// A fresh copy each call, so callers can't alter the registry.
				return new List<Guid>( _allDefinitions );
			}
		}

		public static bool Has( Guid sessionId )
		{
			if ( _allDefinitions.Exists( item => item.Equals( sessionId ) ) )
			{
				return true;
			}
			return false;
		}

		public static ClientSoftwareType GetClientType( Guid sessionId )
		{
			if ( IXRITEC_SESSION_ID.Equals( sessionId ) )
			{
				return ClientSoftwareType.TALTERELBrowser;
			}

			// Any other GUID, including Guid.Empty, yields Unset.
			return ClientSoftwareType.Unset;
		}
	}
}
