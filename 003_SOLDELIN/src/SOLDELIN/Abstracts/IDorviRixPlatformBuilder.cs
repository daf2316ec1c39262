using System.Runtime.InteropServices;

namespace SOLDELIN.Abstracts
{
    /// <summary>
    /// A dual interface, so both vtable-bound clients and late-bound script clients can call Build.
    /// Adding or reordering members changes the vtable layout.
    /// </summary>
    [ComVisible(true)]
	[Guid("BBF7D53C-296A-44EC-BBED-37BF2B4F9972")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDorviRixPlatformBuilder
    {
        /// <summary>
        /// Builds the calculate object.
        /// </summary>
        IDorviRixCalculator Build();
    }

    /// <summary>
    /// Version of the RHE platform builder for unittests.
    /// </summary>
    [ComVisible(false)]
    public interface IDorviRixPlatformBuilderUnitTests : IDorviRixPlatformBuilder
    {
        /// <summary>
        /// This interface is not COM-visible, so this builder method is only reachable from managed
        /// callers.
        /// </summary>
        IDorviRixCalculatorUnitTests BuildWithUnitTests();
    }

}
