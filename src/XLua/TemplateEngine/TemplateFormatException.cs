/*
 * Declares an internal exception type for template format errors, created with a message argument.
 */
using System;
namespace XLua.TemplateEngine
{
    class TemplateFormatException : Exception
    {
        public TemplateFormatException(string message)
        {

        }
    }
}
