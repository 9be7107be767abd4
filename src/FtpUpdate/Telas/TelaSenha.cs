/*
 * Password prompt that closes itself after a countdown. Validar compares the typed text with the
 * constructor's password and with one resolved value compared case-insensitively, sets
 * blnSenhaCorreta and closes on success, or turns the text red on failure. Enter, the button and
 * text longer than five characters trigger it, and on timeout the form closes without changing the
 * flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FtpUpdate.Configuration;

namespace FtpUpdate.Telas
{
    public class TelaSenha : Form
    {
        private string senha;
       /// <summary>
       /// The timer keeps the WinForms default 100 ms interval, so 200 ticks give about 20 seconds.
       /// </summary>
       private int cont = 200;
        /// <summary>
        /// Starts false and stays false when the form closes by timeout.
        /// </summary>
        public bool blnSenhaCorreta {set;get;}

        private IContainer components = null;
        private TextBox textBox1;
        private Button button1;
        public Timer tempo;
        private Panel panel1;

        public TelaSenha()
        {
            InitializeComponent();
            this.senha = String.Empty;
        }

        public TelaSenha(string senha)
        {
            InitializeComponent();
           this.senha = senha;
        }

        void Validar()
        {
            string valor = textBox1.Text;
            // A null password also takes this branch, since null differs from string.Empty; then
            // only the resolved value can match.
            if (this.senha != string.Empty)
            {
                if (valor == this.senha || valor.ToUpper() == StringResolver.Resources2.aaw2ypuPXs(5868).ToUpper())
	            {
                     blnSenhaCorreta = true;
                     // Close before Dispose: under Mono a modal dialog that is only disposed
                     // leaves the form that opened it disabled.
                     this.Close();
                     this.Dispose();
	            }
                else 
	            {
                    blnSenhaCorreta = false;  
                    textBox1.ForeColor = Color.Red;	            
	            }
            }
            else if (this.senha=="")
            {
                if (valor.ToUpper() == StringResolver.Resources2.aaw2ypuPXs(5868).ToUpper())
	            {
                    blnSenhaCorreta = true;
                    this.Close();
                    this.Dispose();
	            }
                else 
	            {
                    blnSenhaCorreta = false;
                    textBox1.ForeColor = Color.Red;
	            }
            }
            else 
            {
                blnSenhaCorreta = false;
                textBox1.ForeColor = Color.Red;
            }
            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Validar();
        }



        private void textBox1_Enter(object sender, EventArgs e)
        {
            textBox1.ForeColor = Color.Black;
        }

        /// <summary>
        /// Enter validates. Any other key clears the failure colour so the user sees a
        /// fresh attempt.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
           
            if (e.KeyChar == (char)Keys.Enter)
	        {
                Validar();
	        }
            else
            {
                textBox1.ForeColor = Color.Black;
            }
        }

        private void tempo_Tick(object sender, EventArgs e)
        {
            cont = cont - 1;
            // Shows whole seconds left by integer division: cont 155 shows 15.
            button1.Text = StringResolver.Resources2.aaw2ypuPXs(1136) + (cont / 10) + StringResolver.Resources2.aaw2ypuPXs(1148);
            if (cont == 0)
            {
                this.Close();
                this.Dispose();
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // With MaxLength 10, each keystroke from the sixth to the tenth character re-checks,
            // so passwords of five or fewer characters need Enter or the button.
            if (textBox1.Text.Length > 5)
            {
                Validar();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The timer was created with components, so this also stops the countdown.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tempo = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font(StringResolver.Resources2.aaw2ypuPXs(1154), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.MaxLength = 10;
            this.textBox1.Name = StringResolver.Resources2.aaw2ypuPXs(5888);
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(180, 26);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font(StringResolver.Resources2.aaw2ypuPXs(1154), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(12, 42);
            this.button1.Name = StringResolver.Resources2.aaw2ypuPXs(1278);
            this.button1.Size = new System.Drawing.Size(180, 28);
            this.button1.TabIndex = 1;
            this.button1.Text = StringResolver.Resources2.aaw2ypuPXs(1292);
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tempo
            // 
            this.tempo.Enabled = true;
            this.tempo.Tick += new System.EventHandler(this.tempo_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = StringResolver.Resources2.aaw2ypuPXs(1262);
            this.panel1.Size = new System.Drawing.Size(201, 80);
            this.panel1.TabIndex = 2;
            // 
            // TelaSenha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(201, 80);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResolver.Resources2.aaw2ypuPXs(5908);
            this.RightToLeftLayout = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringResolver.Resources2.aaw2ypuPXs(5930);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
