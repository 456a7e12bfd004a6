// Stand-in for Siemens' Sinumerik OPC UA client API (SinumerikOpcUaAPI.Server) and the controller
// behind it: a simulated Sinumerik per endpoint URL, with its user and password, node values,
// file system and selected program. The machines come from machines.json ("Sinumerik"); a test may
// add its own to SimulatedSinumerik.Machines.
using Opc.Ua;
using Opc.Ua.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SinumerikOpcUaAPI
{
    public class SimulatedSinumerik
    {
        public const string SelectedProgramNode = "ns=2;s=/Channel/ProgramInfo/selectedWorkPProg";

        public static Dictionary<string, SimulatedSinumerik> Machines { get; } = SimulatedMachines.Load<SimulatedSinumerik>("Sinumerik");

        public string User { get; set; } = "OpcUaClient";
        public string Password { get; set; } = "12345678";
        /// <summary>Node values by node id, e.g. "ns=2;s=/Plc/DB1.DBW0".</summary>
        public Dictionary<string, string> Nodes { get; set; } = new Dictionary<string, string>();
        /// <summary>Folders of the file system, without a trailing "/".</summary>
        public List<string> Dirs { get; set; } = new List<string>();
        /// <summary>Files by full path; in machines.json their contents are base64.</summary>
        public Dictionary<string, byte[]> Files { get; set; } = new Dictionary<string, byte[]>();
        /// <summary>Rights granted by GiveUserAccess.</summary>
        public List<string> Rights { get; set; } = new List<string>();
    }

    public class Server
    {
        public class MethodCallResult
        {
            public string status { get; set; }
        }

        public Session Session { get; private set; }

        /// <summary>
        /// In this stub the event is never raised. An OPC UA client session raises its keep-alive
        /// notifications periodically while connected.
        /// </summary>
        public event KeepAliveEventHandler KeepAliveNotification;

        public ApplicationDescriptionCollection FindServers(string url)
        {
            var servers = new ApplicationDescriptionCollection();
            if (SimulatedSinumerik.Machines.ContainsKey(url))
            {
                var server = new ApplicationDescription();
                server.DiscoveryUrls.Add(url);
                servers.Add(server);
            }
            return servers;
        }

        public EndpointDescriptionCollection GetEndpoints(string url)
        {
            var endpoints = new EndpointDescriptionCollection();
            if (SimulatedSinumerik.Machines.ContainsKey(url))
                endpoints.Add(new EndpointDescription { EndpointUrl = url });
            return endpoints;
        }

        /// <summary>
        /// In this stub, the security flag is ignored and no secure channel or certificate exchange
        /// takes place, unlike a real OPC UA connection with security on.
        /// </summary>
        public void Connect(EndpointDescription endpoint, bool security, string user, string password)
        {
            if (!SimulatedSinumerik.Machines.TryGetValue(endpoint.EndpointUrl, out var found))
                throw new Exception("BadNotConnected");
            if (found.User != user || found.Password != password)
                throw new Exception("BadUserAccessDenied");
            Session = new Session(endpoint.EndpointUrl);
        }

        public void Disconnect() => Session.Connected = false;

        /// <summary>The machine at the session's endpoint now.</summary>
        private SimulatedSinumerik Machine()
        {
            if (Session == null || !Session.Connected || !SimulatedSinumerik.Machines.TryGetValue(Session.ConfiguredEndpoint, out var machine))
                throw new Exception("BadSessionClosed");
            return machine;
        }

        public List<string> ReadValues(List<string> nodeIds)
        {
            var nodes = Machine().Nodes;
            return nodeIds.Select(n => nodes.TryGetValue(n, out var v) ? v : throw new Exception("BadNodeIdUnknown: " + n)).ToList();
        }

        public void WriteValues(List<string> values, List<string> nodeIds)
        {
            var nodes = Machine().Nodes;
            var unknown = nodeIds.FirstOrDefault(n => !nodes.ContainsKey(n));
            if (unknown != null)
                throw new Exception("BadNodeIdUnknown: " + unknown);
            for (int i = 0; i < nodeIds.Count; i++)
                nodes[nodeIds[i]] = values[i];
        }

        /// <summary>
        /// This stub reads the local disk of the running program, not the simulated machine's
        /// Files. The real API fetches the file from the controller.
        /// </summary>
        public byte[] ReadFile(string path) => File.ReadAllBytes(path);

        private static MethodCallResult Result(bool good, string bad) => new MethodCallResult { status = good ? "Good" : bad };

        private static string Folder(string path) => path.Substring(0, Math.Max(0, path.LastIndexOf('/')));

        public MethodCallResult MethodCallCopyFileToServer(string method, string path, byte[] data, bool open)
        {
            var m = Machine();
            if (!m.Dirs.Contains(Folder(path)) || !open && !m.Files.ContainsKey(path))
                return Result(false, "BadNotFound");
            m.Files[path] = open ? data.ToArray() : m.Files[path].Concat(data).ToArray();
            return Result(true, null);
        }

        /// <summary>
        /// In this stub, channel is ignored and the selection always goes to the one
        /// SelectedProgramNode, whereas Sinumerik selects the program in the channel given.
        /// </summary>
        public MethodCallResult MethodCallSelectProgram(string path, uint channel)
        {
            var m = Machine();
            if (!m.Files.ContainsKey(path))
                return Result(false, "BadNotFound");
            m.Nodes[SimulatedSinumerik.SelectedProgramNode] = path;
            return Result(true, null);
        }

        public MethodCallResult MethodCallDeleteFile(string path) => Result(Machine().Files.Remove(path), "BadNotFound");

        public MethodCallResult MethodCallCreateNewFile(string dir, string name, bool overwrite)
        {
            var m = Machine();
            string path = dir.TrimEnd('/') + "/" + name;
            if (!m.Dirs.Contains(dir.TrimEnd('/')))
                return Result(false, "BadNotFound");
            if (m.Files.ContainsKey(path) && !overwrite)
                return Result(false, "BadAlreadyExists");
            m.Files[path] = new byte[0];
            return Result(true, null);
        }

        public MethodCallResult MethodCallCreateNewDir(string dir, string name)
        {
            var m = Machine();
            string path = dir.TrimEnd('/') + "/" + name;
            if (!m.Dirs.Contains(dir.TrimEnd('/')) || m.Dirs.Contains(path))
                return Result(false, "BadInvalidArgument");
            m.Dirs.Add(path);
            return Result(true, null);
        }

        public ReferenceDescriptionCollection BrowseNode(string nodeId)
        {
            var m = Machine();
            string dir = nodeId.Substring(nodeId.IndexOf(";s=") + 3).TrimEnd('/');
            var children = new ReferenceDescriptionCollection();
            children.AddRange(m.Dirs.Concat(m.Files.Keys).Where(p => Folder(p) == dir)
                .Select(p => new ReferenceDescription { DisplayName = p.Substring(dir.Length + 1) }));
            return children;
        }

        public MethodCallResult MethodCall(string method, string[] args)
        {
            var m = Machine();
            if (method != "/Methods/GiveUserAccess")
                return Result(false, "BadMethodInvalid");
            if (args[0] != m.User)
                return Result(false, "BadUserAccessDenied");
            if (!m.Rights.Contains(args[1]))
                m.Rights.Add(args[1]);
            return Result(true, null);
        }
    }
}
