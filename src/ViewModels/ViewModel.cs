using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using Installer.Model;
using Installer.Services;
using NLog;

namespace Installer.ViewModels
{
    /// <summary>
    /// The wizard's one view model: the page shown and the customer's licensed products, which
    /// are queried in the background while the contract is read.
    /// </summary>
    internal class ViewModel : INotifyPropertyChanged
    {
        private static readonly ILogger logger = LoggerService.GetLogger<ViewModel>();

        private Controls currentView = Controls.Contract;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The page shown; the window follows it through PropertyChanged.
        /// </summary>
        public Controls CurrentView
        {
            get { return currentView; }
            set
            {
                currentView = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentView)));
            }
        }

        /// <summary>
        /// The customer's licensed products, set once the query succeeds.
        /// </summary>
        public List<Produto> ProdutosCliente { get; private set; }

        /// <summary>
        /// Why the query of the customer's licensed products failed, set once it fails.
        /// </summary>
        public Exception ProdutosClienteGetError { get; private set; }

        public ViewModel()
        {
            Task.Run(() => GetProdutosCliente());
        }

        /// <summary>
        /// Queries the licence server; one of ProdutosCliente and ProdutosClienteGetError is
        /// always set in the end, so the contract page never waits forever.
        /// </summary>
        private void GetProdutosCliente()
        {
            try
            {
                ProdutosCliente = LicenseServer.GetProdutosCliente();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Não consegui consultar os produtos licenciados do cliente.");
                ProdutosClienteGetError = ex;
            }
        }

        /// <summary>
        /// Moves to the next page, in the order of Controls.
        /// </summary>
        public void NextView()
        {
            CurrentView = CurrentView + 1;
        }

        /// <summary>
        /// Moves to the previous page; on the first page, Contract, it stays there.
        /// </summary>
        public void BackView()
        {
            if (CurrentView > Controls.Contract)
                CurrentView = CurrentView - 1;
        }

        /// <summary>
        /// Ends the installer.
        /// </summary>
        public void Close()
        {
            Application.Current.Shutdown();
        }
    }
}
