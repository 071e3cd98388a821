// Tient lieu de la bibliothèque SimplesNet : droits d'accès des autres utilisateurs sur un fichier.
namespace SimplesNet {
    using System.IO;

    public static class FileHelper {
        public static void GrantAccess(string path, bool read, bool write, bool execute) {
            File.SetUnixFileMode(path, File.GetUnixFileMode(path)
                | (read ? UnixFileMode.OtherRead : UnixFileMode.None)
                | (write ? UnixFileMode.OtherWrite : UnixFileMode.None)
                | (execute ? UnixFileMode.OtherExecute : UnixFileMode.None));
        }
    }
}
