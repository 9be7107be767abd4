/*
 * Shows one message on a top-most dialog. The constructor sets the label and may arm tmrFechar,
 * whose Tick closes the form; otherwise btnOk, which is also the AcceptButton answering Enter,
 * closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FtpUpdate.Telas
{
    /// <summary>
    /// Exibe uma mensagem. Com tempo a partir de 1000 ms a tela se fecha sozinha após esse tempo;
    /// abaixo disso fica aberta até o usuário clicar em OK.
    /// </summary>
    public class TelaAguarde : Form
    {
        private IContainer components = null;
        private Label lblMensagem;
        private Button btnOk;
        public Timer tmrFechar;

        public TelaAguarde(int tempo, string mensagem)
        {
            InitializeComponent();
            lblMensagem.Text = mensagem;

            if (tempo >= 1000)
            {
                tmrFechar.Interval = tempo;
                tmrFechar.Enabled = true;
            }
        }

        private void tmrFechar_Tick(object sender, EventArgs e)
        {
            // Disabling first keeps the timer from ticking again while the close runs.
            tmrFechar.Enabled = false;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns tmrFechar, so this also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.tmrFechar = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblMensagem
            // 
            this.lblMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagem.Location = new System.Drawing.Point(12, 12);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(360, 60);
            this.lblMensagem.TabIndex = 0;
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(147, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tmrFechar
            // 
            this.tmrFechar.Tick += new System.EventHandler(this.tmrFechar_Tick);
            // 
            // TelaAguarde
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 116);
            this.Controls.Add(this.lblMensagem);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TelaAguarde";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FTP UPDATE";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
