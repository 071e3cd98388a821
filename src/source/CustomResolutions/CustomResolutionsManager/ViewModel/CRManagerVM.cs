/*
 * Wraps a CRManager and changes its project map only when the path names a readable assembly.
 */
namespace CustomResolutionsManager.ViewModel {
    using CustomResolutionsManager.Model;
    using System;
    using System.Reflection;

    public class CRManagerVM {
        public CRManager CRManager { get; }

        public CRManagerVM(CRManager manager, bool loadPlugins) {
            CRManager = manager ?? new CRManager();
        }

        public bool ReplaceProject(string project, string pathDll, out string error) {
            try {
                // Reads only assembly metadata; a missing or non-assembly file throws, and its
                // message becomes error.
                AssemblyName.GetAssemblyName(pathDll);
            }
            catch (Exception ex) {
                error = ex.Message;
                return false;
            }
            // Kept in memory until SaveAll.
            CRManager.Projects[project] = pathDll;
            error = string.Empty;
            return true;
        }
    }
}
