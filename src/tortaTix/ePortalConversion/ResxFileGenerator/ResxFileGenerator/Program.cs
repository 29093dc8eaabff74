/*
 * Reads every .resx file directly inside C:\Conversion and writes, next to each, a Japanese and a
 * French copy whose string values are machine-translated from English with the Google Translate
 * client. Main checks the folder, loops over the files and calls DoTranslation once per target
 * language. DoTranslation streams the entries through ResXResourceReader, translates each one and
 * writes the results with ResXResourceWriter into a new file. Only entries with a non-empty string
 * key and string value reach the output.
 */
using Google.API;
using Google.API.Translate;
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Xml;
namespace ResxFileGenerator
{
    class Program
    {
        /// <summary>
        /// Each of the three branches ends with ReadLine, so the console stays open until a line is
        /// entered.
        /// </summary>
        static void Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.DarkGreen;
            Console.WriteLine("------------------------------------------");
            Console.WriteLine("RexFileGenerator for ePortal Applications");
            Console.WriteLine("------------------------------------------");
            Console.WriteLine("");
            Console.ForegroundColor = ConsoleColor.Gray;
            if (Directory.Exists(@"C:\Conversion"))
            {
                // Get All resx files  
                var allResxFiles = Directory.GetFiles(@"C:\Conversion", "*.resx", SearchOption.TopDirectoryOnly);

                if (allResxFiles.Length > 0)
                {
                    Console.WriteLine("Conversion started, Please wait......");
                    Console.WriteLine("");
                    foreach (string file in allResxFiles)
                    {
                        // Program has no fields, so a fresh instance per file carries no state
                        // between files and exists only to reach the instance method.
                        var p = new Program();
                        // Japanese 
                        Console.WriteLine("Conversion of file started: {0} {1}", file, " to Japanese");
                        p.DoTranslation(Language.Japanese, file);
                        Console.WriteLine("Conversion of file completed.");

                        // French 
                        Console.WriteLine("Conversion of file started: {0} {1}", file, " to French");
                        p.DoTranslation(Language.French, file);
                        Console.WriteLine("Conversion of file completed.");
                    }
                    Console.WriteLine("");
                    Console.WriteLine("Converted Successfully, Press any key to exit.");
                    Console.ReadLine();
                }
                else
                {
                    Console.WriteLine("No Resx file found under C:\\Conversion directory , please try again");
                    Console.WriteLine("Press any key to exit.");
                    Console.ReadLine();
                }
            }
            else
            {
                Console.WriteLine("C:\\Conversion directory not found, please create and try again");
                Console.WriteLine("Press any key to exit.");
                Console.ReadLine();
            }
        }

        // Translate the resx file 
        protected void DoTranslation(Language language, string resxFilePath)
        {
            var document = new XmlDocument();
            document.LoadXml(File.ReadAllText(resxFilePath));
            XmlNodeList nodeList = document.SelectNodes("//root/data");
            var totalNodes = nodeList.Count;

            using (var reader = new ResXResourceReader(resxFilePath))
            {
                // Every "resx" in the path is removed and a two-letter lowercase language code is
                // appended, e.g. C:\Conversion\Strings.resx becomes C:\Conversion\Strings. plus
                // "ja" plus ".resx", giving Strings.ja.resx; French gives Strings.fr.resx.
                var outputFilePath = resxFilePath.Replace("resx", "") + language.ToString().Substring(0, 2).ToLower() + ".resx";
                using (var writer = new ResXResourceWriter(outputFilePath))
                {
                    // text value list
                    var enumeratorText = reader.GetEnumerator();
                    while (enumeratorText.MoveNext())
                    {
                        var entry = (DictionaryEntry)enumeratorText.Current;
                        var entryKey = entry.Key as string;
                        var entryValue = entry.Value as string;

                        // Entries whose value is not a string, such as images or other typed
                        // resources, or whose text is empty, are left out of the output file.
                        if (!string.IsNullOrEmpty(entryKey) && !string.IsNullOrEmpty(entryValue))
                        {
                            // English is assumed as the source language, with one translation call
                            // per entry.
                            var translated = Translator.Translate(entryValue, Language.English, language);
                            writer.AddResource(entryKey, translated);
                        }
                    }
                    // Generate writes all added resources to the output file before the using
                    // block disposes the writer.
                    writer.Generate();
                }
            }
        }
    }
}
