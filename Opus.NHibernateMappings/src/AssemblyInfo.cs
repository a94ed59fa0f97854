using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Opus.NHibernateMappings")]
[assembly: AssemblyVersion("9.0.0.25")]
[assembly: AssemblyFileVersion("1.0.0.118")]
