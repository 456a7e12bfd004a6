/*
 * Carries the parameters of one request: device and connection details, program and path names, an
 * address with a value and type, and a tool number. All are strings except toolNo, which is a
 * ushort.
 */
namespace RequestServer.HttpServer
{
    public class RequestBody
    {
        public string deviceType { get; set; }
        public string machineName { get; set; }
        public string port { get; set; }
        public string prgName { get; set; }
        public string serverUrl { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string path { get; set; }
        public string address { get; set; }
        public string value { get; set; }
        public string type { get; set; }
        public ushort toolNo { get; set; }
    }
}
