/*
 * Shared fixed names; Nome_Sistema titles message boxes and is the password for Criptografar's key
 * derivation.
 */
namespace FtpUpdate.Controller
{
    public class GlobalConstants
    {
        public const string Nome_Sistema = "FTP UPDATE";

        public const string DEService_Exe = "DEService.exe";

        public const string nomeProcessoWindowsManager = "WindowsManager.exe";

        public const string strNomeControleProcessoWindowsManager = "WindowsManager";
    }
}
