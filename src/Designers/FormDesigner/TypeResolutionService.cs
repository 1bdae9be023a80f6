/*
 * Type.GetType is tried first; after that, each assembly already loaded into the current AppDomain
 * is asked in turn. Error reporting follows the throwOnError flags: a missing type throws
 * TypeLoadException and a failed load rethrows only when asked, otherwise both give null.
 * ReferenceAssembly records nothing.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;

namespace SRS_Reporting_Services_Server.Designers.FormDesigner
{
    /// <summary>
    /// Finds the types the designer's serializer names without an assembly (System.Drawing.Point, ...)
    /// in the assemblies already loaded, so that undo and redo can read back what they recorded.
    /// </summary>
    public class TypeResolutionService : ITypeResolutionService
    {
        public Type GetType(string name, bool throwOnError, bool ignoreCase)
        {
            Type type = Type.GetType(name, false, ignoreCase);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // The ?? keeps the first match, so when two loaded assemblies hold the same name,
                // the one listed first by GetAssemblies wins.
                type = type ?? assembly.GetType(name, false, ignoreCase);
            }
            if (type == null && throwOnError)
            {
                throw new TypeLoadException(clsHelper.getTranslation("Type not found") + ": " + name);
            }
            return type;
        }

        public Type GetType(string name, bool throwOnError)
        {
            return GetType(name, throwOnError, false);
        }

        public Type GetType(string name)
        {
            return GetType(name, false, false);
        }

        public Assembly GetAssembly(AssemblyName name, bool throwOnError)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch (Exception)
            {
                if (throwOnError)
                {
                    throw;
                }
                return null;
            }
        }

        public Assembly GetAssembly(AssemblyName name)
        {
            return GetAssembly(name, false);
        }

        public string GetPathOfAssembly(AssemblyName name)
        {
            Assembly assembly = GetAssembly(name, false);
            // A path is given only for an assembly that loads; any load failure yields null
            // instead of an exception.
            return assembly == null ? null : assembly.Location;
        }

        public void ReferenceAssembly(AssemblyName name)
        {
        }
    }
}
