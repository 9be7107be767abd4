/*
 * Keeps the application's settings in static fields shared across the process, and loads and saves
 * them in an INI file under the 32-bit Program Files folder. Each key of the CONFIGURACOES section
 * is read in its own try block, so a missing or unreadable key leaves its field unchanged, except
 * VERSAO, which falls back to 0. Text values go through Criptografar.Descriptografar when read and
 * Criptografar.Criptografa when written. FtpOperations takes its server address and credentials
 * from these fields, so LerConfiguracao should run before any transfer.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using FtpUpdate.Configuration;

namespace FtpUpdate.Controller
{
    public class ConfiguracaoGlobal
    {
        public static Boolean VerificacaoEmAndamento = false;

        /// <summary>
        /// This value holds only until LerConfiguracao runs, which replaces it with the VERSAO key
        /// or 0. GravarConfiguracao never writes it back.
        /// </summary>
        public static  int Versao = 205;

        public static String Smtp = "";

        public static String Email = "";

        public static String SenhaEmail = "";

        public static Boolean Ssl = false;

        /// <summary>
        /// EnderecoFTP, UsuarioFTP and SenhaFTP start as null and are set only by LerConfiguracao.
        /// GravarConfiguracao passes them to Criptografa as they are.
        /// </summary>
        public static String EnderecoFTP;

        public static String UsuarioFTP;

        public static String SenhaFTP;

        public static String Sistema = "ManagerWin";

        public static String Cliente = "";

       /// <summary>
       /// When true, LerConfiguracao takes Cliente from the file instead of looking the company up.
       /// It becomes true once a lookup returns a non-empty name.
       /// </summary>
       public static bool blnManual = false;

       public static bool blnEmail = false;

       /// <summary>
       /// Resolved once, when the class is first used. The INI file lives in a fixed subfolder of
       /// the 32-bit Program Files folder.
       /// </summary>
       public static string Caminho_Pasta_Windows_Manager = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "UpdateManager");

       public static string nomeArquivoIni = "UpdateManager.ini";

       /// <summary>
       /// Does nothing if the INI file is absent, so every field keeps its default. Each key is
       /// read on its own, so one bad value does not stop the rest from loading.
       /// </summary>
       public static void LerConfiguracao()
        {
            string arquivo_config_ler = Path.Combine(Caminho_Pasta_Windows_Manager, nomeArquivoIni);

            if (File.Exists(arquivo_config_ler))
            {
                LerGravarArquivoIni lerGravarIni = new LerGravarArquivoIni(arquivo_config_ler);

                try
                {
                    Versao = lerGravarIni.ReadInteger("CONFIGURACOES", "VERSAO");
                }
                catch
                {
                    // Unlike the other keys, a failed VERSAO read resets the field to 0 instead of
                    // keeping its earlier value.
                    Versao = 0;
                }


                try
                {
                    blnEmail = lerGravarIni.ReadBoolean("CONFIGURACOES", "N0TIFICAREMAIL");
                }
                catch
                {

                }

                try
                {
                    Smtp = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "SMTP"));
                }
                catch
                {

                }

                try
                {
                    Email = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "EMAIL"));
                }
                catch
                {

                }

                try
                {
                    SenhaEmail = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "SENHAEMAIL"));
                }
                catch
                {

                }

                try
                {

                    Ssl = lerGravarIni.ReadBoolean("CONFIGURACOES", "SSL");
                }
                catch
                {

                }


                try
                {
                    EnderecoFTP = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "ENDERECOFTP"));
                }
                catch
                {

                }


                try
                {
                    UsuarioFTP = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "USUARIOFTP"));
                }
                catch
                {

                }

                try
                {
                    SenhaFTP = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "SENHAFTP"));
                }
                catch
                {

                }


                try
                {
                    Cliente = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "CLIENTE"));
                }
                catch
                {

                }


                try
                {
                    blnManual = lerGravarIni.ReadBoolean("CONFIGURACOES", "MANUAL");
                }
                catch
                {

                }


              
                try
                {
                    Sistema = Criptografar.Descriptografar(lerGravarIni.ReadString("CONFIGURACOES", "SISTEMA"));
                }
                catch
                {

                }

           
                // Trace with MANUAL false: BuscarEmpresa leaves AppSettings.NomeEmpresa as "X".
                // Cliente becomes "X", blnManual becomes true and the file is rewritten with
                // MANUAL true, so the next start takes the else branch. If the lookup leaves the
                // name empty, Cliente keeps the file's value and nothing is saved.
                if (blnManual == false)
                {
                    try
                    {
                        ControllerFtp controllerFtp = new ControllerFtp();
                        controllerFtp.BuscarEmpresa();

                        if (AppSettings.NomeEmpresa != "")
                        {
                            blnManual = true;
                            Cliente = AppSettings.NomeEmpresa;
                            // Rewrites every key, including the FTP values just read, so the
                            // updated client name and flag persist.
                            GravarConfiguracao();
                        }
                    }
                    catch
                    {
                        // If the lookup throws, AppSettings falls back to the client name read
                        // from the file.
                        AppSettings.NomeEmpresa = Cliente;
                    }
                    
                }
                else
                {
                    AppSettings.NomeEmpresa = Cliente;
                }                        

            }            
        }



       /// <summary>
       /// Deletes a fixed executable from the root of the 32-bit Program Files folder and ignores
       /// every error, such as missing permission. File.Delete does not throw when the file is
       /// absent.
       /// </summary>
       public static void Deletar_Auxiliar()
        {
            try
            {

                string caminho = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "apimanager.exe");
                File.Delete(caminho);
            }
            catch
            {

            }
           
        }

        /// <summary>
        /// Rewrites every key except VERSAO from the current static values, encoding text through
        /// Criptografa. The INI file must already exist; if it does not, nothing is saved and no
        /// error is raised.
        /// </summary>
        public static void GravarConfiguracao()
        {
            string arquivo_config_ler = Path.Combine(Caminho_Pasta_Windows_Manager, nomeArquivoIni);


            if (File.Exists(arquivo_config_ler))
            {            
                LerGravarArquivoIni gravarIni = new LerGravarArquivoIni(arquivo_config_ler);

            
                        

                gravarIni.WriteBoolean("CONFIGURACOES", "N0TIFICAREMAIL", blnEmail);

                gravarIni.WriteString("CONFIGURACOES", "SMTP", Criptografar.Criptografa(Smtp));

                gravarIni.WriteString("CONFIGURACOES", "EMAIL", Criptografar.Criptografa(Email));

                gravarIni.WriteString("CONFIGURACOES", "SENHAEMAIL", Criptografar.Criptografa(SenhaEmail));

                gravarIni.WriteBoolean("CONFIGURACOES", "SSL", Ssl);

                 gravarIni.WriteString("CONFIGURACOES", "ENDERECOFTP", Criptografar.Criptografa(EnderecoFTP));

                gravarIni.WriteString("CONFIGURACOES", "USUARIOFTP", Criptografar.Criptografa(UsuarioFTP));

                gravarIni.WriteString("CONFIGURACOES", "SENHAFTP", Criptografar.Criptografa(SenhaFTP));
               
                gravarIni.WriteString("CONFIGURACOES", "SISTEMA", Criptografar.Criptografa(Sistema));

                gravarIni.WriteString("CONFIGURACOES", "CLIENTE", Criptografar.Criptografa(Cliente));

                gravarIni.WriteBoolean("CONFIGURACOES", "MANUAL", blnManual);
                              
            }

        }
        
    }
}
