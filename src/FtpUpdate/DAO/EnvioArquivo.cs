/*
 * Plain data holder for a file's path and name, a boolean closing flag and an e-mail value; each
 * property reads and writes its own backing field with no checks or defaults beyond the
 * language's.
 */
namespace FtpUpdate.DAO
{
    public class EnvioArquivo
    {
        private string _CaminhoArquivo;
        private string _NomeArquivo;
        private bool _FecharAplicacao;
        private string _Email;

        public string CaminhoArquivo
        {
            get { return _CaminhoArquivo; }
            set { _CaminhoArquivo = value; }
        }
        public string NomeArquivo
        {
            get { return _NomeArquivo; }
            set { _NomeArquivo = value; }
        }
        public bool FecharAplicacao
        {
            get { return _FecharAplicacao; }
            set { _FecharAplicacao = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
    }
}
