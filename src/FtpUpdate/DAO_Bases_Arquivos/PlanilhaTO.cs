/*
 * Plain data holder for one program entry: its version, expiry and last-check dates, where to save
 * and install it, and related flags. It has no behavior. Unset strings are null, unset DateTime
 * values are DateTime.MinValue, and ProgramaEncontrado starts false.
 */
using System;
using System.Windows.Forms;

using FtpUpdate.Controller;

namespace FtpUpdate.DAO_Bases_Arquivos
{
    public class PlanilhaTO
    {
        public string Programa { get; set; }
        public string Versao { get; set; }
        public DateTime Vencimento { get; set; }
        public string DiretorioSalvar { get; set; }
        public string ProcessoNome { get; set; }
        public string TipoSistema { get; set; }
        public string NotificarEmail { get; set; }
        public string Dependencia { get; set; }
        public string TipoInstalacao { get; set; }
        public DateTime UltimaVerificacao { get; set; }



        public bool ProgramaEncontrado { get; set; }

        public string SalvarTemp { get; set; }
    }
}
