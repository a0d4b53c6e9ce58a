/*
 * Holds connection settings as public mutable fields; being a struct, assignment copies every
 * field.
 */
namespace Installer.Services
{
    public struct DatabaseConnection
    {
        public string dbname;
        public string user;
        public string password;
        public string host;
        public string ipaddress;
        public int port;
    }
}
