namespace FtpUpdate.Configuration
{
    /// <summary>
    /// Process-wide static holder for three connection settings and the company name. Nothing here
    /// initialises them, so they read null until assigned.
    /// </summary>
    internal class AppSettings
    {
        private static string servidor;
        private static string usuario;
        private static string senha;
        private static string nomeEmpresa;

        public static string Servidor
        {
            get { return servidor; }
            set { servidor = value; }
        }

        public static string Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }

        public static string Senha
        {
            get { return senha; }
            set { senha = value; }
        }

        public static string NomeEmpresa
        {
            get { return nomeEmpresa; }
            set { nomeEmpresa = value; }
        }
    }
}
