// Stand-in for the licence server that answers the customer's licensed products. That server
// can't be had here, so this stand-in refuses every query by throwing; nothing makes it answer.
using System;
using System.Collections.Generic;
using Installer.Model;

namespace Installer.Services
{
    /// <summary>
    /// Stand-in for the licence server: refuses every query.
    /// </summary>
    public static class LicenseServer
    {
        public static List<Produto> GetProdutosCliente()
        {
            throw new InvalidOperationException("O servidor de licenças recusou a consulta dos produtos do cliente.");
        }
    }
}
