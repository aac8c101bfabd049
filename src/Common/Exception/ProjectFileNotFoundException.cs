/*
 * Project-file-not-found exception derived from SystemException, with the usual empty, message,
 * and message-plus-inner-exception constructors that pass straight to the base.
 */
using System;

namespace NetworkDesignTool.Common.Exception
{
    public class ProjectFileNotFoundException : SystemException
    {
        public ProjectFileNotFoundException()
        {
        }

        public ProjectFileNotFoundException(string message)
            : base(message)
        {
        }

        public ProjectFileNotFoundException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }
}
