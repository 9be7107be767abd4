/*
 * Round-trips the settings through the INI: writes them, checks that no plain text leaks and that
 * other sections survive, then clears memory and reads everything back.
 */
using System.IO;
using FtpUpdate.Configuration;
using FtpUpdate.Controller;
using Xunit;

namespace FtpUpdate.Tests
{
    public class ConfiguracaoTests
    {
        [Fact]
        public void ConfiguracaoGravadaVoltaNaLeituraSemTextoAbertoNoIni()
        {
            using (Ambiente ambiente = new Ambiente(false))
            {
                // An unrelated section and an extra key in CONFIGURACOES must still be there after
                // the write.
                File.WriteAllText(ambiente.Ini, "[OUTRA]\nCHAVE=valor\n\n[CONFIGURACOES]\nEXTRA=1\n");
                ConfiguracaoGlobal.EnderecoFTP = "ftp://servidor.local:2121";
                ConfiguracaoGlobal.UsuarioFTP = "usuario";
                ConfiguracaoGlobal.SenhaFTP = "segredo";
                ConfiguracaoGlobal.Cliente = "Cliente Teste";
                ConfiguracaoGlobal.blnManual = true;
                ConfiguracaoGlobal.Ssl = true;
                ConfiguracaoGlobal.GravarConfiguracao();

                string texto = File.ReadAllText(ambiente.Ini);
                Assert.DoesNotContain("servidor.local", texto);
                Assert.DoesNotContain("usuario", texto);
                Assert.DoesNotContain("segredo", texto);
                Assert.DoesNotContain("Cliente Teste", texto);
                // WriteAllLines ends lines with the platform newline, so carriage returns are
                // removed before comparing.
                Assert.Contains("[OUTRA]\nCHAVE=valor", texto.Replace("\r", ""));
                Assert.Contains("EXTRA=1", texto);

                // Clearing the in-memory values proves the asserts below are filled from the file,
                // not left over.
                ConfiguracaoGlobal.EnderecoFTP = ConfiguracaoGlobal.UsuarioFTP = ConfiguracaoGlobal.SenhaFTP = ConfiguracaoGlobal.Cliente = null;
                ConfiguracaoGlobal.blnManual = ConfiguracaoGlobal.Ssl = false;
                // A nonzero Versao checks that reading resets it to 0 when the file has no such
                // key.
                ConfiguracaoGlobal.Versao = 205;
                ConfiguracaoGlobal.LerConfiguracao();

                Assert.Equal("ftp://servidor.local:2121", ConfiguracaoGlobal.EnderecoFTP);
                Assert.Equal("usuario", ConfiguracaoGlobal.UsuarioFTP);
                Assert.Equal("segredo", ConfiguracaoGlobal.SenhaFTP);
                Assert.Equal("Cliente Teste", ConfiguracaoGlobal.Cliente);
                // Reading also copies Cliente into AppSettings.NomeEmpresa.
                Assert.Equal("Cliente Teste", AppSettings.NomeEmpresa);
                Assert.True(ConfiguracaoGlobal.blnManual);
                Assert.True(ConfiguracaoGlobal.Ssl);
                // Sem a chave VERSAO no arquivo.
                Assert.Equal(0, ConfiguracaoGlobal.Versao);
            }
        }
    }
}
