using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following set of attributes.
// Change these attribute values to modify the information associated with an assembly.
[assembly: AssemblyTitle(FenlanixVersion.AssemblyTitle)]
[assembly: AssemblyDescription(FenlanixVersion.AssemblyDescription)]
[assembly: AssemblyConfiguration(FenlanixVersion.AssemblyConfiguration)]
[assembly: AssemblyCompany(FenlanixVersion.AssemblyCompany)]
[assembly: AssemblyProduct(FenlanixVersion.AssemblyProduct)]
[assembly: AssemblyCopyright(FenlanixVersion.AssemblyCopyright)]
[assembly: AssemblyTrademark(FenlanixVersion.AssemblyTrademark)]
[assembly: AssemblyCulture(FenlanixVersion.AssemblyCulture)]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion(FenlanixVersion.AssemblyVersion)]
[assembly: AssemblyFileVersion(FenlanixVersion.AssemblyFileVersion)]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]
