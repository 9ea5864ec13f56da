/*
 * Publishes a static site by copying the sample's HTML pages, PNG images, stylesheet and two
 * script files from a source folder into a web folder, then writes an index.html built from a
 * template. Both folders are relative paths, so they resolve against the current working
 * directory, and each target subfolder must already exist.
 */
using System.IO;
using GarviRa.HSMLib;

namespace GarviRa.Web
{
    class Program
    {
        /// <summary>
        /// Keeps only the file name and puts it under dest, so "…/css/style.css" copied to
        /// "../../web/css" becomes "../../web/css/style.css". The true argument overwrites any
        /// existing copy, so runs can be repeated.
        /// </summary>
        static void copy(string filename,string dest)
        {
            FileInfo fi = new FileInfo(filename);
            string dest_file = Path.Combine(dest, fi.Name);

            File.Copy(filename, dest_file, true);
        }
    
        static void Main(string[] args)
        {
            string source = @"../../../GarviRa.HSMSamples/javascript";
            string dest = @"../../web";

            string[] files=Directory.GetFiles(source,"*.html");

            foreach(string file in files)
            {
                System.Console.WriteLine(file);

                copy(file, dest);
	        }
            
            // Only the top level of each folder is copied and the patterns are non-recursive, so
            // nested files are skipped. The match ignores case, as on Windows: machine0.PNG is one.
            files=Directory.GetFiles(Path.Combine(source,"images"),"*.png", new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive });

            foreach(string file in files)
            {
                System.Console.WriteLine(file);

                copy(file, Path.Combine(dest, "images"));
            }

            //styles
            copy(Path.Combine(source+"/css","style.css"),Path.Combine(dest,"css"));
            // These names are fixed, so File.Copy throws if either script is missing from the
            // source js folder.
            copy(Path.Combine(source + "/js", "jquery-1.7.1.min.js"), Path.Combine(dest, "js"));
            copy(Path.Combine(source + "/js", "knockout-2.0.0.js"), Path.Combine(dest, "js"));
                       
     
            string index = HtmlTemplate.GetTemplate();

            string content = @"
                            <h2>Hierarchical State Machine Compiler<br/>for Javascript / .NET / Java</h2>
                            
                            
                            <ul>    
                                    <li><h3>Custom states, transitions, actions, conditions...</h3></li>
                                    <li><h3>Hierarchical state machine scripting language</h3></li>
                                    <li><h3>Web generation</h3></li>                                    
                                    <li><h3>knockoutjs integration</h3></li>
                            </ul>
                            <p>Go to <a class=""btn_active"" href=""tutorial.html"">examples</a> to see how it works.</p>
                            <img src=""images/machine0.PNG""/>
                
                    ";

            // Replace swaps every occurrence of the marker; if the template lacks it, the page is
            // written unchanged.
            index = index.Replace("<!--CONTENT-->", content);
            // Replaces any existing index.html in the web folder.
            File.WriteAllText(Path.Combine(dest, "index.html"), index);
        }
    }
}
