// Stand-in for the OPC UA stack (Opc.Ua, Opc.Ua.Client): only the types and members that
// DeviceOPCUat and OpcUaServer use. No registry serves the stack; the session talks to the
// simulated Sinumerik of SinumerikServer.cs, in memory.
using System.Collections.Generic;

namespace Opc.Ua
{
    public class NodeId
    {
        private readonly string identifier;
        private readonly ushort namespaceIndex;

        public NodeId(string identifier, ushort namespaceIndex)
        {
            this.identifier = identifier;
            this.namespaceIndex = namespaceIndex;
        }

        public override string ToString() => "ns=" + namespaceIndex + ";s=" + identifier;
    }

    public class ServiceResult
    {
        public uint StatusCode { get; set; }

        /// <summary>A status is bad when its severity bit (the highest) is set.</summary>
        public static bool IsBad(ServiceResult status) => status != null && (status.StatusCode & 0x80000000) != 0;
    }

    public class ApplicationDescription
    {
        public List<string> DiscoveryUrls { get; } = new List<string>();
    }

    public class ApplicationDescriptionCollection : List<ApplicationDescription> { }

    public class EndpointDescription
    {
        public string EndpointUrl { get; set; }
    }

    public class EndpointDescriptionCollection : List<EndpointDescription> { }

    public class ReferenceDescription
    {
        public string DisplayName { get; set; }
    }

    public class ReferenceDescriptionCollection : List<ReferenceDescription> { }
}

namespace Opc.Ua.Client
{
    public class Session
    {
        internal Session(string endpoint) { ConfiguredEndpoint = endpoint; }

        public bool Connected { get; internal set; } = true;

        public string ConfiguredEndpoint { get; }

        public void Reconnect() => Connected = true;
    }

    public class KeepAliveEventArgs
    {
        public ServiceResult Status { get; set; }
    }

    public delegate void KeepAliveEventHandler(Session session, KeepAliveEventArgs e);
}
