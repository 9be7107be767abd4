/*
 * Drives the forms through their private controls and handlers, reached by name with
 * Ambiente.Campo and Ambiente.Chamar, and answers dialogs ahead of time with Ambiente.Responder.
 * Covers how TelaPrincipal lists, filters, searches, selects and downloads programs, the
 * password-gated UPDATE listing and its upload, TelaSenha, TelaConfigurarFTP and TelaAguarde.
 * Tests that touch files or settings run inside an Ambiente.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FtpUpdate.Controller;
using FtpUpdate.Telas;
using Xunit;

namespace FtpUpdate.Tests
{
    public class TelasTests
    {
        private static DataGridView Grid(TelaPrincipal tela)
        {
            // Reads the grid as a private field by its name, dataGridView1.
            return Ambiente.Campo<DataGridView>(tela, "dataGridView1");
        }

        private static List<string> Visiveis(TelaPrincipal tela)
        {
            // Returns the Linha cell of each visible row, in grid order; the tests compare it with
            // program file names.
            return Grid(tela).Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells["Linha"].Value).ToList();
        }

        /// <summary>
        /// The last two fields drive grouping. Going by the tests' expectations, a blank eighth
        /// field or one starting with * marks a main program visible in the grid, and a group name
        /// there without * marks a dependency of that group, matched regardless of case. The ninth
        /// field is the type offered by the filter menu.
        /// </summary>
        private static readonly string[] lista =
        {
            "Release/App/a.exe|1||{0}/A|||x||web ",
            "Release/App/b.exe|1||{0}/B|||x|*ERP|ERP",
            "Release/App/c.exe|1||{0}/C|||x||WEB",
            "Release/App/d1.exe|1||{0}/D1|||x|ERP|",
            "Release/App/d2.exe|1||{0}/D2|||x|erp|",
            "Release/App/o.exe|1||{0}/O|||x|OUTRA|",
        };

        [Fact]
        public void TelaPrincipalAbreNaJanelaENaBandeja()
        {
            using (new Ambiente(false))
            {
                // Without update mode the form shows in the taskbar and hides the tray icon; with
                // it, the reverse.
                using (TelaPrincipal janela = new TelaPrincipal(false))
                {
                    Assert.NotNull(janela.Icon);
                    Assert.True(janela.ShowInTaskbar);
                    Assert.False(janela.NotificacaoIcon.Visible);
                }
                using (TelaPrincipal bandeja = new TelaPrincipal(true))
                {
                    Assert.NotNull(bandeja.NotificacaoIcon.Icon);
                    Assert.False(bandeja.ShowInTaskbar);
                    Assert.True(bandeja.NotificacaoIcon.Visible);
                    // Hides the tray icon before disposal so no icon stays in the notification
                    // area.
                    bandeja.NotificacaoIcon.Visible = false;
                }
            }
        }

        [Fact]
        public void ListaWebMostraOsProgramasPrincipaisEFiltraPorTipo()
        {
            using (Ambiente ambiente = new Ambiente())
            using (TelaPrincipal tela = new TelaPrincipal(false))
            {
                ambiente.PublicarLista(lista);
                tela.Show();

                // Only the three main programs are visible; the type menu shows web and WEB once,
                // as WEB, then ERP.
                Assert.Equal(new[] { "a.exe", "b.exe", "c.exe" }, Visiveis(tela));
                ContextMenuStrip filtrar = Ambiente.Campo<ContextMenuStrip>(tela, "contextMenuStrip1");
                Assert.Equal(new[] { "WEB", "ERP" }, filtrar.Items.Cast<ToolStripItem>().Select(i => i.Text));

                // Choosing WEB leaves a and c visible and checks every visible row.
                filtrar.Items[0].PerformClick();

                Assert.Equal(new[] { "a.exe", "c.exe" }, Visiveis(tela));
                Assert.All(Grid(tela).Rows.Cast<DataGridViewRow>().Where(r => r.Visible), r => Assert.Equal(true, r.Cells[0].Value));
            }
        }

        [Fact]
        public void BuscaLimparESelecionarTodos()
        {
            using (Ambiente ambiente = new Ambiente())
            using (TelaPrincipal tela = new TelaPrincipal(false))
            {
                ambiente.PublicarLista(lista);
                tela.Show();

                // The query B.E still finds b.exe, so case is ignored.
                Ambiente.Campo<TextBox>(tela, "txtBuscaPrograma").Text = "B.E";
                Assert.Equal(new[] { "b.exe" }, Visiveis(tela));
                // Clearing the search brings back the three main programs.
                Ambiente.Campo<Button>(tela, "btnFechaTxt").PerformClick();
                Assert.Equal(3, Visiveis(tela).Count);

                Button selecionar = Ambiente.Campo<Button>(tela, "btnSelecionarTodosDownload");
                selecionar.PerformClick();
                // The button toggles the check on every row, hidden dependencies included, and a
                // second click clears them all.
                Assert.All(Grid(tela).Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[0].Value));
                selecionar.PerformClick();
                Assert.All(Grid(tela).Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells[0].Value));
            }
        }

        [Fact]
        public void RodarProcessoBaixaOProgramaESuasDependencias()
        {
            using (Ambiente ambiente = new Ambiente())
            using (TelaPrincipal tela = new TelaPrincipal(false))
            {
                foreach (string nome in new[] { "b", "d1", "d2", "o" })
                    ambiente.Publicar("Release/App/" + nome + ".exe", "novo " + nome);
                string destino = ambiente.PublicarLista(lista);
                // d1 já está instalado na mesma versão (datas em branco na base).
                Directory.CreateDirectory(Path.Combine(destino, "D1"));
                File.WriteAllText(Path.Combine(destino, "D1", "d1.exe"), "instalado");
                Directory.CreateDirectory(ControllerFtp.Caminho_Pasta_Licenca);
                File.WriteAllText(ControllerFtp.Caminho_Base_Local, "Release/App/d1.exe|1||\n");
                tela.Show();

                // Trace for b: its *ERP pulls in d1 and d2, matched regardless of case. d1 is
                // skipped because the base lists it at the same version, d2 is downloaded, and o,
                // in group OUTRA, is left alone.
                Ambiente.Chamar(tela, "RodarProcesso", "Release/App/b.exe");

                Assert.Equal("novo b", File.ReadAllText(Path.Combine(destino, "B", "b.exe")));
                Assert.Equal("novo d2", File.ReadAllText(Path.Combine(destino, "D2", "d2.exe")));
                Assert.Equal("instalado", File.ReadAllText(Path.Combine(destino, "D1", "d1.exe")));
                Assert.False(Directory.Exists(Path.Combine(destino, "O")));
                // The grid is enabled again once the run ends.
                Assert.True(Grid(tela).Enabled);
            }
        }

        [Fact]
        public void AtualizarSelecionadosBaixaSoOsProgramasMarcados()
        {
            using (Ambiente ambiente = new Ambiente())
            using (TelaPrincipal tela = new TelaPrincipal(false))
            {
                foreach (string nome in new[] { "a", "b", "c" })
                    ambiente.Publicar("Release/App/" + nome + ".exe", "novo " + nome);
                // b is republished without *ERP, so it has no dependencies to fetch.
                string destino = ambiente.PublicarLista(lista[0], "Release/App/b.exe|1||{0}/B|||x||", lista[2]);
                tela.Show();
                // Marks rows 0 and 2, the a and c programs; b stays unchecked and is not
                // downloaded.
                Grid(tela).Rows[0].Cells[0].Value = true;
                Grid(tela).Rows[2].Cells[0].Value = true;

                // Answers the confirmation with Yes so the download runs without user input.
                Ambiente.Responder(confirmacao => confirmacao.DialogResult = DialogResult.Yes);
                Ambiente.Campo<Button>(tela, "btnDownload").PerformClick();

                Assert.Equal("novo a", File.ReadAllText(Path.Combine(destino, "A", "a.exe")));
                Assert.Equal("novo c", File.ReadAllText(Path.Combine(destino, "C", "c.exe")));
                Assert.False(Directory.Exists(Path.Combine(destino, "B")));

                // Um programa marcado que falha é avisado, em vez da mensagem de sucesso.
                File.Delete(Path.Combine(ambiente.PastaFtp, "Release", "App", "a.exe"));
                string aviso = null;
                // The handler for the confirmation registers another for the message that follows,
                // capturing its text and closing it.
                Ambiente.Responder(confirmacao =>
                {
                    confirmacao.DialogResult = DialogResult.Yes;
                    Ambiente.Responder(mensagem => { aviso = Ambiente.Campo<string>(mensagem, "msgbox_text"); mensagem.Close(); });
                });
                Ambiente.Campo<Button>(tela, "btnDownload").PerformClick();

                Assert.Contains("Release/App/a.exe", aviso);
            }
        }

        [Fact]
        public void TelaSenhaAceitaSoASenhaDada()
        {
            // Setting the text alone updates blnSenhaCorreta, with no button press; the given text
            // passes and another date fails.
            using (TelaSenha certa = new TelaSenha("12/05/2026"))
            {
                Ambiente.Campo<TextBox>(certa, "textBox1").Text = "12/05/2026";
                Assert.True(certa.blnSenhaCorreta);
            }
            using (TelaSenha errada = new TelaSenha("12/05/2026"))
            {
                Ambiente.Campo<TextBox>(errada, "textBox1").Text = "13/05/2026";
                Assert.False(errada.blnSenhaCorreta);
            }
        }

        [Fact]
        public void ConfigurarFtpGravaOsValoresEComEnderecoVazioNaoGrava()
        {
            using (Ambiente ambiente = new Ambiente(false))
            {
                using (TelaConfigurarFTP tela = new TelaConfigurarFTP())
                {
                    // A whitespace-only address hits the warning, which Responder closes; nothing
                    // reaches the INI and the form stays open.
                    Ambiente.Campo<TextBox>(tela, "txtEnderecoFTP").Text = " ";
                    Ambiente.Responder(mensagem => mensagem.Close());
                    Ambiente.Chamar(tela, "btnSalvar_Click", null, EventArgs.Empty);
                    Assert.DoesNotContain("ENDERECOFTP", File.ReadAllText(ambiente.Ini));
                    Assert.False(tela.IsDisposed);

                    Ambiente.Campo<TextBox>(tela, "txtEnderecoFTP").Text = "ftp://novo:21";
                    Ambiente.Campo<TextBox>(tela, "txtUsuarioFTP").Text = "novo usuario";
                    Ambiente.Campo<TextBox>(tela, "txtSenhaFTP").Text = "nova senha";
                    Ambiente.Chamar(tela, "btnSalvar_Click", null, EventArgs.Empty);
                }

                // The values are cleared so the asserts prove they were written to the INI and
                // read back from it.
                ConfiguracaoGlobal.EnderecoFTP = ConfiguracaoGlobal.UsuarioFTP = ConfiguracaoGlobal.SenhaFTP = null;
                ConfiguracaoGlobal.LerConfiguracao();
                Assert.Equal("ftp://novo:21", ConfiguracaoGlobal.EnderecoFTP);
                Assert.Equal("novo usuario", ConfiguracaoGlobal.UsuarioFTP);
                Assert.Equal("nova senha", ConfiguracaoGlobal.SenhaFTP);
            }
        }

        [Fact]
        public void ListaUpdateAbrePeloModoUpdateComASenhaDoDia()
        {
            using (Ambiente ambiente = new Ambiente())
            using (TelaPrincipal tela = new TelaPrincipal(false))
            {
                ambiente.Publicar("UPDATE/x1.exe", "1");
                ambiente.Publicar("UPDATE/x2.exe", "2");
                tela.Show();

                // The password prompt is answered with today's date in dd/MM/yyyy, the value the
                // UPDATE mode accepts.
                Ambiente.Responder(senha => Ambiente.Campo<TextBox>(senha, "textBox1").Text = DateTime.Now.ToString("dd/MM/yyyy"));
                // Double-clicking lblModoUpdate switches the grid to the files under the UPDATE
                // folder.
                Ambiente.Chamar(Ambiente.Campo<Label>(tela, "lblModoUpdate"), "OnDoubleClick", EventArgs.Empty);

                Assert.Equal(new[] { "x1.exe", "x2.exe" }, Grid(tela).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Programa"].Value).OrderBy(n => n));
                // Here every row is visible, unlike the main and dependency split of the published
                // list.
                Assert.Equal(new[] { "x1.exe", "x2.exe" }, Visiveis(tela).OrderBy(n => n));
                Ambiente.Campo<TextBox>(tela, "txtBuscaPrograma").Text = "2.E";
                Assert.Equal(new[] { "x2.exe" }, Visiveis(tela));
                // The form is enabled again after loading.
                Assert.True(tela.Enabled);

                // Abrir Diretório (botão direito na linha) envia o arquivo de mesmo nome da pasta atual.
                string pastaAtual = Environment.CurrentDirectory;
                // The upload takes the same-named file from the current directory, which is
                // process-wide, so the finally block restores it.
                Environment.CurrentDirectory = ambiente.Raiz;
                try
                {
                    File.WriteAllText("x2.exe", "novo 2");
                    // A right-button release on a grid cell selects the row that the context menu
                    // item then uploads.
                    Ambiente.Chamar(Grid(tela), "OnCellMouseUp", new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                    Ambiente.Campo<ToolStripMenuItem>(tela, "AbrirDiretorioDevToolStripMenuItem").PerformClick();
                }
                finally
                {
                    Environment.CurrentDirectory = pastaAtual;
                }
                // The FTP copy now holds the new content, proving the upload.
                Assert.Equal("novo 2", File.ReadAllText(Path.Combine(ambiente.PastaFtp, "UPDATE", "x2.exe")));
            }
        }

        [Fact]
        public void TelaAguardeFechaSozinhaOuPeloOk()
        {
            // 1000 ms is the smallest time that arms the timer; 0 leaves the form open until OK.
            TelaAguarde temporizada = new TelaAguarde(1000, "Download cancelado!");
            TelaAguarde comOk = new TelaAguarde(0, "Nenhum item selecionado");
            temporizada.Show();
            comOk.Show();
            // The timer only ticks while messages are pumped, so DoEvents runs in a loop capped at
            // three seconds.
            DateTime fim = DateTime.Now.AddSeconds(3);
            while (!temporizada.IsDisposed && DateTime.Now < fim)
                Application.DoEvents();

            // Closing a modeless form disposes it, which is what IsDisposed checks.
            Assert.True(temporizada.IsDisposed);
            Assert.False(comOk.IsDisposed);
            Ambiente.Campo<Button>(comOk, "btnOk").PerformClick();
            Assert.True(comOk.IsDisposed);
        }
    }
}
