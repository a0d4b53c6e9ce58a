using System.Windows;
using Installer.ViewModels;

namespace Installer.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: shows the page of the view model's CurrentView.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new ViewModel();
        }
    }
}
