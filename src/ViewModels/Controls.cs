/*
 * Declaration order sets the underlying values, Contract as zero through Finished as six.
 */
namespace Installer.ViewModels
{
    internal enum Controls
    {
        Contract,
        ProductSelect,
        InstallType,
        Restore,
        ConfirmInstall,
        ProgressInstall,
        Finished
    }
}
