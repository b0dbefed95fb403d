/*
 * Exception carrying a project file's version string, with an optional message that defaults to
 * null and is passed to the base Exception.
 */
using System;

namespace GalroRa.Wipom.Exceptions
{
    public class NewerProjectFileException : Exception
    {
        public string ProjectFileVersion { get; }
        public NewerProjectFileException(string projectFileVersion, string msg = null) : base (msg)
        {
            ProjectFileVersion = projectFileVersion;
        }
    }
}
