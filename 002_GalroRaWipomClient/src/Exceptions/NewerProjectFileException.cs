/*
 * Exception that carries a project file's version string, with an optional message passed to the
 * base Exception.
 */
using System;

namespace GalroRa.WipomClient.Exceptions
{
    class NewerProjectFileException : Exception
    {
        public string ProjectFileVersion { get; }

        public NewerProjectFileException(string projectFileVersion, string msg = null) : base(msg)
        {
            ProjectFileVersion = projectFileVersion;
        }
    }
}
