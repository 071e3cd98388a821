/*
 * Keeps a project-to-dll-path map in CRManager.json beside the application. The map is read when
 * an instance is created and written back whole by SaveAll.
 */
namespace CustomResolutionsManager.Model {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.Json;

    public class CRManager {
        public static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "CRManager.json");

        /// <summary>
        /// A missing file gives an empty map.
        /// </summary>
        public Dictionary<string, string> Projects { get; } = File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        public void SaveAll() {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Projects));
        }
    }
}
