using System;
using System.Runtime.CompilerServices;

namespace FileEncryption
{
    // This is for me . . . I can have a nicer looking assemblyinfo!
    public class AssemblyInfoAttribute : Attribute
    {
        /// <summary>
        /// The argument is discarded; the attribute only marks the assembly.
        /// </summary>
        public AssemblyInfoAttribute(string str) { }
    }
}
