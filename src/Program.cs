/*
 * Rewrites a generated C# file whose first-line comment holds a run counter, bumping it and
 * setting VersionData.Version to the revision argument, a dot, and the counter.
 */
using System;
using System.IO;

namespace VersionIncrementer
{
    class Program
    {
        const string CODE =
@"//{0}\\
using System;

public static class VersionData
{{
    public const string Version = ""{1}{0}"";
}}";

        static void Main(string[] args)
        {
            if (args.Length < 2) return;
            string filePath = args[0].Trim('\"');
            string revision = args[1];

            int oldRev = 0;
            using (var file = File.OpenText(filePath))
            {
                string contents = file.ReadToEnd();
                if (contents.StartsWith("//"))
                {
                    // The counter sits between the leading "//" and the first backslash; without
                    // "//" it starts at 0.
                    oldRev = Int32.Parse(contents.Substring(2, contents.IndexOf("\\") - 2));
                }
            }

            using (var file = File.CreateText(filePath))
            {
                // With old counter 4 and revision "1.2", this writes "//5\\" and Version "1.2.5".
                file.Write(string.Format(CODE, ++oldRev, revision + '.'));
            }
        }

    }
}
