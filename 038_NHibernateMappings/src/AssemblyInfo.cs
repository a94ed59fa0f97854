using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Opus.NHibernateMappings")]
[assembly: AssemblyVersion("1.0.0.118")]
[assembly: AssemblyFileVersion("1.0.0.118")]
