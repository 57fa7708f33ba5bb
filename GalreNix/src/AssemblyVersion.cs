using System.Reflection;

// This information about the assembly is accessed only by reflection.
[assembly:AssemblyVersion("0.3.0.*")]
