using System.Collections.Generic;
using System.IO;
using System.Threading;
using Installer.Services;
using Installer.ViewModels;
using Xunit;

namespace Installer.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void NavigationFollowsThePageOrderAndStaysOnTheFirstPage()
        {
            ViewModel vm = new ViewModel();
            List<string> changed = new List<string>();
            vm.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Assert.Equal(Controls.Contract, vm.CurrentView);
            vm.NextView();
            Assert.Equal(Controls.ProductSelect, vm.CurrentView);
            Assert.Equal(new[] { nameof(ViewModel.CurrentView) }, changed);
            vm.BackView();
            Assert.Equal(Controls.Contract, vm.CurrentView);
            vm.BackView();
            Assert.Equal(Controls.Contract, vm.CurrentView);
        }

        [Fact]
        public void RefusedProductsQueryEndsInTheErrorAndIsLogged()
        {
            FileInfo logFile = new FileInfo(LoggerService.LOG_FILE_PATH);
            long logStart = logFile.Exists ? logFile.Length : 0;
            ViewModel vm = new ViewModel();
            for (int i = 0; i < 100 && vm.ProdutosClienteGetError == null; i++)
                Thread.Sleep(100);

            Assert.NotNull(vm.ProdutosClienteGetError);
            Assert.Null(vm.ProdutosCliente);
            using (StreamReader log = new StreamReader(new FileStream(LoggerService.LOG_FILE_PATH,
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                log.BaseStream.Seek(logStart, SeekOrigin.Begin);
                Assert.Contains(vm.ProdutosClienteGetError.Message, log.ReadToEnd());
            }
        }
    }
}
