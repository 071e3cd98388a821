/*
 * French user-facing strings: a window title and two messages whose {0} takes a path.
 */
namespace CustomResolutionsManager.Properties {
    public static class Resources {
        public const string CRManagerTitle = "Gestionnaire Custom Resolutions";
        public const string MsgNotFoundPath = "Le chemin \"{0}\" est introuvable.";
        public const string MsgNotFoundDll = "Le dll \"{0}\" est introuvable.";
    }
}
