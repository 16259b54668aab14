/*
 * Compiles .cshtml files at run time and caches the result. GetViewType maps a "~/" virtual path
 * to a file under the application root and returns the cached type while the file's last-write
 * time is unchanged. Otherwise Compile generates C# through MvcWebPageRazorHost, using namespaces
 * gathered from the Web.config files above the view, and builds it in memory against every loaded
 * assembly. The cache is keyed by virtual path, ignoring case, and is read and written only under
 * one lock, so a compile blocks other lookups until it finishes.
 */
namespace BoC.Web.Mvc.PrecompiledViews
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Web;
    using System.Web.Razor;
    using System.Web.Mvc.Razor;
    using System.Xml.Linq;
    using Microsoft.CSharp;

    /// <summary>
    /// Compiles the site's .cshtml files with the Razor host configured for their folder
    /// (system.web.webPages.razor in the Web.config files) and caches the view class until the
    /// file changes.
    /// </summary>
    public static class RazorViewCompiler
    {
        /// <summary>
        /// Used both as the generated code's namespace and to find the class afterwards, so the two
        /// uses must match.
        /// </summary>
        private const string GeneratedNamespace = "ASP";

        private static readonly object Lock = new object();

        /// <summary>
        /// Maps a virtual path, case-insensitively, to the file's last-write UTC time at compile
        /// and the type built from it.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<DateTime, Type>> Compiled = new Dictionary<string, KeyValuePair<DateTime, Type>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Tells whether the site has the .cshtml file of a virtual path.
        /// </summary>
        public static bool FileExists(string virtualPath)
        {
            var physicalPath = PhysicalPath(virtualPath);
            return physicalPath != null && File.Exists(physicalPath);
        }

        /// <summary>
        /// Gets the compiled view class of a .cshtml file, or null when there is no such file.
        /// </summary>
        /// <exception cref="InvalidOperationException">The file does not compile.</exception>
        public static Type GetViewType(string virtualPath)
        {
            var physicalPath = PhysicalPath(virtualPath);
            if (physicalPath == null || !File.Exists(physicalPath))
            {
                return null;
            }

            // Read before taking the lock; any difference from the cached time, older or newer,
            // forces a recompile.
            var written = File.GetLastWriteTimeUtc(physicalPath);
            lock (Lock)
            {
                KeyValuePair<DateTime, Type> entry;
                if (Compiled.TryGetValue(virtualPath, out entry) && entry.Key == written)
                {
                    return entry.Value;
                }

                // If Compile throws, the old entry stays and the next call tries again.
                var type = Compile(virtualPath, physicalPath);
                Compiled[virtualPath] = new KeyValuePair<DateTime, Type>(written, type);
                return type;
            }
        }

        private static string PhysicalPath(string virtualPath)
        {
            var root = HttpRuntime.AppDomainAppPath;
            // Only "~/" paths ending in .cshtml, in any case, map to a file, e.g.
            // "~/Views/Home/Index.cshtml" becomes Views\Home\Index.cshtml under the root; anything
            // else, or no application root, yields null, which the callers treat as no file.
            if (string.IsNullOrEmpty(virtualPath) || !virtualPath.StartsWith("~/", StringComparison.Ordinal) || !virtualPath.EndsWith(".cshtml", StringComparison.OrdinalIgnoreCase) || root == null)
            {
                return null;
            }

            // Mapped from the application root, not the request: views are also looked up after an
            // asynchronous action resumes without the request context.
            return Path.Combine(root, virtualPath.Substring(2).Replace('/', Path.DirectorySeparatorChar));
        }

        private static Type Compile(string virtualPath, string physicalPath)
        {
            var host = new MvcWebPageRazorHost(virtualPath, physicalPath);
            foreach (var name in ConfiguredNamespaces(physicalPath))
            {
                host.NamespaceImports.Add(name);
            }

            // Every character that is not a letter or digit becomes an underscore, so
            // "~/Views/Home/Index.cshtml" gives "_Page_Views_Home_Index_cshtml"; paths that
            // collide this way still don't clash, because each compile gets its own assembly.
            var className = "_Page_" + new string(virtualPath.TrimStart('~', '/').Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            GeneratorResults results;
            // The file is read as UTF-8 unless a byte-order mark names another encoding.
            using (var reader = new StreamReader(physicalPath, Encoding.UTF8, true))
            {
                results = new RazorTemplateEngine(host).GenerateCode(reader, className, GeneratedNamespace, physicalPath);
            }

            if (!results.Success)
            {
                // Only the first parser error is reported; its zero-based LineIndex gets 1 added
                // to give a one-based line.
                var error = results.ParserErrors.First();
                throw new InvalidOperationException(string.Format("{0}({1}): {2}", virtualPath, error.Location.LineIndex + 1, error.Message));
            }

            var parameters = new CompilerParameters { GenerateInMemory = true, IncludeDebugInformation = false };
            foreach (var location in ReferencedAssemblies())
            {
                parameters.ReferencedAssemblies.Add(location);
            }

            using (var provider = new CSharpCodeProvider())
            {
                var compiled = provider.CompileAssemblyFromDom(parameters, results.GeneratedCode);
                // Warnings are ignored; only errors fail the view, and all of them are listed in
                // the message.
                var errors = compiled.Errors.Cast<CompilerError>().Where(error => !error.IsWarning).ToList();
                if (errors.Count > 0)
                {
                    throw new InvalidOperationException(virtualPath + " does not compile: " + string.Join("; ", errors.Select(error => "(" + error.Line + ") " + error.ErrorText)));
                }

                return compiled.CompiledAssembly.GetType(GeneratedNamespace + "." + className, true);
            }
        }

        /// <summary>
        /// The namespaces the Web.config files from the view's folder up to the site root import
        /// for Razor pages (system.web.webPages.razor/pages/namespaces), read from the files so
        /// that views compiled outside the request context see them too.
        /// </summary>
        private static IEnumerable<string> ConfiguredNamespaces(string physicalPath)
        {
            // The MVC namespaces are always imported, ahead of any found in config.
            var names = new List<string> { "System.Web.Mvc", "System.Web.Mvc.Ajax", "System.Web.Mvc.Html", "System.Web.Routing" };
            var root = Path.GetFullPath(HttpRuntime.AppDomainAppPath);
            var folder = new DirectoryInfo(Path.GetDirectoryName(physicalPath));
            // Walks from the view's folder up to the site root and stops once the path is shorter
            // than the root: with root "C:\site\", "C:\site\Views\Home" is read, then
            // "C:\site\Views" and "C:\site", and "C:\" ends the walk.
            while (folder != null && folder.FullName.Length >= root.TrimEnd(Path.DirectorySeparatorChar).Length)
            {
                var config = Path.Combine(folder.FullName, "Web.config");
                if (File.Exists(config))
                {
                    // A Web.config that isn't well-formed XML makes XDocument.Load throw, which
                    // fails the compile.
                    var razor = XDocument.Load(config).Root.Element("system.web.webPages.razor");
                    var namespaces = razor == null || razor.Element("pages") == null ? null : razor.Element("pages").Element("namespaces");
                    if (namespaces != null)
                    {
                        // Only add elements are read, and one without a namespace attribute is
                        // skipped.
                        names.AddRange(namespaces.Elements("add").Select(add => (string)add.Attribute("namespace")).Where(name => name != null));
                    }
                }

                folder = folder.Parent;
            }

            // Duplicates from nested Web.config files are dropped.
            return names.Distinct();
        }

        private static IEnumerable<string> ReferencedAssemblies()
        {
            // Dynamic assemblies and those without a file location are left out; among assemblies
            // with the same simple name, case ignored, only the location of the highest version is
            // kept, e.g. of 1.0 and 2.0 loaded, only 2.0.
            return AppDomain.CurrentDomain.GetAssemblies()
                            .Where(assembly => !assembly.IsDynamic && !string.IsNullOrEmpty(SafeLocation(assembly)))
                            .GroupBy(assembly => assembly.GetName().Name, StringComparer.OrdinalIgnoreCase)
                            .Select(group => SafeLocation(group.OrderByDescending(assembly => assembly.GetName().Version).First()))
                            .ToList();
        }

        private static string SafeLocation(Assembly assembly)
        {
            try
            {
                // Location can throw NotSupportedException; such an assembly counts as having no
                // location and isn't referenced.
                return assembly.Location;
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }
    }
}
