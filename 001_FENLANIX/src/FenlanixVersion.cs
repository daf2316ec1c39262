/// <summary>
/// The assembly metadata that the libraries' AssemblyInfo reads.
/// </summary>
internal static class FenlanixVersion
{
   internal const string AssemblyTitle = "";
   internal const string AssemblyDescription = "";
   internal const string AssemblyConfiguration = "";
   internal const string AssemblyCompany = "";
   internal const string AssemblyProduct = "";
   internal const string AssemblyCopyright = "";
   internal const string AssemblyTrademark = "";
   internal const string AssemblyCulture = "";
   /// <summary>
   /// AssemblyVersion and AssemblyFileVersion must keep the four-part major.minor.build.revision
   /// form that the version attributes parse.
   /// </summary>
   internal const string AssemblyVersion = "1.0.0.0";
   internal const string AssemblyFileVersion = "1.0.0.0";
}
