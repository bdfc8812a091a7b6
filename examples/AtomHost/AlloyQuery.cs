/*
 * Loads the database into CParserXML, wraps it in AlloyBaseServer and, only through the
 * IAlloyBase_DotNet interface, looks up one alloy, prints three parameters of one element and
 * counts the alloys in the same folder. Exit code 2 means bad usage, 1 means the file did not load
 * or the alloy is unknown, and 0 means success.
 */
using System;
using System.IO;
using MSXML2;
using NET_AlloyBase;

namespace AtomHost
{
    /// <summary>
    /// What another plug-in gets from the alloy database through AlloyBaseServer (IAlloyBase_DotNet):
    /// loads the database file and prints, for an alloy path "folder/.../alloy" and an element, the
    /// alloy node and the element's parameters as strings and as numbers.
    /// </summary>
    internal static class AlloyQueryExample
    {
        public static int Run(string[] args)
        {
            // args[0] is the command name, so FILE, ALLOY and ELEMENT need four entries.
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: AtomHost alloyquery FILE ALLOY ELEMENT");
                return 2;
            }
            var parser = new CParserXML();
            if (!parser.Load(Path.GetFullPath(args[1])))
            {
                Console.Error.WriteLine("cannot load the alloy database " + args[1]);
                return 1;
            }
            IAlloyBase_DotNet server = new AlloyBaseServer(parser);
            string alloy = args[2], element = args[3];

            // A null node means the path names no alloy, and the remaining queries are skipped.
            IXMLDOMNode node = server.GetAlloyNode(alloy);
            if (node == null)
            {
                Console.WriteLine("no alloy " + alloy);
                return 1;
            }
            Console.WriteLine("alloy: " + node.selectSingleNode("name").text + ", document: " + node.selectSingleNode("document")?.text);
            string[] names = { "C min", "C max", "comment" };
            // The parameter index is the position in names: 0 is C min, 1 is C max and 2 is
            // comment. A null string prints as (none).
            for (int param = 0; param < names.Length; param++)
            {
                Console.WriteLine(element + " " + names[param] + ": " + (server.GetParameterAsString(alloy, element, param) ?? "(none)"));
            }
            Console.WriteLine(element + " as double: " + server.GetParameterAsDouble(alloy, element, 0) + " .. " + server.GetParameterAsDouble(alloy, element, 1));

            // The folder is everything before the last slash: "a/b/c" gives "a/b", and a path
            // without a slash gives the empty string.
            string folder = alloy.Contains("/") ? alloy.Substring(0, alloy.LastIndexOf('/')) : "";
            IXMLDOMDocument tree = server.GetItemsTree(folder, "*", false, 1);
            Console.WriteLine("alloys beside it in '" + folder + "': " + tree.selectNodes("/alloys_list/alloy/name").length);
            return 0;
        }
    }
}
