using System;
using System.Windows.Forms;
using FtpUpdate.Controller;
using FtpUpdate.Telas;

namespace FtpUpdate
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada. Com o argumento UPDATE o programa inicia na bandeja (modo update).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool modoUpdate = args.Length > 0 && args[0] == "UPDATE";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ConfiguracaoGlobal.LerConfiguracao();
            ConfiguracaoGlobal.Deletar_Auxiliar();

            Application.Run(new TelaPrincipal(modoUpdate));
        }
    }
}
