/*
 * Runs the program's entry point in-process on temporary files, then checks that two runs raise
 * the count and the version, and that failing runs leave the file unchanged.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace VersionIncrementer.Tests
{
    public class ProgramTests
    {
        // Starts the program's Main with these arguments, as the program is started.
        static void Run(params string[] args)
        {
            // Wrapping args in an object array passes it as Main's one string[] parameter, and
            // Invoke wraps anything Main throws in TargetInvocationException.
            Assembly.Load("VersionIncrementer").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void EachRunRaisesTheCountInLineOneAndTheVersion()
        {
            string path = Path.GetTempFileName();
            Run(path, "7");
            // The second run quotes the path, which must still reach the same file.
            Run("\"" + path + "\"", "7");
            string contents = File.ReadAllText(path);
            File.Delete(path);
            // The literal is //2 then two backslashes: two runs on an empty file.
            Assert.StartsWith("//2\\\\", contents);
            Assert.Contains("Version = \"7.2\";", contents);
        }

        [Fact]
        public void MissingArgumentsOrNoNumberInLineOneLeaveTheFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "//x\\\\");
            Run();
            Run(path);
            // ThrowsAny also matches the TargetInvocationException wrapper.
            Assert.ThrowsAny<Exception>(() => Run(path, "7"));
            string contents = File.ReadAllText(path);
            File.Delete(path);
            Assert.Equal("//x\\\\", contents);
        }
    }
}
