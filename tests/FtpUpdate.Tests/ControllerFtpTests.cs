/*
 * Exercises ControllerFtp against an FTP folder prepared by Ambiente: downloading the published
 * list, updating one program, the automatic check with its version comparison and in-progress
 * flag, and how LerConfiguracao fetches the company name.
 */
using System.Collections.Generic;
using System.IO;
using FtpUpdate.Configuration;
using FtpUpdate.Controller;
using FtpUpdate.DAO_Bases_Arquivos;
using Xunit;

namespace FtpUpdate.Tests
{
    public class ControllerFtpTests
    {
        [Fact]
        public void BaixaAListaPublicada()
        {
            using (Ambiente ambiente = new Ambiente())
            {
                // List lines are pipe-separated fields, starting with the program path and its
                // version.
                ambiente.PublicarLista("Release/App/a.exe|1||{0}|||x||");

                Assert.True(new ControllerFtp().Baixar_Arquivos_FTP());
                Assert.StartsWith("Release/App/a.exe|1|", File.ReadAllText(ControllerFtp.Caminho_Arquivos_FTP));
            }
        }

        [Fact]
        public void SemListaOuComEnderecoErradoRetornaFalseERegistraNoLog()
        {
            using (Ambiente ambiente = new Ambiente())
            {
                // With nothing published the download fails; the error goes to the log under the
                // method name instead of being thrown.
                Assert.False(new ControllerFtp().Baixar_Arquivos_FTP());
                Assert.Contains("Baixar_Arquivos_FTP", ambiente.Log);

                ambiente.PublicarLista("Release/App/a.exe|1||{0}|||x||");
                // An address where no server listens makes the call fail even though a list is
                // published.
                ConfiguracaoGlobal.EnderecoFTP = "ftp://127.0.0.1:1";
                Assert.False(new ControllerFtp().Baixar_Arquivos_FTP());
            }
        }

        [Fact]
        public void AtualizarProgramaBaixaParaODiretorioEGravaNaBaseLocal()
        {
            using (Ambiente ambiente = new Ambiente())
            {
                ambiente.Publicar("Release/App/a.exe", "conteudo de a");
                string destino = Path.Combine(ambiente.Raiz, "destino", "App");
                new ControllerFtp().VerificarDiretorios();
                // An empty ProcessoNome skips the process-kill step; the saved file name is the
                // last segment of Programa.
                PlanilhaTO item = new PlanilhaTO { Programa = "Release/App/a.exe", Versao = "3", DiretorioSalvar = destino, ProcessoNome = "" };

                Assert.Equal("", new ControllerFtp().AtualizarPrograma(item));
                Assert.Equal("conteudo de a", File.ReadAllText(Path.Combine(destino, "a.exe")));
                Assert.StartsWith("Release/App/a.exe|3|", File.ReadAllText(ControllerFtp.Caminho_Base_Local));

                item.Programa = "Release/App/inexistente.exe";
                // A missing remote file is reported through the returned error text, which names
                // the program, instead of an exception.
                Assert.Contains("inexistente.exe", new ControllerFtp().AtualizarPrograma(item));
            }
        }

        [Fact]
        public void VerificarArquivosAtualizaSoOsAutomaticosComVersaoDiferente()
        {
            using (Ambiente ambiente = new Ambiente())
            {
                foreach (string nome in new[] { "a", "b", "m", "s" })
                    ambiente.Publicar("Release/App/" + nome + ".exe", "novo " + nome);
                // s.exe: linha curta, sem os campos finais.
                string destino = ambiente.PublicarLista(
                    "Release/App/a.exe|2||{0}||Automático|x||",
                    "Release/App/b.exe|1||{0}|||x||",
                    "Release/App/m.exe|1||{0}||Manual|x||",
                    "Release/App/s.exe|1||{0}||Automático");
                Directory.CreateDirectory(ControllerFtp.Caminho_Pasta_Licenca);
                File.WriteAllText(ControllerFtp.Caminho_Base_Local, "Release/App/a.exe|1||\nRelease/App/b.exe|1||\n");

                // With the flag already set, the call returns at once, so nothing is downloaded.
                ConfiguracaoGlobal.VerificacaoEmAndamento = true;
                new ControllerFtp().VerificarArquivos();
                Assert.False(Directory.Exists(destino));

                ConfiguracaoGlobal.VerificacaoEmAndamento = false;
                new ControllerFtp().VerificarArquivos();

                // Trace: a is 2 on the list but 1 locally, so it updates; s is missing locally, so
                // it downloads despite its short line; b matches at 1 and m is Manual, so neither
                // is fetched.
                Assert.Equal("novo a", File.ReadAllText(Path.Combine(destino, "a.exe")));
                Assert.Equal("novo s", File.ReadAllText(Path.Combine(destino, "s.exe")));
                Assert.False(File.Exists(Path.Combine(destino, "b.exe")));
                Assert.False(File.Exists(Path.Combine(destino, "m.exe")));
                // The downloaded list is deleted after reading, and the finally block clears the
                // flag.
                Assert.False(File.Exists(ControllerFtp.Caminho_Arquivos_FTP));
                Assert.False(ConfiguracaoGlobal.VerificacaoEmAndamento);
            }
        }

        [Fact]
        public void LerConfiguracaoBuscaAEmpresaNoFtpEAGrava()
        {
            using (Ambiente ambiente = new Ambiente())
            {
                // Only the first line counts, and its surrounding spaces are trimmed.
                ambiente.Publicar("EMPRESA.txt", "  Empresa Teste  \nsegunda linha\n");
                // Manual off and an empty client make LerConfiguracao fetch EMPRESA.txt;
                // afterwards Cliente holds the name and MANUAL is written as true.
                ConfiguracaoGlobal.blnManual = false;
                ConfiguracaoGlobal.Cliente = "";
                ConfiguracaoGlobal.GravarConfiguracao();

                ConfiguracaoGlobal.LerConfiguracao();

                Assert.Equal("Empresa Teste", ConfiguracaoGlobal.Cliente);
                LerGravarArquivoIni ini = new LerGravarArquivoIni(ambiente.Ini);
                Assert.Equal("Empresa Teste", Criptografar.Descriptografar(ini.ReadString("CONFIGURACOES", "CLIENTE")));
                Assert.True(ini.ReadBoolean("CONFIGURACOES", "MANUAL"));
            }
        }

        [Fact]
        public void SemEmpresaNoFtpMantemOCliente()
        {
            using (Ambiente ambiente = new Ambiente())
            {
                // No EMPRESA.txt is published here, so the lookup fails; the saved client is kept
                // and blnManual stays false.
                ConfiguracaoGlobal.blnManual = false;
                ConfiguracaoGlobal.Cliente = "Cliente Atual";
                ConfiguracaoGlobal.GravarConfiguracao();

                ConfiguracaoGlobal.LerConfiguracao();

                Assert.Equal("Cliente Atual", AppSettings.NomeEmpresa);
                Assert.False(ConfiguracaoGlobal.blnManual);
            }
        }
    }
}
