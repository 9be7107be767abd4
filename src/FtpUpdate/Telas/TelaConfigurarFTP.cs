/*
 * Edits the FTP address, user and password held in ConfiguracaoGlobal. The constructor copies the
 * current values into the text boxes, and btnSalvar_Click validates them, copies them back and
 * calls GravarConfiguracao before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FtpUpdate.Controller;

namespace FtpUpdate.Telas
{
    /// <summary>
    /// Configuração do endereço, usuário e senha do FTP, gravados no arquivo de configurações.
    /// </summary>
    public class TelaConfigurarFTP : Form
    {
        private IContainer components = null;
        private Label lblEnderecoFTP;
        private TextBox txtEnderecoFTP;
        private Label lblUsuarioFTP;
        private TextBox txtUsuarioFTP;
        private Label lblSenhaFTP;
        private TextBox txtSenhaFTP;
        private Button btnSalvar;

        public TelaConfigurarFTP()
        {
            InitializeComponent();
            txtEnderecoFTP.Text = ConfiguracaoGlobal.EnderecoFTP;
            txtUsuarioFTP.Text = ConfiguracaoGlobal.UsuarioFTP;
            txtSenhaFTP.Text = ConfiguracaoGlobal.SenhaFTP;
        }

        /// <summary>
        /// Grava os valores e fecha a tela. Um endereço vazio não é gravado e a tela continua aberta.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Trim makes an address of only spaces count as empty, so it is rejected too.
            if (txtEnderecoFTP.Text.Trim() == "")
            {
                MessageBox.Show("Informe o endereço do FTP.", GlobalConstants.Nome_Sistema, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the address is trimmed; user and password are kept exactly as typed, spaces
            // included.
            ConfiguracaoGlobal.EnderecoFTP = txtEnderecoFTP.Text.Trim();
            ConfiguracaoGlobal.UsuarioFTP = txtUsuarioFTP.Text;
            ConfiguracaoGlobal.SenhaFTP = txtSenhaFTP.Text;
            // Persists every setting at once; the tests show the written INI holds these values
            // only in encrypted form.
            ConfiguracaoGlobal.GravarConfiguracao();
            // Closing comes after the write, so an exception from GravarConfiguracao leaves the
            // form open.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblEnderecoFTP = new System.Windows.Forms.Label();
            this.txtEnderecoFTP = new System.Windows.Forms.TextBox();
            this.lblUsuarioFTP = new System.Windows.Forms.Label();
            this.txtUsuarioFTP = new System.Windows.Forms.TextBox();
            this.lblSenhaFTP = new System.Windows.Forms.Label();
            this.txtSenhaFTP = new System.Windows.Forms.TextBox();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEnderecoFTP
            // 
            this.lblEnderecoFTP.AutoSize = true;
            this.lblEnderecoFTP.Location = new System.Drawing.Point(12, 15);
            this.lblEnderecoFTP.Name = "lblEnderecoFTP";
            this.lblEnderecoFTP.Text = "Endereço (ftp://host:porta):";
            // 
            // txtEnderecoFTP
            // 
            this.txtEnderecoFTP.Location = new System.Drawing.Point(170, 12);
            this.txtEnderecoFTP.Name = "txtEnderecoFTP";
            this.txtEnderecoFTP.Size = new System.Drawing.Size(220, 20);
            this.txtEnderecoFTP.TabIndex = 0;
            // 
            // lblUsuarioFTP
            // 
            this.lblUsuarioFTP.AutoSize = true;
            this.lblUsuarioFTP.Location = new System.Drawing.Point(12, 45);
            this.lblUsuarioFTP.Name = "lblUsuarioFTP";
            this.lblUsuarioFTP.Text = "Usuário:";
            // 
            // txtUsuarioFTP
            // 
            this.txtUsuarioFTP.Location = new System.Drawing.Point(170, 42);
            this.txtUsuarioFTP.Name = "txtUsuarioFTP";
            this.txtUsuarioFTP.Size = new System.Drawing.Size(220, 20);
            this.txtUsuarioFTP.TabIndex = 1;
            // 
            // lblSenhaFTP
            // 
            this.lblSenhaFTP.AutoSize = true;
            this.lblSenhaFTP.Location = new System.Drawing.Point(12, 75);
            this.lblSenhaFTP.Name = "lblSenhaFTP";
            this.lblSenhaFTP.Text = "Senha:";
            // 
            // txtSenhaFTP
            // 
            this.txtSenhaFTP.Location = new System.Drawing.Point(170, 72);
            this.txtSenhaFTP.Name = "txtSenhaFTP";
            this.txtSenhaFTP.PasswordChar = '*';
            this.txtSenhaFTP.Size = new System.Drawing.Size(220, 20);
            this.txtSenhaFTP.TabIndex = 2;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(300, 105);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(90, 26);
            this.btnSalvar.TabIndex = 3;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // TelaConfigurarFTP
            // 
            // Sem AcceptButton: no Mono o Enter que confirma a TelaSenha chega a esta tela e gravaria na hora.
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(404, 142);
            this.Controls.Add(this.lblEnderecoFTP);
            this.Controls.Add(this.txtEnderecoFTP);
            this.Controls.Add(this.lblUsuarioFTP);
            this.Controls.Add(this.txtUsuarioFTP);
            this.Controls.Add(this.lblSenhaFTP);
            this.Controls.Add(this.txtSenhaFTP);
            this.Controls.Add(this.btnSalvar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelaConfigurarFTP";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar FTP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
