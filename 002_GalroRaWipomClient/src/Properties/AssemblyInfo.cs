using System.Reflection;

// The client version is written into project files and compared with theirs (DeviceConfiguration
// reads "4.4.3" as 443 and migrates files up to 4.4.3), and the software-update check compares it
// with the published one. 4.5.0 is the first version after the newest file format in the code.
[assembly: AssemblyVersion("4.5.0.0")]
[assembly: AssemblyFileVersion("4.5.0.0")]
