/*
 * Two process-wide singletons keep registries of pipe notification clients and servers, keyed by
 * the pipe name that PipeCommon.GetPipeName derives from a connection. Both add methods reject a
 * name already present, so each name appears at most once. Callers register entries, then start,
 * stop or look them up by connection. Removing an entry stops it before dropping it from the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PipeNotificationCommunicator
{
    public class PipeNotificationClientManager
    {
        /// <summary>
        /// Lazy builds the single instance on first access to Instance; its default mode runs the
        /// factory once even if threads race.
        /// </summary>
        private static readonly Lazy<PipeNotificationClientManager> _instance = new Lazy<PipeNotificationClientManager>(() => new PipeNotificationClientManager());
        public static PipeNotificationClientManager Instance => _instance.Value;

        private readonly List<PipeNotificationClient> _clients = new List<PipeNotificationClient>();
        /// <summary>
        /// AsReadOnly wraps the live list, so callers see later adds and removes but cannot change
        /// the list themselves.
        /// </summary>
        public IReadOnlyList<PipeNotificationClient> Clients => _clients.AsReadOnly();

        private PipeNotificationClientManager() { }

        public bool AddClient(PipeNotificationClient client)
        {
            if (client == null) return false;
            // A second client with the same PipeName is rejected with false, and the registered
            // one is kept.
            if (_clients.Any(c => c.PipeName == client.PipeName)) return false;
            _clients.Add(client);
            return true;
        }
        public bool AddClient(PipeConnection connection)
        {
            // A GenericPipeNotificationClient wraps the connection only when its derived pipe name
            // is not yet registered.
            if (_clients.Any(c => c.PipeName == PipeCommon.GetPipeName(connection))) return false;
            var client = new GenericPipeNotificationClient(connection);
            _clients.Add(client);
            return true;
        }

        public bool RemoveClient(PipeConnection connection)
        {
            var sPipeName = PipeCommon.GetPipeName(connection);
            var client = _clients.FirstOrDefault(c => c.PipeName == sPipeName);
            if (client == null) return false;
            // Stopping before removal keeps a client from running after the manager no longer
            // tracks it.
            client.Stop();
            _clients.Remove(client);
            return true;
        }

        public void StartAll()
        {
            foreach (var client in _clients)
            {
                // An exception from one client is discarded so the remaining clients still get
                // started.
                try { client.Start(); }
                catch (Exception) { }
            }
        }

        public void StopAll()
        {
            // Unlike StartAll, an exception from Stop ends the loop, leaving later clients
            // unstopped.
            foreach (var client in _clients)
                client.Stop();
        }

        public void RestartAll()
        {
            StopAll();
            StartAll();
        }

        public PipeNotificationClient GetClientByConnection(PipeConnection conn)
        { 
            var sPipeName = PipeCommon.GetPipeName(conn); 
            return _clients.FirstOrDefault(s => s.PipeName == sPipeName); 
        }
        
        public T GetClientByConnection<T>(PipeConnection conn) where T : PipeNotificationClient
        {
            var sPipeName = PipeCommon.GetPipeName(conn);
            // The as cast gives null both when no name matches and when the match is not a T.
            return _clients.FirstOrDefault(s => s.PipeName == sPipeName) as T;
        }

        /// <summary>
        /// The filter is deferred, so IsConnected is read when the result is enumerated, not when
        /// this is called.
        /// </summary>
        public IEnumerable<PipeNotificationClient> GetConnectedClients() => _clients.Where(c => c.IsConnected);
    }

    public class PipeNotificationServerManager
    {
        private static readonly Lazy<PipeNotificationServerManager> _instance = new Lazy<PipeNotificationServerManager>(() => new PipeNotificationServerManager());
        public static PipeNotificationServerManager Instance => _instance.Value;

        private readonly List<PipeNotificationServer> _servers = new List<PipeNotificationServer>();
        public IReadOnlyList<PipeNotificationServer> Servers => _servers.AsReadOnly();

        private PipeNotificationServerManager() { }

        public bool AddServer(PipeConnection connection)
        {
            if (_servers.Any(s => s.PipeName == PipeCommon.GetPipeName(connection))) return false;
            var server = new PipeNotificationServer(connection);
            _servers.Add(server);
            return true;
        }

        public bool RemoveServer(PipeConnection connection)
        {
            var name = PipeCommon.GetPipeName(connection);
            var server = _servers.FirstOrDefault(s => s.PipeName == name);
            if (server == null) return false;
            server.Stop();
            _servers.Remove(server);
            return true;
        }

        public void StartAll()
        {
            foreach (var server in _servers)
            {
                try { server.Start(); }
                catch (Exception) { }
            }
        }

        public void StopAll()
        {
            foreach (var server in _servers)
                try { server.Stop(); }
                catch (Exception) { }
        }

        public PipeNotificationServer GetServerByConnection(PipeConnection conn)
        {
            var name = PipeCommon.GetPipeName(conn);
            return _servers.FirstOrDefault(s => s.PipeName == name);
        }
    }
}
