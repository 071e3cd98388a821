/*
 * Runs the CustomResolutionsService tool as a child dotnet process on a temporary project folder,
 * then checks the exit codes, the copied dlls and the registrations it saved.
 */
namespace Tests {
    using CustomResolutionsManager.Model;
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    public class ProgramTests {
        /// <summary>
        /// Blocks until the tool exits and returns its exit code.
        /// </summary>
        static int Run(string pathDll, string projectPath) {
            var tool = Path.Combine(AppContext.BaseDirectory, "CustomResolutionsService.dll");
            var process = Process.Start("dotnet", new[] { tool, "/pathdll:" + pathDll, "/projectpath:" + projectPath });
            process.WaitForExit();
            return process.ExitCode;
        }

        [Fact]
        public void Main_CopiesTheDllUnderAFreeNameAndRegistersIt() {
            var projectPath = Directory.CreateTempSubdirectory().FullName;
            var pathDll = typeof(CRManager).Assembly.Location;
            var second = Path.Combine(projectPath, "CustomResolutionsManager1.dll");
            Assert.Equal(0, Run(pathDll, projectPath));
            // A second run with the same dll must copy it to the next free name, with suffix 1.
            Assert.Equal(0, Run(pathDll, projectPath));
            Assert.True(File.Exists(second));
            var text = Path.Combine(projectPath, "notes.txt");
            File.WriteAllText(text, "texte");
            // A non-assembly fails with exit code 1 and keeps the earlier registration.
            Assert.Equal(1, Run(text, projectPath));
            Assert.Equal(second, new CRManager().Projects[Path.GetFileName(projectPath)]);
            Assert.Equal(0, Run(pathDll, projectPath + "/"));
            Assert.EndsWith("2.dll", new CRManager().Projects[Path.GetFileName(projectPath)]);
        }
    }
}
