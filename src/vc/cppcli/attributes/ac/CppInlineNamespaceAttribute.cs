/*
 * Repeatable assembly-level attribute taking one string, which its empty constructor simply
 * ignores.
 */
namespace vc.cppcli.attributes.ac {
    using System;
    
    
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute {
        
        public CppInlineNamespaceAttribute(string A_0) {
        }
    }
}
