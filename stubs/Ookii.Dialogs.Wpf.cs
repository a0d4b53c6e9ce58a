// Stand-in for the Ookii.Dialogs.Wpf library, which the package registry does not serve here.
// ContractView.xaml.cs only names its namespace in a using, so this file holds just that namespace.
namespace Ookii.Dialogs.Wpf
{
}
