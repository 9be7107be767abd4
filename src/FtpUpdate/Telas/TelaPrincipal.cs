/*
 * Main window of an updater: it loads a program spreadsheet fetched over FTP, shows it in a grid,
 * and updates or downloads the programs the user picks, comparing them with a local base. Load and
 * the WEB button set str_Modo_Exibir_Dados to "WEB" and call CarregarDadosWeb, which downloads and
 * reads the web rows and hands them to PreencherGridViaPlanilhaWeb to fill the grid and build the
 * install-type filter menu. A row button or "Atualizar Selecionados" sends program paths to
 * RodarProcesso, which expands '*' dependency groups, compares versions with the local base and
 * calls AtualizarPrograma. str_Modo_Exibir_Dados is the shared switch: ExibirDados, RodarProcesso
 * and the grid context menu all branch on it. In update mode the form lives in the tray, closing
 * is intercepted, and timers start background file checks; a password prompt guards restoring,
 * exiting, FTP setup and the UPDATE listing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FtpUpdate.DAO_Bases_Arquivos;
using FtpUpdate.Controller;
using FtpClient;

namespace FtpUpdate.Telas
{
    /// <summary>
    /// Form that holds both the designer-built controls and the update logic; its state lives in
    /// the fields below and is changed from UI event handlers, while the timer threads each work on
    /// their own ControllerFtp instance.
    /// </summary>
    public class TelaPrincipal : Form
    {
        /// <summary>
        /// Path of the local base file; the constructor checks it exists before reading the base
        /// with LerBaseLocal in update mode.
        /// </summary>
        private readonly string str_Caminho_Base_Local = ControllerFtp.Caminho_Base_Local;
        /// <summary>
        /// File produced by Baixar_Arquivos_FTP; CarregarDadosWeb deletes it after LerWebManual
        /// reads it, and also when reading fails, so each refresh starts without it.
        /// </summary>
        private readonly string str_Caminho_Arquivos_FTP = ControllerFtp.Caminho_Arquivos_FTP;
        /// <summary>
        /// Empty until Load runs, then "WEB"; becomes "UPDATE" after the password-checked label
        /// double-click. Any value other than "WEB" makes RodarProcesso return its not-ready
        /// message instead of updating.
        /// </summary>
        private string str_Modo_Exibir_Dados = "";
        /// <summary>
        /// Local base rows; read in the constructor only in update mode and read again by
        /// RodarProcesso for each matching program. PreencherGridViaPlanilhaWeb compares Programa
        /// against it to set ProgramaEncontrado.
        /// </summary>
        private List<PlanilhaTO> lstBasePlanilhaLocal = new List<PlanilhaTO>();
        /// <summary>
        /// Web rows from LerWebManual. If the download returns false or the read throws, the
        /// assignment is skipped and the previous list is shown and used again.
        /// </summary>
        private List<PlanilhaTO> lstBasePlanilhaWeb = new List<PlanilhaTO>();
        /// <summary>
        /// Names from the FTP "UPDATE" directory; ExibirDados rebuilds the UPDATE-mode grid from
        /// this list on every search change.
        /// </summary>
        private List<string> lstNomeExe = new List<string>();
        private readonly Dados objDados = new Dados();
        private readonly ControllerFtp objControllerFtp = new ControllerFtp();
        /// <summary>
        /// Set from ModoUpdate; while true, FormClosing cancels the close and sends the form back
        /// to the tray.
        /// </summary>
        private bool blnCloseForm = false;
        /// <summary>
        /// Programa value of the row last right-clicked; abrirDiretorioDevToolStripMenuItem_Click
        /// consumes it and resets it to "".
        /// </summary>
        private string str_Celula_Recebe_Valor;
        /// <summary>
        /// When true, the constructor forces update mode with a 30-second Timer2, and Timer1_Tick
        /// leaves Timer3 off.
        /// </summary>
        private bool blnExecutandoAutomatico = false;

        /// <summary>
        /// Container that owns the timers, tooltip, tray icon and context menus, so Dispose
        /// releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnSelecionarTodosDownload;
        private System.Windows.Forms.ProgressBar pbBarraProgresso;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.ToolStripMenuItem AbrirDiretorioDevToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuNotificacao;
        private System.Windows.Forms.ToolStripMenuItem abrirProgramaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharFTPUpdateToolStripMenuItem;
        /// <summary>
        /// Tray icon shown whenever the form is hidden; its double-click and its menu restore or
        /// end the program after a password check.
        /// </summary>
        public System.Windows.Forms.NotifyIcon NotificacaoIcon;
        private System.Windows.Forms.ToolStripMenuItem buscarProgramaToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox txtBuscarProgramaToolStrip;
        private System.Windows.Forms.ToolStripMenuItem ItensContextMenuStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label lblBuscaPrograma;
        private System.Windows.Forms.TextBox txtBuscaPrograma;
        private System.Windows.Forms.Button btnFechaTxt;
        private System.Windows.Forms.Button btnConfigurarFTP;
        private System.Windows.Forms.Label lblModoUpdate;
        private System.Windows.Forms.Button btnFiltrar;
        /// <summary>
        /// Timer1 (500 ms) hides the form and starts the check timers, then turns itself off.
        /// </summary>
        private System.Windows.Forms.Timer Timer1;
        /// <summary>
        /// Timer2 repeats the background file check, hourly by default (3600000 ms) or every 30 s
        /// in the automatic case.
        /// </summary>
        private System.Windows.Forms.Timer Timer2;
        /// <summary>
        /// Timer3 (60000 ms) runs one extra check a minute after the form is hidden, then turns
        /// itself off.
        /// </summary>
        private System.Windows.Forms.Timer Timer3;
        private System.Windows.Forms.Button btnAbrirDEService;
        private System.Windows.Forms.ToolStripMenuItem compilarDataEnvioParaBaseDevToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecionar;
        /// <summary>
        /// Hidden column whose Name is "Programa"; it holds the full program path, and every lookup
        /// by "Programa" reads this column, not the visible one.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrograma;
        /// <summary>
        /// Visible column whose Name is "Linha" and header "Programa"; it shows the executable
        /// name, and the WEB search matches against it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colLinha;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVersao;
        /// <summary>
        /// Button column; with UseColumnTextForButtonValue each row shows the column text. A click
        /// on it runs the row's program, not a folder view.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn colAbrirDiretorio;
        /// <summary>
        /// Hidden install type; FiltroTipoInstalacao compares against it.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colInstalacao;

        /// <summary>
        /// With ModoUpdate true the form starts minimized in the tray, with closing intercepted and
        /// Timer1 armed; the local base is read here only in that mode.
        /// </summary>
        public TelaPrincipal(bool ModoUpdate)
        {
            InitializeComponent();

            if (blnExecutandoAutomatico)
            {
                ModoUpdate = true;
                // Replaces the designer's 3600000 ms, so Timer2 fires every 30 s instead of every
                // hour.
                Timer2.Interval = 30000;
            }

            if (ModoUpdate)
            {
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                NotificacaoIcon.Visible = true;
                blnCloseForm = ModoUpdate;
                // Timer1's first tick, 500 ms later, hides the form and starts Timer2 and Timer3.
                Timer1.Enabled = true;
            }

            // Hides the tray menu entry for the DEService program when its executable is missing
            // under Program Files (x86); btnAbrirDEService is not hidden by this check.
            if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), GlobalConstants.DEService_Exe)))
            {
                compilarDataEnvioParaBaseDevToolStripMenuItem.Visible = false;
            }

            // Clears the designer text "Modo Update"; the label keeps its fixed size, so it stays
            // a double-click target for the UPDATE listing.
            lblModoUpdate.Text = "";

            objControllerFtp.VerificarDiretorios();
            if (!File.Exists(str_Caminho_Base_Local))
            {
                try { File.Delete(str_Caminho_Base_Local); } catch { }
            }
            else
            {
                // Outside update mode the local base starts empty and is first read inside
                // RodarProcesso.
                if (ModoUpdate)
                    lstBasePlanilhaLocal = objDados.LerBaseLocal();
            }

            this.Text = "FTP UPDATE - Versão " + Application.ProductVersion;
        }

        /// <summary>
        /// Carrega os dados WEB e os exibe no grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            // The mode is set before loading so later searches, runs and the grid context menu
            // follow the WEB rules.
            str_Modo_Exibir_Dados = "WEB";

            CarregarDadosWeb();
        }

        /// <summary>
        /// Verifica os arquivos da pasta Update para exibição. 
        /// </summary>
        private void LerPlanilhaLocal()
        {
            // The grid is cleared first, so a failed listing leaves it empty.
            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows.Clear();

            // A fresh list means an exception in ListDirectory leaves it empty, and the buttons
            // below are hidden instead of showing the previous listing.
            lstNomeExe = new List<string>();

            try
            {
                FtpOperations codigo = new FtpOperations();
                lstNomeExe = codigo.ListDirectory("UPDATE");
            }
            catch (Exception ex)
            {
                GravarLog.Gravar("TelaPrincipal.LerPlanilhaLocal - Erro para buscar programas .exe" + ex.Message);
                MessageBox.Show("Ocorreu um erro ao carregar os programas da pasta UPDATE.\nCaso o erro persista contate o setor de T.I.", GlobalConstants.Nome_Sistema, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (lstNomeExe.Count > 0)
            {
                this.btnSelecionarTodosDownload.Visible = true;
                this.btnDownload.Visible = true;
                foreach (string item in lstNomeExe)
                {
                    // Fills colSelecionar, "Programa" and "Linha"; the same name goes into both
                    // name columns, so code that reads "Programa" gets the bare file name here,
                    // while version and install type stay empty.
                    dataGridView1.Rows.Add(false, item, item);
                }
            }
            else
            {
                this.btnSelecionarTodosDownload.Visible = false;
                this.btnDownload.Visible = false;
            }
        }

        /// <summary>
        /// Exibe dados da planilha, tanto na versão Web quanto na versão Local.
        /// </summary>
        private void ExibirDados()
        {
            // WEB mode filters by hiding rows in place, which keeps their checks; UPDATE mode
            // rebuilds the grid from lstNomeExe, so checks made in that mode are lost on every
            // search change.
            if (str_Modo_Exibir_Dados == "WEB")
            {
                if (txtBuscaPrograma.Text.Trim() != "")
                {
                    if (dataGridView1.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow rw in dataGridView1.Rows)
                        {
                            // Case-insensitive substring match on the shown name: a search of
                            // "ger" matches "Gerador.exe" because "GERADOR.EXE" contains "GER".
                            string strProgramaEnum = rw.Cells["Linha"].Value as string;
                            if (strProgramaEnum.ToUpper().Contains(txtBuscaPrograma.Text.ToUpper().Trim()))
                            {
                                rw.Visible = true;
                            }
                            else
                            {
                                rw.Visible = false;
                            }
                        }
                    }
                }
                else
                {
                    // Empty or whitespace-only search text makes every row visible again.
                    foreach (DataGridViewRow rw in dataGridView1.Rows)
                    {
                        rw.Visible = true;
                    }
                }
            }
            else if (str_Modo_Exibir_Dados == "UPDATE")
            {
                // This branch tests the untrimmed text, so a search of " " comes here, trims to
                // "", and since every name contains "" all names are listed.
                if (txtBuscaPrograma.Text != "")
                {
                    if (dataGridView1.Rows.Count > 0)
                        dataGridView1.Rows.Clear();

                    // With an empty lstNomeExe the grid stays empty and the buttons keep their
                    // current visibility.
                    if (lstNomeExe.Count > 0)
                    {
                        this.btnSelecionarTodosDownload.Visible = true;
                        this.btnDownload.Visible = true;
                        foreach (string item in lstNomeExe)
                        {
                            //somente os programas que encontrarem
                            if (item.ToUpper().Contains(txtBuscaPrograma.Text.ToUpper().Trim()))
                            {
                                dataGridView1.Rows.Add(false, item, item);
                            }
                        }
                    }
                }
                else
                {
                    if (dataGridView1.Rows.Count > 0)
                        dataGridView1.Rows.Clear();

                    if (lstNomeExe.Count > 0)
                    {
                        this.btnSelecionarTodosDownload.Visible = true;
                        this.btnDownload.Visible = true;
                        foreach (string item in lstNomeExe)
                        {
                            dataGridView1.Rows.Add(false, item, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Carrega os dados do FTP e os exibe no grid.
        /// </summary>
        private void CarregarDadosWeb()
        {
            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows.Clear();

            // The filter menu is rebuilt by PreencherGridViaPlanilhaWeb; clearing it here keeps
            // refreshes from stacking duplicate entries, even when the download fails.
            contextMenuStrip1.Items.Clear();

            // When the download reports failure nothing is read, and the grid is refilled from the
            // previous lstBasePlanilhaWeb.
            if (objControllerFtp.Baixar_Arquivos_FTP())
            {
                try
                {
                    this.lstBasePlanilhaWeb = objDados.LerWebManual();

                    // Removed once read, so the next refresh reads only what the next download
                    // produces.
                    File.Delete(str_Caminho_Arquivos_FTP);
                }
                catch (Exception ex)
                {
                    // Cleanup on failure; an error while deleting is swallowed so the message
                    // below is the only report.
                    try
                    {
                        if (File.Exists(str_Caminho_Arquivos_FTP))
                            File.Delete(str_Caminho_Arquivos_FTP);
                    }
                    catch { }

                    string strErro = "TelaPrincipal.CarregarDadosWeb - Erro para ler dados manual. " + ex.Message;
                    MessageBox.Show(strErro, GlobalConstants.Nome_Sistema, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Runs on every path, so the grid and filter menu are rebuilt even when nothing new
            // was read.
            PreencherGridViaPlanilhaWeb();
        }

        /// <summary>
        /// Busca as informações da planilhaWeb e as exibe no Grid. 
        /// </summary>
        private void PreencherGridViaPlanilhaWeb()
        {
            //exibir campos
            txtBuscaPrograma.Visible = true;
            lblBuscaPrograma.Visible = true;
            btnFechaTxt.Visible = true;

            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows.Clear();

            // With no web rows both action buttons are hidden and the filter menu stays empty.
            if (lstBasePlanilhaWeb.Count > 0)
            {
                // Extrair distintos
                HashSet<string> distintosCopia = new HashSet<string>();
                // One pass collects install types, derives the shown name and flags programs
                // already in the local base.
                foreach (PlanilhaTO item in lstBasePlanilhaWeb)
                {
                    if (!string.IsNullOrWhiteSpace(item.TipoInstalacao))
                    {
                        // Upper-cased and trimmed, so "Cliente " and "cliente" produce a single
                        // menu item; blank types produce none.
                        distintosCopia.Add(item.TipoInstalacao.ToUpper().Trim());
                    }

                    string nomeExe = "";

                    // The shown name is the last '/' segment, e.g. "Release/App/App.exe" gives
                    // "App.exe"; a path without '/' is shown as is.
                    if (item.Programa.Contains("/"))
                    {
                        try
                        {
                            string[] diretorios = item.Programa.Split('/');
                            nomeExe = diretorios[diretorios.Length - 1];
                        }
                        catch
                        {
                            MessageBox.Show("Não pode ser nula essa rotina para buscar exe: " + item.Programa);
                        }
                    }
                    else
                    {
                        nomeExe = item.Programa;
                    }

                    // Exact, case-sensitive comparison of Programa; the flag is only ever set to
                    // true here, never cleared.
                    foreach (PlanilhaTO item2 in lstBasePlanilhaLocal)
                    {
                        //verificar projetos 
                        if (item2.Programa == item.Programa)
                        {
                            item.ProgramaEncontrado = true;
                        }
                    }

                    // A row with a Dependencia is listed only when it contains '*'. Rows such as
                    // "BASE" stay in the list but out of the grid, and are updated when their
                    // "*BASE" row is run through RodarProcesso.
                    if (item.Dependencia != "")
                    {
                        if (item.Dependencia.Contains("*"))
                        {
                            dataGridView1.Rows.Add(false, item.Programa, nomeExe, item.Versao, "ABRIR DIRETÓRIO", item.TipoInstalacao);
                        }
                    }
                    else
                    {
                        // Values in column order: check, full path, shown name, version, button
                        // text, install type.
                        dataGridView1.Rows.Add(false, item.Programa, nomeExe, item.Versao, "ABRIR DIRETÓRIO", item.TipoInstalacao);
                    }

                }//fim foreach

                // Botões de seleção ligados à planilha web
                btnSelecionarTodosDownload.Visible = true;
                btnDownload.Visible = true;

                //Usar os distintos copiados
                foreach (string item in distintosCopia)
                {
                    // Each handler captures its own local, so clicking an entry filters by that
                    // entry's type.
                    string nomeCopia = item;
                    ToolStripMenuItem itemCopia = new ToolStripMenuItem(nomeCopia);
                    itemCopia.Text = nomeCopia;
                    itemCopia.Visible = true;
                    // The captured value is already upper-cased and trimmed, matching how
                    // FiltroTipoInstalacao normalizes each cell.
                    itemCopia.Click += (s, e) => FiltroTipoInstalacao(nomeCopia);
                    contextMenuStrip1.Items.Add(itemCopia);
                }
            }
            else
            {
                btnSelecionarTodosDownload.Visible = false;
                btnDownload.Visible = false;
            }
        }

        /// <summary>
        /// Filtra o grid pelo tipo de instalação escolhido no menu e marca as linhas encontradas.
        /// </summary>
        private void FiltroTipoInstalacao(string item)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                foreach (DataGridViewRow rw in dataGridView1.Rows)
                {
                    // Matching rows are shown and checked; other rows are hidden but keep any
                    // check they had. Atualizar Selecionados walks every row, hidden ones
                    // included, so checks from several filters add up.
                    string instalacao = rw.Cells[colInstalacao.Name].Value as string;

                    if (instalacao.ToUpper().Trim() == item)
                    {
                        rw.Visible = true;
                        rw.Cells[colSelecionar.Name].Value = true;
                    }
                    else
                    {
                        rw.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Kills every running process whose name equals the argument ignoring case, then waits 10
        /// × 100 ms, about one second, per process killed. ProcessName carries no ".exe", so the
        /// argument must be given without it.
        /// </summary>
        private void FecharControleProcesso(string exeProcessName)
        {
            //Processo para localizar o windows manager caso esteja aberto e fechar.
            Process[] localByName = Process.GetProcesses();
            foreach (Process p in localByName)
            {
                if (p.ProcessName.ToUpper().Equals(exeProcessName.ToUpper()))
                {
                    p.Kill();
                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        /// <summary>
        /// Rotina executa toda vez que o usuário clica em algum botão "Atualizar" ou "Executar" na tabela. 
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //So entrara se for um button
            DataGridView dgv = (DataGridView)sender;
            // The only button column is "ABRIR DIRETÓRIO", so a click there runs the row's
            // program; clicks on the header row, RowIndex -1, are ignored.
            if (dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0) // É um botão!
            {
                //Se for Button
                DataGridViewRow dr = dataGridView1.Rows[e.RowIndex];

                //Pegar Programa
                string strProgramaSelecionado = dr.Cells["Programa"].Value.ToString();


                DialogResult dialog = MessageBox.Show("Deseja executar o programa " + strProgramaSelecionado + "?", GlobalConstants.Nome_Sistema, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog == DialogResult.Yes)
                {
                    // The form is hidden to the tray for the run and shown again at the end of
                    // this handler, except on the Windows Manager path, where the process ends.
                    this.ShowInTaskbar = false;
                    this.Visible = false;
                    NotificacaoIcon.Visible = true;

                    //Fechar processo do Windows Manager antes de atualizá-lo
                    if (strProgramaSelecionado == GlobalConstants.nomeProcessoWindowsManager)
                    {
                        // Windows Manager's controlling process is closed before its files are
                        // replaced.
                        FecharControleProcesso(GlobalConstants.strNomeControleProcessoWindowsManager);
                    }

                    // An empty string means success; otherwise it holds the joined error text.
                    string strRetorno = RodarProcesso(strProgramaSelecionado);
                    if (strRetorno != "")
                    {
                        MessageBox.Show("Houve um erro na execução do programa.\n" + strRetorno, GlobalConstants.Nome_Sistema, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The grid is enabled again before returning to the user after an error.
                        ControllerButton(false);
                    }
                    else
                    {
                        //rotina para executar windows manager após a atualização
                        if (strProgramaSelecionado == GlobalConstants.nomeProcessoWindowsManager)
                        {
                            // After Windows Manager is updated it is started from its folder if
                            // the file exists, and 100 ms later this updater kills its own
                            // process, so the lines that restore the form are never reached on
                            // this path.
                            string path = Path.Combine(ConfiguracaoGlobal.Caminho_Pasta_Windows_Manager, GlobalConstants.nomeProcessoWindowsManager);
                            if (File.Exists(path))
                                Process.Start(path);

                            Thread.Sleep(100);
                            Process.GetCurrentProcess().Kill();
                        }
                        else
                        {
                            TelaAguarde objTelaAguarde = new TelaAguarde(0, "O programa " + strProgramaSelecionado + " foi executado, por favor aguarde a execução...");
                            // ShowDialog blocks this handler until the wait screen closes, unlike
                            // the non-modal Show used after a batch in btnDownload_Click.
                            objTelaAguarde.ShowDialog();
                        }
                    }

                    this.ShowInTaskbar = true;
                    this.Visible = true;
                    this.NotificacaoIcon.Visible = false;
                }
            }
        }

        /// <summary>
        /// Execução do programa.
        /// </summary>
        /// <param name="strProgramaSelecionado">Nome do programa selecionado.</param>
        /// <returns></returns>
        private string RodarProcesso(string strProgramaSelecionado)
        {
            // The returns of every AtualizarPrograma call are joined, so an error from a
            // dependency is kept even when the program itself then updates fine.
            String strRetorno = "";

            //se a tabela que esta sendo carregada for a web
            if (str_Modo_Exibir_Dados == "WEB")
            {
                // Every web row whose Programa equals the selection, compared case-sensitively, is
                // processed, so a duplicated path is updated once per copy.
                foreach (PlanilhaTO obj in lstBasePlanilhaWeb)
                {
                    string strProgramaPlanilha = obj.Programa;

                    //validar nome selecionado
                    if (strProgramaPlanilha == strProgramaSelecionado)
                    {
                        //atualizar banco local
                        try
                        {
                            // The local base is read again before each comparison so versions
                            // changed earlier in the same batch are seen; on a read failure the
                            // previous list is kept.
                            lstBasePlanilhaLocal = objDados.LerBaseLocal();
                        }
                        catch { }
                        // The grid stays disabled while this program and its group are processed;
                        // ControllerButton(false) below enables it again.
                        ControllerButton(true);

                        // A '*' marks the head of a group: removing it and upper-casing names the
                        // group, e.g. "*base" gives "BASE", and each web row whose Dependencia
                        // upper-cases to "BASE" is processed before the selected program.
                        if (obj.Dependencia.Contains("*"))
                        {
                            string strDependenciaMãe = obj.Dependencia.Replace("*", "").ToUpper();

                            // First pass: group members already in the local base are updated when
                            // versions differ, or checked for a missing file when they are equal.
                            foreach (PlanilhaTO item in lstBasePlanilhaWeb)
                            {
                                if (item.Dependencia.ToUpper() == strDependenciaMãe)
                                {
                                    foreach (PlanilhaTO local in lstBasePlanilhaLocal)
                                    {
                                        if (local.Programa == item.Programa)
                                        {
                                            // Marks the member as handled so the second pass below
                                            // skips it.
                                            item.ProgramaEncontrado = true;
                                            //Comparar Versão
                                            if (local.Versao != item.Versao)
                                            {
                                                //Atualizar Programa se for diferente
                                                strRetorno += objControllerFtp.AtualizarPrograma(item);
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // The loop leaves nomeArq as the last '/' segment,
                                                    // e.g. "Release/App/App.exe" gives "App.exe".
                                                    string[] diretorios = item.Programa.Split('/');
                                                    string nomeArq = "";

                                                    for (int i = 0; i < diretorios.Length; i++)
                                                    {
                                                        nomeArq = diretorios[i];
                                                    }

                                                    // Removes "Release/" plus the path without
                                                    // "Release/" from DiretorioSalvar: with Programa
                                                    // "Release/App/App.exe", "C:/x/Release/App/App.exe"
                                                    // becomes "C:/x/". This changes the shared web row,
                                                    // so a later run sees the shortened value.
                                                    item.DiretorioSalvar = item.DiretorioSalvar.Replace(@"Release/" + item.Programa.Replace("Release/", ""), "");

                                                    // Same version but no file on disk triggers a fresh
                                                    // download; when the file is present only the local
                                                    // record is refreshed. Exceptions in this block are
                                                    // swallowed, so such a member gets neither step and
                                                    // adds no error text.
                                                    if (!File.Exists(Path.Combine(item.DiretorioSalvar, nomeArq)))
                                                    {
                                                        //significa que o arquivo .Exe foi deletado do diretorio e que tem que atualizar.
                                                        strRetorno += objControllerFtp.AtualizarPrograma(item);
                                                    }
                                                    else
                                                    {
                                                        //atualizar tabela
                                                        objDados.UpdateProgramaPlanilha(item);
                                                    }

                                                }
                                                catch { }

                                            }//fim validar Programa da Dependecia Mãe
                                        }//fim validar Programa 
                                    }
                                }//fim Validar Dependencia Mãe
                            }//fim foreach dependencia mãe

                            // Second pass: group members not marked as found are downloaded. The
                            // flag may also have been set earlier by PreencherGridViaPlanilhaWeb,
                            // using the local list of that time.
                            foreach (PlanilhaTO item in lstBasePlanilhaWeb)
                            {
                                //atualizar da web os programas que não encontrou local
                                if (item.Dependencia.ToUpper() == strDependenciaMãe)
                                {
                                    if (!item.ProgramaEncontrado)
                                    {
                                        strRetorno += objControllerFtp.AtualizarPrograma(item);
                                    }
                                }
                            }
                        }//fim validar Dependencia Mãe

                        //Atualizar os filhos e verificar se os arquivos foram deletados.
                        strRetorno += objControllerFtp.AtualizarPrograma(obj);

                        //Cancelar Atualizações
                        ControllerButton(false);
                    }//fim verificar nome selecionado
                }//fim read table

                // Empty when nothing matched the selection or every call returned "".
                return strRetorno;
            }
            else
            {
                // In any other mode this fixed text is returned without updating, so runs from the
                // UPDATE listing always report it as an error.
                return "Essa rotina ainda não esta pronta para executar arquivos locais.";
            }//fim verificar se a pagina esta na aba atualizador
        }

        /// <summary>
        /// Habilita ou desabilita a DataGridView
        /// </summary>
        /// <param name="blnRetornoControle">True desabilita, false habilita.</param>
        private void ControllerButton(bool blnRetornoControle)
        {
            if (blnRetornoControle)
            {
                dataGridView1.Enabled = false;
            }
            else
            {
                dataGridView1.Enabled = true;
            }
        }

        /// <summary>
        /// Seleciona e deseleciona a check box do programa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelecionarTodosDownload_Click(object sender, EventArgs e)
        {
            // The branch is chosen by the button's current text, including the '&' mnemonic. Any
            // other text leads to the deselect branch; the one set during download is put back
            // when the download ends.
            if (btnSelecionarTodosDownload.Text == "&Selecionar Todos")
            {
                // Every row is checked, including rows hidden by a search or filter; with no rows
                // the text stays unchanged.
                if (dataGridView1.Rows.Count > 0)
                {
                    btnSelecionarTodosDownload.Text = "&Desselecionar Todos";
                    int intContLinhasGrid = dataGridView1.Rows.Count;
                    for (int i = 0; i < intContLinhasGrid; i++)
                    {
                        dataGridView1.Rows[i].Cells[colSelecionar.Name].Value = true;
                    }
                }
            }
            else
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    btnSelecionarTodosDownload.Text = "&Selecionar Todos";
                    int intContLinhasGrid = dataGridView1.Rows.Count;
                    for (int i = 0; i < intContLinhasGrid; i++)
                    {
                        dataGridView1.Rows[i].Cells[colSelecionar.Name].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Exibir rotina para exibição da tabela Updates.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblModoUpdate_DoubleClick(object sender, EventArgs e)
        {
            // This prompt receives today's date as dd/MM/yyyy, while the other password prompts
            // are built without arguments.
            TelaSenha objTelaSenha = new TelaSenha(DateTime.Now.ToString("dd/MM/yyyy"));
            objTelaSenha.ShowDialog();
            if (objTelaSenha.blnSenhaCorreta)
            {
                LerPlanilhaLocal();
                // After the switch, runs from this listing take RodarProcesso's not-ready branch
                // and the grid context menu is allowed to open.
                str_Modo_Exibir_Dados = "UPDATE";
            }
        }

        /// <summary>
        /// Faz o down-load dos programas selecionados na barra de download.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Records whether any row was checked, which separates "nothing selected" from "all
            // programs ran".
            bool blnExecutado = false;
            string strErros = "";

            DialogResult result = MessageBox.Show("Você tem certeza que deseja atualizar os programas selecionados?", GlobalConstants.Nome_Sistema, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                this.ShowInTaskbar = false;
                this.Visible = false;
                this.NotificacaoIcon.Visible = true;
                this.NotificacaoIcon.BalloonTipText = "Foi iniciado a atualização dos programas selecionados...";
                this.NotificacaoIcon.ShowBalloonTip(2000);

                if (dataGridView1.Rows.Count > 0)
                {
                    int intTotalLinhasGrid = dataGridView1.Rows.Count;
                    pbBarraProgresso.Visible = true;
                    // Maximum is the row count and Value is i + 1, so with 4 rows the bar reads 1
                    // to 4 and is full after the last row.
                    pbBarraProgresso.Maximum = intTotalLinhasGrid;
                    // The button text is saved, replaced during the loop and restored afterwards,
                    // because btnSelecionarTodosDownload_Click chooses its branch by that exact
                    // text.
                    string strTextoSelecionar = btnSelecionarTodosDownload.Text;
                    btnSelecionarTodosDownload.Text = "&Carregando Atualização...";
                    for (int i = 0; i < intTotalLinhasGrid; i++)
                    {
                        pbBarraProgresso.Value = i + 1;
                        // Every row is read, visible or not; Convert.ToBoolean turns a null cell
                        // into false.
                        bool chkSelecionado = Convert.ToBoolean(dataGridView1.Rows[i].Cells[colSelecionar.Name].Value);
                        if (chkSelecionado)
                        {
                            dataGridView1.Rows[i].Selected = true;
                            string strProgramaSelecionado = dataGridView1.Rows[i].Cells["Programa"].Value.ToString();
                            blnExecutado = true;
                            // Each program's error text is kept for the closing message.
                            string retorno = RodarProcesso(strProgramaSelecionado);
                            if (retorno != "")
                                strErros += retorno + "\n";
                        }
                    }

                    btnSelecionarTodosDownload.Text = strTextoSelecionar;
                    this.ShowInTaskbar = true;
                    this.Visible = true;
                    this.NotificacaoIcon.Visible = false;
                    pbBarraProgresso.Visible = false;
                }

                // Errors take priority: if any program failed only the warning appears, even when
                // others ran correctly.
                if (strErros != "")
                {
                    MessageBox.Show("Houve um erro na execução dos programas selecionados.\n" + strErros, GlobalConstants.Nome_Sistema, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (blnExecutado)
                {
                    TelaAguarde objTelaAguarde = new TelaAguarde(1, "Todos os programas selecionados foram executados, por favor aguarde a execução...");
                    objTelaAguarde.Show();
                }
                else
                {
                    TelaAguarde objTelaAguarde = new TelaAguarde(0, "Nenhum item selecionado, por favor selecione os programas na tabela de programas.");
                    objTelaAguarde.Show();
                }
            }
            else
            {
                TelaAguarde objTelaAguarde = new TelaAguarde(4000, "Download cancelado!");
                objTelaAguarde.Show();
            }
        }

        /// <summary>
        /// Seleciona o valor do grid através do botão direito do mouse e habilita ou não o item RegristroDev
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on the header row clears the stored program.
                if (e.RowIndex == -1)
                {
                    str_Celula_Recebe_Valor = "";
                }
                else
                {
                    DataGridViewRow dr = dataGridView1.Rows[e.RowIndex];
                    // The "ABRIR DIRETÓRIO" button column's value is the column's text on every row.
                    // The directory item is enabled only when it holds that text.
                    if (dr.Cells[colAbrirDiretorio.Name].Value.ToString().Contains("ABRIR DIRETÓRIO"))
                    {
                        AbrirDiretorioDevToolStripMenuItem.Enabled = true;
                        AbrirDiretorioDevToolStripMenuItem.Visible = true;
                        // The stored path is also shown as the title entry of the grid context
                        // menu.
                        str_Celula_Recebe_Valor = dr.Cells["Programa"].Value.ToString();
                        ItensContextMenuStrip.Text = str_Celula_Recebe_Valor;
                    }
                    else
                    {
                        AbrirDiretorioDevToolStripMenuItem.Enabled = false;
                        AbrirDiretorioDevToolStripMenuItem.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the stored name with "UPDATE" through RunFtpCommand, clears it, and reloads the
        /// listing so the grid shows the directory as it is afterwards.
        /// </summary>
        private void abrirDiretorioDevToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FtpOperations objFtpOperations = new FtpOperations();
            objFtpOperations.RunFtpCommand("UPDATE", str_Celula_Recebe_Valor);
            this.str_Celula_Recebe_Valor = "";

            LerPlanilhaLocal();
        }

        /// <summary>
        /// Stopping Timer2 ends the periodic checks once the window is opened; Timer3 is left as it
        /// is.
        /// </summary>
        private void NotificacaoIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TelaSenha objTelaSenha = new TelaSenha();
            objTelaSenha.ShowDialog();
            if (objTelaSenha.blnSenhaCorreta)
            {
                Timer2.Enabled = false;
                this.Visible = true;
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Normal;
                this.NotificacaoIcon.Visible = false;
            }
        }

        private void abrirProgramaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TelaSenha objTelaSenha = new TelaSenha();
            objTelaSenha.ShowDialog();
            if (objTelaSenha.blnSenhaCorreta)
            {
                Timer2.Enabled = false;
                this.Visible = true;
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Normal;
                this.NotificacaoIcon.Visible = false;
            }
        }

        /// <summary>
        /// Killing the process skips FormClosing, which would otherwise cancel the close in update
        /// mode.
        /// </summary>
        private void fecharFTPUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TelaSenha objTelaSenha = new TelaSenha();
            objTelaSenha.ShowDialog();
            if (objTelaSenha.blnSenhaCorreta)
            {
                Process.GetCurrentProcess().Kill();
            }
        }

        private void txtBuscarPrograma_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnFechaTxt_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, so ExibirDados runs and the filter is cleared.
            txtBuscaPrograma.Text = "";
        }

        private void txtBuscaPrograma_KeyDown(object sender, KeyEventArgs e)
        {
            ExibirDados();
        }

        /// <summary>
        /// The FTP settings screen opens only after a correct password.
        /// </summary>
        private void btnConfigurarFTP_Click(object sender, EventArgs e)
        {
            TelaSenha objTelaSenha = new TelaSenha();
            objTelaSenha.ShowDialog();

            if (objTelaSenha.blnSenhaCorreta)
            {
                TelaConfigurarFTP objTelaConfigurarFTP = new TelaConfigurarFTP();
                objTelaConfigurarFTP.ShowDialog();
            }
        }

        /// <summary>
        /// Impede a abertura do menu do grid quando a tabela WEB está sendo exibida.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStripGrid_Opening(object sender, CancelEventArgs e)
        {
            // In WEB mode the grid menu never opens, so "Abrir Diretório" is reachable only in the
            // UPDATE listing or before Load sets the mode.
            if (str_Modo_Exibir_Dados == "WEB")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Turns itself off, so it acts once per enable; the constructor and FormClosing enable it.
        /// It hides the form, starts Timer2, and starts Timer3 for one extra check a minute later
        /// unless in the automatic case.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            this.Visible = false;
            Timer1.Enabled = false;
            Timer2.Enabled = true;

            if (blnExecutandoAutomatico)
            {
                Timer3.Enabled = false;
            }
            else
            {
                Timer3.Enabled = true;
            }
        }

        /// <summary>
        /// Each tick starts a new thread running VerificarArquivos on a fresh ControllerFtp, so the
        /// UI thread is not blocked and ticks do not wait for an earlier thread. The try covers
        /// only creating and starting the thread, not what runs on it.
        /// </summary>
        private void Timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                ControllerFtp objControllerFtp = new ControllerFtp();
                Thread thdDirFiles = new Thread(objControllerFtp.VerificarArquivos);
                thdDirFiles.Start();
            }
            catch { }
        }

        private void Timer3_Tick(object sender, EventArgs e)
        {
            try
            {
                // Turned off first, so this check runs once for each time Timer1_Tick enables the
                // timer.
                Timer3.Enabled = false;
                ControllerFtp objControllerFtp = new ControllerFtp();
                Thread thdDirFiles = new Thread(objControllerFtp.VerificarArquivos);
                thdDirFiles.Start();
            }
            catch { }
        }

        private void btnAbrirDEService_Click(object sender, EventArgs e)
        {
            // Called without a try, unlike the tray menu entry below, so a failure to start is not
            // swallowed here.
            Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), GlobalConstants.DEService_Exe));
        }

        private void compilarDataEnvioParaBaseDevToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start, such as a missing file, is ignored.
                Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), GlobalConstants.DEService_Exe));
            }
            catch { }
        }

        /// <summary>
        /// Evento para fechar o sistema. No modo update a tela é apenas minimizada para a bandeja.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TelaPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps the form alive; Timer1 is enabled again to hide it and restart
            // Timer2 and Timer3, as at startup.
            if (blnCloseForm)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                NotificacaoIcon.Visible = true;
                Timer1.Enabled = true;
            }
        }

        private void Load_Tela_Principal(object sender, EventArgs e)
        {
            // Under Mono each ShowInTaskbar change recreates the handle and raises Load again,
            // which would reload the grid and lose its checks; on .NET Load runs once per form.
            this.Load -= new System.EventHandler(this.Load_Tela_Principal);
            // The mode is set before loading so the grid that is filled next follows the WEB
            // rules.
            str_Modo_Exibir_Dados = "WEB";
            CarregarDadosWeb(); //planilha web
        }

        private void txtBuscaPrograma_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change of the search text, including the one made by
            // btnFechaTxt_Click.
            ExibirDados();
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // Opens the install-type menu just below the button; it stays empty until
            // PreencherGridViaPlanilhaWeb adds entries.
            contextMenuStrip1.Show(btnFiltrar, new Point(0, btnFiltrar.Height));
        }

        /// <summary>
        /// Disposing components releases everything created with it, including the timers and the
        /// tray icon.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. The column Names "Programa", "Linha",
        /// "colSelecionar" and "colInstalacao" are the keys the grid code uses, Load and
        /// FormClosing are wired here, and the timer intervals are 500, 3600000 (one hour) and
        /// 60000 (one minute) ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelaPrincipal));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colSelecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPrograma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLinha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbrirDiretorio = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colInstalacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ItensContextMenuStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AbrirDiretorioDevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarProgramaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtBuscarProgramaToolStrip = new System.Windows.Forms.ToolStripTextBox();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnSelecionarTodosDownload = new System.Windows.Forms.Button();
            this.pbBarraProgresso = new System.Windows.Forms.ProgressBar();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.NotificacaoIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuNotificacao = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.abrirProgramaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compilarDataEnvioParaBaseDevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharFTPUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblBuscaPrograma = new System.Windows.Forms.Label();
            this.txtBuscaPrograma = new System.Windows.Forms.TextBox();
            this.btnFechaTxt = new System.Windows.Forms.Button();
            this.btnConfigurarFTP = new System.Windows.Forms.Button();
            this.lblModoUpdate = new System.Windows.Forms.Label();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Timer2 = new System.Windows.Forms.Timer(this.components);
            this.Timer3 = new System.Windows.Forms.Timer(this.components);
            this.btnAbrirDEService = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStripGrid.SuspendLayout();
            this.contextMenuNotificacao.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelecionar,
            this.colPrograma,
            this.colLinha,
            this.colVersao,
            this.colAbrirDiretorio,
            this.colInstalacao});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStripGrid;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.GridColor = System.Drawing.Color.White;
            this.dataGridView1.Location = new System.Drawing.Point(12, 40);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(662, 335);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            // 
            // colSelecionar
            // 
            this.colSelecionar.HeaderText = "";
            this.colSelecionar.Name = "colSelecionar";
            this.colSelecionar.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSelecionar.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colSelecionar.Width = 40;
            // 
            // colPrograma
            // 
            this.colPrograma.HeaderText = "Programa";
            this.colPrograma.Name = "Programa";
            this.colPrograma.ReadOnly = true;
            this.colPrograma.Visible = false;
            this.colPrograma.Width = 400;
            // 
            // colLinha
            // 
            this.colLinha.HeaderText = "Programa";
            this.colLinha.Name = "Linha";
            this.colLinha.ReadOnly = true;
            this.colLinha.Width = 400;
            // 
            // colVersao
            // 
            this.colVersao.HeaderText = "Versão";
            this.colVersao.Name = "colVersao";
            this.colVersao.ReadOnly = true;
            this.colVersao.Width = 60;
            // 
            // colAbrirDiretorio
            // 
            this.colAbrirDiretorio.HeaderText = "ABRIR DIRETÓRIO";
            this.colAbrirDiretorio.Name = "colAbrirDiretorio";
            this.colAbrirDiretorio.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAbrirDiretorio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colAbrirDiretorio.Text = "ABRIR DIRETÓRIO";
            this.colAbrirDiretorio.UseColumnTextForButtonValue = true;
            // 
            // colInstalacao
            // 
            this.colInstalacao.HeaderText = "Instalação";
            this.colInstalacao.Name = "colInstalacao";
            this.colInstalacao.ReadOnly = true;
            this.colInstalacao.Visible = false;
            // 
            // contextMenuStripGrid
            // 
            this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ItensContextMenuStrip,
            this.toolStripSeparator1,
            this.AbrirDiretorioDevToolStripMenuItem,
            this.buscarProgramaToolStripMenuItem});
            this.contextMenuStripGrid.Name = "contextMenuStripGrid";
            this.contextMenuStripGrid.Size = new System.Drawing.Size(155, 76);
            this.contextMenuStripGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripGrid_Opening);
            // 
            // ItensContextMenuStrip
            // 
            this.ItensContextMenuStrip.Name = "ItensContextMenuStrip";
            this.ItensContextMenuStrip.Size = new System.Drawing.Size(154, 22);
            this.ItensContextMenuStrip.Text = "Programa";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // AbrirDiretorioDevToolStripMenuItem
            // 
            this.AbrirDiretorioDevToolStripMenuItem.Name = "AbrirDiretorioDevToolStripMenuItem";
            this.AbrirDiretorioDevToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.AbrirDiretorioDevToolStripMenuItem.Text = "Abrir Diretório";
            this.AbrirDiretorioDevToolStripMenuItem.Click += new System.EventHandler(this.abrirDiretorioDevToolStripMenuItem_Click);
            // 
            // buscarProgramaToolStripMenuItem
            // 
            this.buscarProgramaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtBuscarProgramaToolStrip});
            this.buscarProgramaToolStripMenuItem.Name = "buscarProgramaToolStripMenuItem";
            this.buscarProgramaToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.buscarProgramaToolStripMenuItem.Text = "Buscar Programa";
            // 
            // txtBuscarProgramaToolStrip
            // 
            this.txtBuscarProgramaToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtBuscarProgramaToolStrip.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBuscarProgramaToolStrip.Name = "txtBuscarProgramaToolStrip";
            this.txtBuscarProgramaToolStrip.Size = new System.Drawing.Size(200, 25);
            this.txtBuscarProgramaToolStrip.ToolTipText = "Digite o nome do programa";
            this.txtBuscarProgramaToolStrip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBuscarPrograma_KeyDown);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new System.Drawing.Point(12, 10);
            this.btnAtualizar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(75, 25);
            this.btnAtualizar.TabIndex = 0;
            this.btnAtualizar.Text = "WEB";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownload.Location = new System.Drawing.Point(515, 380);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(159, 22);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "&Atualizar Selecionados";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Visible = false;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnSelecionarTodosDownload
            // 
            this.btnSelecionarTodosDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelecionarTodosDownload.Location = new System.Drawing.Point(426, 380);
            this.btnSelecionarTodosDownload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSelecionarTodosDownload.Name = "btnSelecionarTodosDownload";
            this.btnSelecionarTodosDownload.Size = new System.Drawing.Size(83, 22);
            this.btnSelecionarTodosDownload.TabIndex = 0;
            this.btnSelecionarTodosDownload.Text = "&Selecionar Todos";
            this.btnSelecionarTodosDownload.UseVisualStyleBackColor = true;
            this.btnSelecionarTodosDownload.Visible = false;
            this.btnSelecionarTodosDownload.Click += new System.EventHandler(this.btnSelecionarTodosDownload_Click);
            // 
            // pbBarraProgresso
            // 
            this.pbBarraProgresso.Location = new System.Drawing.Point(359, 9);
            this.pbBarraProgresso.Name = "pbBarraProgresso";
            this.pbBarraProgresso.Size = new System.Drawing.Size(210, 25);
            this.pbBarraProgresso.TabIndex = 1;
            this.pbBarraProgresso.Visible = false;
            // 
            // NotificacaoIcon
            // 
            this.NotificacaoIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.NotificacaoIcon.BalloonTipTitle = "FTP UPDATE";
            this.NotificacaoIcon.ContextMenuStrip = this.contextMenuNotificacao;
            this.NotificacaoIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("NotificacaoIcon.Icon")));
            this.NotificacaoIcon.Text = "FTP UPDATE";
            this.NotificacaoIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotificacaoIcon_MouseDoubleClick);
            // 
            // contextMenuNotificacao
            // 
            this.contextMenuNotificacao.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirProgramaToolStripMenuItem,
            this.compilarDataEnvioParaBaseDevToolStripMenuItem,
            this.fecharFTPUpdateToolStripMenuItem});
            this.contextMenuNotificacao.Name = "contextMenuNotificacao";
            this.contextMenuNotificacao.Size = new System.Drawing.Size(173, 70);
            // 
            // abrirProgramaToolStripMenuItem
            // 
            this.abrirProgramaToolStripMenuItem.Name = "abrirProgramaToolStripMenuItem";
            this.abrirProgramaToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.abrirProgramaToolStripMenuItem.Text = "Abrir Programa";
            this.abrirProgramaToolStripMenuItem.Click += new System.EventHandler(this.abrirProgramaToolStripMenuItem_Click);
            // 
            // compilarDataEnvioParaBaseDevToolStripMenuItem
            // 
            this.compilarDataEnvioParaBaseDevToolStripMenuItem.Name = "compilarDataEnvioParaBaseDevToolStripMenuItem";
            this.compilarDataEnvioParaBaseDevToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.compilarDataEnvioParaBaseDevToolStripMenuItem.Text = "Compilar DataEnvio para Base Dev";
            this.compilarDataEnvioParaBaseDevToolStripMenuItem.Click += new System.EventHandler(this.compilarDataEnvioParaBaseDevToolStripMenuItem_Click);
            // 
            // fecharFTPUpdateToolStripMenuItem
            // 
            this.fecharFTPUpdateToolStripMenuItem.Name = "fecharFTPUpdateToolStripMenuItem";
            this.fecharFTPUpdateToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.fecharFTPUpdateToolStripMenuItem.Text = "Fechar FTP Update";
            this.fecharFTPUpdateToolStripMenuItem.Click += new System.EventHandler(this.fecharFTPUpdateToolStripMenuItem_Click);
            // 
            // lblBuscaPrograma
            // 
            this.lblBuscaPrograma.AutoSize = true;
            this.lblBuscaPrograma.Location = new System.Drawing.Point(9, 384);
            this.lblBuscaPrograma.Name = "lblBuscaPrograma";
            this.lblBuscaPrograma.Size = new System.Drawing.Size(71, 16);
            this.lblBuscaPrograma.TabIndex = 2;
            this.lblBuscaPrograma.Text = "Programa:";
            this.lblBuscaPrograma.Visible = false;
            // 
            // txtBuscaPrograma
            // 
            this.txtBuscaPrograma.Location = new System.Drawing.Point(87, 381);
            this.txtBuscaPrograma.Name = "txtBuscaPrograma";
            this.txtBuscaPrograma.Size = new System.Drawing.Size(246, 22);
            this.txtBuscaPrograma.TabIndex = 3;
            this.txtBuscaPrograma.Visible = false;
            this.txtBuscaPrograma.TextChanged += new System.EventHandler(this.txtBuscaPrograma_TextChanged);
            // 
            // btnFechaTxt
            // 
            this.btnFechaTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFechaTxt.Location = new System.Drawing.Point(339, 381);
            this.btnFechaTxt.Name = "btnFechaTxt";
            this.btnFechaTxt.Size = new System.Drawing.Size(51, 22);
            this.btnFechaTxt.TabIndex = 4;
            this.btnFechaTxt.Text = "Limpar";
            this.btnFechaTxt.UseVisualStyleBackColor = true;
            this.btnFechaTxt.Visible = false;
            this.btnFechaTxt.Click += new System.EventHandler(this.btnFechaTxt_Click);
            // 
            // btnConfigurarFTP
            // 
            this.btnConfigurarFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigurarFTP.ForeColor = System.Drawing.Color.Maroon;
            this.btnConfigurarFTP.Location = new System.Drawing.Point(575, 10);
            this.btnConfigurarFTP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConfigurarFTP.Name = "btnConfigurarFTP";
            this.btnConfigurarFTP.Size = new System.Drawing.Size(99, 25);
            this.btnConfigurarFTP.TabIndex = 0;
            this.btnConfigurarFTP.Text = "Configurar FTP";
            this.btnConfigurarFTP.UseVisualStyleBackColor = true;
            this.btnConfigurarFTP.Click += new System.EventHandler(this.btnConfigurarFTP_Click);
            // 
            // lblModoUpdate
            // 
            this.lblModoUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lblModoUpdate.Location = new System.Drawing.Point(356, 9);
            this.lblModoUpdate.Name = "lblModoUpdate";
            this.lblModoUpdate.Size = new System.Drawing.Size(213, 26);
            this.lblModoUpdate.TabIndex = 6;
            this.lblModoUpdate.Text = "Modo Update";
            this.lblModoUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblModoUpdate.DoubleClick += new System.EventHandler(this.lblModoUpdate_DoubleClick);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Location = new System.Drawing.Point(252, 11);
            this.btnFiltrar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(81, 25);
            this.btnFiltrar.TabIndex = 0;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // Timer1
            // 
            this.Timer1.Interval = 500;
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // Timer2
            // 
            this.Timer2.Interval = 3600000;
            this.Timer2.Tick += new System.EventHandler(this.Timer2_Tick);
            // 
            // Timer3
            // 
            this.Timer3.Interval = 60000;
            this.Timer3.Tick += new System.EventHandler(this.Timer3_Tick);
            // 
            // btnAbrirDEService
            // 
            this.btnAbrirDEService.Location = new System.Drawing.Point(93, 10);
            this.btnAbrirDEService.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAbrirDEService.Name = "btnAbrirDEService";
            this.btnAbrirDEService.Size = new System.Drawing.Size(153, 25);
            this.btnAbrirDEService.TabIndex = 0;
            this.btnAbrirDEService.Text = GlobalConstants.DEService_Exe;
            this.btnAbrirDEService.UseVisualStyleBackColor = true;
            this.btnAbrirDEService.Click += new System.EventHandler(this.btnAbrirDEService_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // TelaPrincipal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(687, 409);
            this.Controls.Add(this.btnFechaTxt);
            this.Controls.Add(this.txtBuscaPrograma);
            this.Controls.Add(this.lblBuscaPrograma);
            this.Controls.Add(this.pbBarraProgresso);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnSelecionarTodosDownload);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnConfigurarFTP);
            this.Controls.Add(this.btnAbrirDEService);
            this.Controls.Add(this.btnFiltrar);
            this.Controls.Add(this.btnAtualizar);
            this.Controls.Add(this.lblModoUpdate);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "TelaPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FTP UPDATE";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TelaPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.Load_Tela_Principal);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStripGrid.ResumeLayout(false);
            this.contextMenuNotificacao.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
