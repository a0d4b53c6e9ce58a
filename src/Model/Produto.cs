namespace Installer.Model
{
    /// <summary>
    /// One product of the customer's licence, as the licence server answers it.
    /// </summary>
    public class Produto
    {
        /// <summary>
        /// Whether the product belongs to the default product line.
        /// </summary>
        public bool LinhaPadrao { get; set; }

        public bool IsDefaultLine()
        {
            return LinhaPadrao;
        }
    }
}
