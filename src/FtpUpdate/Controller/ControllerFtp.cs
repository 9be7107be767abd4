using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using FtpClient;
using FtpUpdate.Configuration;
using FtpUpdate.DAO_Bases_Arquivos;

namespace FtpUpdate.Controller
{
    /// <summary>
    /// Rotinas do FTP: baixa a lista publicada, atualiza os programas e faz a verificação automática.
    /// </summary>
    public class ControllerFtp
    {
        public static string Caminho_Pasta_Licenca = Path.Combine(ConfiguracaoGlobal.Caminho_Pasta_Windows_Manager, "Licenca");

        public static string Caminho_Base_Local = Path.Combine(Caminho_Pasta_Licenca, "BaseLocal.txt");

        public static string Caminho_Arquivos_FTP = Path.Combine(Caminho_Pasta_Licenca, "ArquivosFTP.txt");

        private readonly FtpOperations objFtpOperations = new FtpOperations();
        private readonly Dados objDados = new Dados();

        public void VerificarDiretorios()
        {
            if (!Directory.Exists(Caminho_Pasta_Licenca))
                Directory.CreateDirectory(Caminho_Pasta_Licenca);
        }

        /// <summary>
        /// Baixa a lista publicada (arquivo de mesmo nome na raiz do FTP). Retorna false em caso de erro.
        /// </summary>
        public bool Baixar_Arquivos_FTP()
        {
            try
            {
                VerificarDiretorios();
                objFtpOperations.DownloadFile(Path.GetFileName(Caminho_Arquivos_FTP), Caminho_Arquivos_FTP);
                return true;
            }
            catch (Exception ex)
            {
                GravarLog.Gravar("ControllerFtp.Baixar_Arquivos_FTP - Erro ao baixar a lista de programas. " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fecha o processo do programa, baixa o arquivo para o diretório de destino e grava na base local.
        /// </summary>
        /// <returns>Vazio em caso de sucesso, senão o texto do erro.</returns>
        public string AtualizarPrograma(PlanilhaTO item)
        {
            try
            {
                if (!string.IsNullOrEmpty(item.ProcessoNome))
                {
                    foreach (Process p in Process.GetProcessesByName(item.ProcessoNome))
                    {
                        p.Kill();
                        p.WaitForExit(1000);
                    }
                }

                if (!Directory.Exists(item.DiretorioSalvar))
                    Directory.CreateDirectory(item.DiretorioSalvar);

                string[] diretorios = item.Programa.Split('/');
                objFtpOperations.DownloadFile(item.Programa, Path.Combine(item.DiretorioSalvar, diretorios[diretorios.Length - 1]));

                objDados.UpdateProgramaPlanilha(item);
                GravarLog.Gravar("ControllerFtp.AtualizarPrograma - Programa " + item.Programa + " atualizado para a versão " + item.Versao);
                return "";
            }
            catch (Exception ex)
            {
                string strErro = "ControllerFtp.AtualizarPrograma - Erro ao atualizar o programa " + item.Programa + ". " + ex.Message;
                GravarLog.Gravar(strErro);
                return strErro;
            }
        }

        /// <summary>
        /// Verificação automática (modo update): atualiza os programas automáticos que não estão na
        /// base local ou cuja versão mudou.
        /// </summary>
        public void VerificarArquivos()
        {
            if (ConfiguracaoGlobal.VerificacaoEmAndamento)
                return;

            ConfiguracaoGlobal.VerificacaoEmAndamento = true;
            try
            {
                if (!Baixar_Arquivos_FTP())
                    return;

                List<PlanilhaTO> lstPlanilhaWeb = objDados.LerWebAutomatico();
                File.Delete(Caminho_Arquivos_FTP);
                List<PlanilhaTO> lstPlanilhaLocal = objDados.LerBaseLocal();

                foreach (PlanilhaTO item in lstPlanilhaWeb)
                {
                    PlanilhaTO local = lstPlanilhaLocal.Find(p => p.Programa == item.Programa);
                    item.ProgramaEncontrado = local != null;

                    if (local == null || local.Versao != item.Versao)
                        AtualizarPrograma(item);
                }
            }
            catch (Exception ex)
            {
                GravarLog.Gravar("ControllerFtp.VerificarArquivos - Erro na verificação automática. " + ex.Message);
            }
            finally
            {
                ConfiguracaoGlobal.VerificacaoEmAndamento = false;
            }
        }

        /// <summary>
        /// Lê o nome da empresa da primeira linha do arquivo EMPRESA.txt do FTP. Em caso de erro lança a exceção.
        /// </summary>
        public void BuscarEmpresa()
        {
            string arquivoTemp = Path.GetTempFileName();
            try
            {
                objFtpOperations.DownloadFile("EMPRESA.txt", arquivoTemp);
                string[] linhas = File.ReadAllLines(arquivoTemp);
                AppSettings.NomeEmpresa = linhas.Length > 0 ? linhas[0].Trim() : "";
            }
            finally
            {
                File.Delete(arquivoTemp);
            }
        }
    }
}
