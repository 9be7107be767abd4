/*
 * Sets up an isolated run of the program for each test: a unique temporary root holding the
 * program folder with its INI and a folder served over FTP, and points the program's static paths
 * and FTP settings at them. When asked, it also starts a pyftpdlib server on a free loopback port
 * and waits until it accepts connections. Tests publish files into the FTP root, read the update
 * log, reach private members of the screens by reflection and answer modal dialogs through a
 * timer. Dispose stops the server and deletes the whole root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FtpUpdate.Controller;
using Xunit;

// Os testes mudam o estado estático do programa (caminhos e FTP): um de cada vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FtpUpdate.Tests
{
    /// <summary>
    /// Pasta temporária com o INI e as pastas do programa e, quando pedido, um servidor FTP real
    /// (pyftpdlib do Debian) em 127.0.0.1, numa porta livre, com a raiz em PastaFtp.
    /// </summary>
    public sealed class Ambiente : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each instance gets its own folder
        /// under the temp path.
        /// </summary>
        public readonly string Raiz = Path.Combine(Path.GetTempPath(), "ftpupdate-" + Guid.NewGuid().ToString("N"));
        public readonly string Pasta;
        public readonly string PastaFtp;
        private readonly Process servidor;

        public Ambiente(bool comFtp = true)
        {
            Pasta = Path.Combine(Raiz, "UpdateManager");
            PastaFtp = Path.Combine(Raiz, "ftp");
            Directory.CreateDirectory(Pasta);
            Directory.CreateDirectory(PastaFtp);
            File.WriteAllText(Ini, "[CONFIGURACOES]\n");

            // Caminho_Base_Local and Caminho_Arquivos_FTP were built from Caminho_Pasta_Licenca by
            // static initializers. Changing only that folder would leave them pointing at the old
            // place, so each is rebuilt here.
            ConfiguracaoGlobal.Caminho_Pasta_Windows_Manager = Pasta;
            ControllerFtp.Caminho_Pasta_Licenca = Path.Combine(Pasta, "Licenca");
            ControllerFtp.Caminho_Base_Local = Path.Combine(ControllerFtp.Caminho_Pasta_Licenca, "BaseLocal.txt");
            ControllerFtp.Caminho_Arquivos_FTP = Path.Combine(ControllerFtp.Caminho_Pasta_Licenca, "ArquivosFTP.txt");
            // This clears a flag that an earlier test may have left set, because while it is true
            // VerificarArquivos returns without doing anything.
            ConfiguracaoGlobal.VerificacaoEmAndamento = false;
            ConfiguracaoGlobal.UsuarioFTP = "teste";
            ConfiguracaoGlobal.SenhaFTP = "senha";
            ConfiguracaoGlobal.EnderecoFTP = "ftp://127.0.0.1:" + PortaLivre();

            if (!comFtp)
                return;

            int porta = new Uri(ConfiguracaoGlobal.EnderecoFTP).Port;
            servidor = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + porta + " -u teste -P senha -w -d \"" + PastaFtp + "\"")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Both redirected streams are read asynchronously so the server's output never fills a
            // pipe and stalls it.
            servidor.BeginErrorReadLine();
            servidor.BeginOutputReadLine();

            // This polls up to 100 times with 100 ms pauses, about 10 seconds in all, and returns
            // on the first successful TCP connection.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", porta)) return;
                }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("O servidor FTP não iniciou.");
        }

        public string Ini => Path.Combine(Pasta, "UpdateManager.ini");

        public string Log
        {
            get
            {
                // The log is looked up under the current licence folder, and an empty string means
                // nothing has been logged yet.
                string arquivo = Path.Combine(ControllerFtp.Caminho_Pasta_Licenca, "log_atualizacao.txt");
                return File.Exists(arquivo) ? File.ReadAllText(arquivo) : "";
            }
        }

        /// <summary>Cria um arquivo na raiz do FTP (caminho com '/').</summary>
        public void Publicar(string caminho, string conteudo)
        {
            string arquivo = Path.Combine(PastaFtp, caminho);
            // The parent folder is created first so nested paths such as "pasta/app.exe" can be
            // written.
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.WriteAllText(arquivo, conteudo);
        }

        /// <summary>Publica a lista de programas, uma linha cada, e devolve a pasta de destino usada em {0}.</summary>
        public string PublicarLista(params string[] linhas)
        {
            string destino = Path.Combine(Raiz, "destino");
            // Each line is a format string whose {0} becomes the destination folder, and the
            // trailing newline ends the last line.
            Publicar("ArquivosFTP.txt", string.Join("\n", linhas.Select(l => string.Format(l, destino))) + "\n");
            return destino;
        }

        private static int PortaLivre()
        {
            // Port 0 makes the OS choose a free port, and the listener is stopped so the FTP
            // server can bind it.
            TcpListener ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            int porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        public void Dispose()
        {
            if (servidor != null && !servidor.HasExited)
            {
                servidor.Kill();
                servidor.WaitForExit(5000);
            }
            // Errors while deleting are ignored, so Dispose never throws from cleanup.
            try { Directory.Delete(Raiz, true); } catch { }
        }

        // Acesso aos membros privados das telas, como o usuário os alcançaria.
        public static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);
        }

        public static object Chamar(object objeto, string nome, params object[] argumentos)
        {
            return objeto.GetType().GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objeto, argumentos);
        }

        /// <summary>
        /// Quando um diálogo modal abrir (ShowDialog ou MessageBox), aplica a ação sobre ele.
        /// </summary>
        public static void Responder(Action<Form> acao)
        {
            // A Windows Forms timer ticks on the UI thread, and its messages keep running inside
            // ShowDialog and MessageBox. So this must be armed before the modal call, and stopping
            // it first makes the action run only once.
            System.Windows.Forms.Timer relogio = new System.Windows.Forms.Timer { Interval = 200 };
            relogio.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialogo != null)
                {
                    relogio.Stop();
                    acao(dialogo);
                }
            };
            relogio.Start();
        }
    }
}
