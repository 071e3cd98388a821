// Tient lieu du service du gestionnaire Custom Resolutions, qui enregistre les plugins des projets.
namespace ManagerService {
    using System;
    using System.IO;
    using System.IO.Pipes;

    class Program {
        static void Main() {
            while (true) {
                using (var pipe = new NamedPipeServerStream("CustomResolutionsManager")) {
                    pipe.WaitForConnection();
                    var line = new StreamReader(pipe).ReadLine();
                    Console.WriteLine(line);
                    var exists = File.Exists(line.Split('|')[1]);
                    new StreamWriter(pipe) { AutoFlush = true }.WriteLine(exists ? string.Empty : "Le dll est introuvable.");
                }
            }
        }
    }
}
