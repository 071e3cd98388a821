/*
 * Copies a plugin DLL named on the command line into a project folder under a numbered name, then
 * registers that copy for the project named by the folder's last path segment. Parse_For_Key fills
 * the two paths. If either path does not exist, or registration fails, an error goes to
 * MessageCenterClient and the process exits with code 1. Registration uses ManagerServiceClient
 * when IsInit is true, otherwise a local CRManagerVM that replaces the project and saves.
 */
namespace CustomResolutionsService {
    using CustomResolutionsManager.Model;
    using CustomResolutionsManager.Properties;
    using CustomResolutionsManager.ViewModel;
    using MessageCenterNet.Enum;
    using MessageCenterNet.Model;
    using SimplesNet;
    using System;
    using System.IO;
    using System.Linq;

    class Program {
        /// <summary>
        ///  Ajoute un dll au gestionnaire de plugin
        /// </summary>
        /// <param name="args">/pathdll: chemin du dll avec le plugin : ".../myproject/bin/release/myproject.dll"
        /// /projectpath: chemin du projet : ".../myproject/bin/release/"</param>
        static void Main(string[] args) {
            if (args != null && args.Any()) {
                string _path_dll = "";
                string _project_path = "";
                // Each argument is tested against both keys, so if a key is given more than once,
                // the last occurrence wins.
                foreach (var item in args) {
                    Parse_For_Key(item, "pathdll", ref _path_dll);
                    Parse_For_Key(item, "projectpath", ref _project_path);
                }
                // When either key is absent, Main returns without doing anything, leaving exit
                // code 0.
                if (!string.IsNullOrWhiteSpace(_project_path) && !string.IsNullOrWhiteSpace(_path_dll)) {
                    if (!Directory.Exists(_project_path)) {
                        MessageCenterClient.SendMessage(MessageType.Error, Resources.CRManagerTitle, string.Format(Resources.MsgNotFoundPath, _project_path));
                        System.Environment.Exit(1);
                        return;
                    }
                    if (!File.Exists(_path_dll)) {
                        MessageCenterClient.SendMessage(MessageType.Error, Resources.CRManagerTitle, string.Format(Resources.MsgNotFoundDll, _path_dll));
                        System.Environment.Exit(1);
                        return;
                    }
                    // Picks the first numbered name not already in the project folder, so existing
                    // copies are never overwritten: plugin.dll becomes plugin0.dll, or plugin1.dll
                    // if plugin0.dll exists.
                    var I = 0;
                    string filename = string.Format("{0}{1}{2}", Path.GetFileNameWithoutExtension(_path_dll), I, Path.GetExtension(_path_dll));
                    while (File.Exists(Path.Combine(_project_path, filename))) {
                        filename = string.Format("{0}{1}{2}", Path.GetFileNameWithoutExtension(_path_dll), I, Path.GetExtension(_path_dll));
                        I++;
                    }
                    File.Copy(_path_dll, Path.Combine(_project_path, filename));
                    FileHelper.GrantAccess(Path.Combine(_project_path, filename), true, false, false);
                    var _client = new ManagerServiceClient();
                    var _error = string.Empty;
                    if (_client.IsInit) {
                        // The project name is the last segment of the project path once a trailing
                        // separator is trimmed, so C:\p\bin\release\ yields release.
                        if (!_client.RegUpdatePlugin(Path.GetFileName(Path.TrimEndingDirectorySeparator(_project_path)), Path.Combine(_project_path, filename), out _error)) {
                            MessageCenterClient.SendMessage(MessageType.Error, Resources.CRManagerTitle, _error);
                            System.Environment.Exit(1);
                            return;
                        }
                    }
                    else {
                        var vm = new CRManagerVM(null, false);
                        var value = vm.ReplaceProject(Path.GetFileName(Path.TrimEndingDirectorySeparator(_project_path)), Path.Combine(_project_path, filename), out _error);
                        // Saving runs before the result is checked, so it happens whether or not
                        // the replacement succeeded.
                        vm.CRManager.SaveAll();
                        if (!value) {
                            MessageCenterClient.SendMessage(MessageType.Error, Resources.CRManagerTitle, _error);
                            System.Environment.Exit(1);
                        }
                    }
                }
            }
        }

        static void Parse_For_Key(string _arg, string key, ref string value) {
            // Matching is case-insensitive: /PathDll:"C:\a.dll" matches pathdll and yields
            // C:\a.dll with its double quotes trimmed. When the prefix does not match, value is
            // left as it was.
            var query = string.Format("/{0}:", key).ToLowerInvariant();
            if (_arg.ToLowerInvariant().StartsWith(query)) {
                value = _arg.Substring(query.Length).Trim(new char[] { '\"' });
            }
        }
    }
}
