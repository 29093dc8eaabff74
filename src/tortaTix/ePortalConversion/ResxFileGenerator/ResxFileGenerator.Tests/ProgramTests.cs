/*
 * Tests the ResxFileGenerator console program end to end by invoking its Main through reflection
 * and checking its printed messages and the resx files it writes. A fact checks that string
 * entries are written into Japanese and French copies of the resx file. A theory checks the
 * messages printed when there is no folder or no resx file.
 */
using Google.API.Translate;
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using Xunit;
namespace ResxFileGenerator.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random working
        /// folder.
        /// </summary>
        readonly string workDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The second argument is rooted, so Path.Combine returns it unchanged and this is always
        /// C:\Conversion, whatever workDir is.
        /// </summary>
        string Conversion => Path.Combine(workDir, @"C:\Conversion");

        // Runs the program's own Main in workDir, with no input, and returns what it printed
        string Run()
        {
            Directory.CreateDirectory(workDir);
            Environment.CurrentDirectory = workDir;
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(""));
            // Main is static and non-public, so it is found by reflection and invoked with an
            // empty argument array.
            var main = Assembly.Load("ResxFileGenerator").GetType("ResxFileGenerator.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            main.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Fact]
        public void WritesJapaneseAndFrenchCopiesOfTheStringEntries()
        {
            Directory.CreateDirectory(Conversion);
            using (var writer = new ResXResourceWriter(Path.Combine(Conversion, "Strings.resx")))
            {
                writer.AddResource("Hello", "Hello");
                writer.AddResource("Save", "Save changes");
                writer.AddResource("Blank", "");
            }

            Assert.Contains("Converted Successfully", Run());
            foreach (var language in new[] { Language.Japanese, Language.French })
            {
                var path = Path.Combine(Conversion, "Strings." + (language == Language.Japanese ? "ja" : "fr") + ".resx");
                var entries = new Hashtable();
                using (var reader = new ResXResourceReader(path))
                    foreach (DictionaryEntry entry in reader)
                        entries.Add(entry.Key, entry.Value);
                // Three entries were written, but only two are expected, so the entry with an
                // empty value must be left out.
                Assert.Equal(2, entries.Count);
                // The expected value comes from the same Translator call, so this checks that each
                // value is translated from English.
                Assert.Equal(Translator.Translate("Hello", Language.English, language), entries["Hello"]);
                Assert.Equal(Translator.Translate("Save changes", Language.English, language), entries["Save"]);
            }
        }

        [Theory]
        [InlineData(false, "C:\\Conversion directory not found")]
        [InlineData(true, "No Resx file found under C:\\Conversion")]
        public void TellsWhenThereIsNothingToConvert(bool folderExists, string message)
        {
            if (folderExists)
                Directory.CreateDirectory(Conversion);

            Assert.Contains(message, Run());
            Assert.Empty(Directory.GetFiles(workDir, "*", SearchOption.AllDirectories));
        }
    }
}
