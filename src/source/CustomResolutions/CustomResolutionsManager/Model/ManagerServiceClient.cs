/*
 * Talks to the plugin registration service over the local named pipe CustomResolutionsManager. The
 * constructor tries to connect for 500 ms and sets IsInit, then each RegUpdatePlugin call sends
 * one line and reads one reply.
 */
namespace CustomResolutionsManager.Model {
    using System;
    using System.IO;
    using System.IO.Pipes;

    public class ManagerServiceClient {
        readonly NamedPipeClientStream pipe = new NamedPipeClientStream("CustomResolutionsManager");

        public bool IsInit { get; }

        public ManagerServiceClient() {
            try {
                pipe.Connect(500);
                IsInit = true;
            }
            catch (TimeoutException) {
            }
        }

        public bool RegUpdatePlugin(string project, string pathDll, out string error) {
            new StreamWriter(pipe) { AutoFlush = true }.WriteLine("{0}|{1}", project, pathDll);
            // An empty reply, or null when the pipe closes, counts as success.
            error = new StreamReader(pipe).ReadLine();
            return string.IsNullOrEmpty(error);
        }
    }
}
